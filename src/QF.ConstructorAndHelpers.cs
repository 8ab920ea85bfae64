/*
 * Wires up the main form. The constructor creates the sound player, the profile path, the voice
 * client, the speech engine, the background workers and a one-minute timer. It then attaches
 * handlers to Session events, combo selections, list drawing, window closing and control clicks,
 * and starts the version check last. Most private helpers below forward to one other member. Their
 * signatures fit MatchEvaluator or key-selector delegates. Three nested classes each hold an owner
 * form plus data, so a kill notice, an upload of the information text or a letter lookup can run
 * later as a single call.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Media;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using vATIS.UI;

namespace A
{
    public sealed partial class QF : Form
    {
        /// <summary>
        /// These four NOTAM strings are static, so every QF instance shares the same values rather
        /// than each window keeping its own.
        /// </summary>
        private static string RunwayNotam;

        private static string ExtraNotam;

        private static string AerodromeNotam;

        private static string WeatherNotam;

        private string stationId;

        private int letterIndex;

        private string lookupKey;

        public QF()
        {
            InitializeComponent();
            // The player gets its path from a table format string filled with the ApplicationData
            // folder and a second table string. SoundPlayer does not read the file until it is
            // loaded or played.
            soundPlayer = new SoundPlayer(string.Format(ZF.A(44812), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ZF.A(44839)));
            // Only the path to profiles.xml under ApplicationData\vATIS is built here; no file is
            // read or created in this constructor.
            dataFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS", "profiles.xml");
            voiceClient = new VoiceClient();
            // Initialize runs right after construction, before any event handler below is
            // attached.
            voiceClient.Initialize();
            // The parameterless SpeechEngine loads the "default" dictionary and speaks a space.
            // Any SpeechException it throws leaves this constructor, so the form is never built.
            speechEngine = new SpeechEngine();
            // The version worker cannot be cancelled. It is the only worker given a DoWork handler
            // here, and the last line of the constructor starts it.
            versionWorker = new BackgroundWorker();
            versionWorker.DoWork += CheckVersionDoWork;
            versionWorker.RunWorkerCompleted += CheckVersionCompleted;
            // The text, METAR and voice workers support cancellation; only their completion
            // handlers are attached here.
            textWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            textWorker.RunWorkerCompleted += OnTextWorkerCompleted;
            metarWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            metarWorker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            voiceWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            voiceWorker.RunWorkerCompleted += OnVoiceWorkerCompleted;
            // The ATIS worker has no cancellation support, unlike the three workers above it.
            atisWorker = new BackgroundWorker();
            atisWorker.RunWorkerCompleted += OnAtisWorkerCompleted;
            // The interval is 60000 ms, one minute. A System.Timers.Timer is created disabled, and
            // StopAutoUpdate is the member shown that stops it.
            systemTimer = new System.Timers.Timer(60000);
            flag4 = true;
            // Each server line type raised by Session is routed to one handler on this form; +=
            // adds to any handlers already attached rather than replacing them.
            Session.ServerIdentificationReceived += OnServerIdentification;
            Session.Connected += OnConnected;
            Session.Disconnected += OnDisconnected;
            Session.ErrorReceived += HandleServerError;
            Session.PingReceived += HandlePing;
            Session.VersionRequestReceived += HandleVersionRequest;
            Session.MetarResponseReceived += HandleMetarResponse;
            Session.KillRequestReceived += HandleKill;
            Session.ClientQueryReceived += HandleClientQuery;
            Session.ClientQueryResponseReceived += OnClientQueryResponseReceived;
            Session.AtcPositionReceived += OnAtcPositionReceived;
            Session.TextMessageReceived += OnTextMessageReceived;
            Session.OtherLineReceived += HandleUnknownLine;
            // OnProfileChosen and AdvanceAtisLetter set these combos themselves, so OnLetterChosen and OnProfileChosen answer only the user's choice.
            comboAtis.SelectionChangeCommitted += OnLetterChosen;
            comboKeyWords.SelectionChangeCommitted += OnProfileChosen;
            // Both lists share one painter. DrawItem is raised only when a list's DrawMode is an
            // owner-draw mode.
            lstAtisLayout.DrawItem += ListBox_DrawItem;
            lstAtisPresets.DrawItem += ListBox_DrawItem;
            Label8.MouseUp += ToggleButton_MouseUp;
            // The walk goes only two levels deep: the direct children of each tab page, and the
            // children of any BorderedPanel among them. Check boxes and radio buttons re-test
            // presets on MouseUp, panel children on Leave, and deeper controls get no PresetTest
            // handler from this loop.
            foreach (Control page in tabMain.TabPages)
            {
                foreach (Control control in page.Controls)
                {
                    if (control is DarkCheckBox || control is DarkRadioButton)
                    {
                        control.MouseUp += PresetTest;
                    }
                    else if (control is BorderedPanel)
                    {
                        foreach (Control box in control.Controls)
                        {
                            box.Leave += PresetTest;
                        }
                    }
                }
            }
            // Every direct child of pnlInformation sends mouse releases to RemarksPanel_MouseUp;
            // nested controls are not reached.
            foreach (Control control in pnlInformation.Controls)
            {
                control.MouseUp += RemarksPanel_MouseUp;
            }
            // This removes PresetTest from Label8 if the loop above attached it. Removing a
            // handler that was never attached has no effect, so this line is harmless either way.
            Label8.MouseUp -= PresetTest;
            // The two preset text boxes also re-test presets when focus leaves them.
            txtAddPresetTitle.Leave += PresetTest;
            txtAddPresetContent.Leave += PresetTest;
            txtRemarks.KeyPress += TextBox_KeyPress;
            txtNotamManual.KeyPress += TextBox2_KeyPress;
            pnlMain.MouseDown += DragWindow;
            // The handler calls Application.Exit, which raises FormClosing again with this reason.
            FormClosing += (sender, e) => { if (e.CloseReason != CloseReason.ApplicationExitCall) HandleFormClosing(sender, e); };
            // Load handlers run in subscription order, so the setup dialog is shown before
            // EnableButtons runs.
            Load += ShowSetupDialog;
            Load += EnableButtons;
            // The check starts only after every handler above is attached.
            versionWorker.RunWorkerAsync();
        }

        private static bool IsLetter(char c)
        {
            return char.IsLetter(c);
        }

        private static string SpellLetter(char c)
        {
            // The lookup always uses the upper-case form, so 'b' and 'B' return the same word.
            return letterWords[char.ToUpperInvariant(c)];
        }

        /// <summary>
        /// The result is the same as SpellLetter; nothing here depends on what follows the letter.
        /// </summary>
        private static string SpellLetterBeforeDigits(char c)
        {
            return SpellLetter(c);
        }

        private static bool IsChecked(DarkCheckBox button)
        {
            return button.Checked;
        }

        private static string TextOf(DarkCheckBox button)
        {
            return button.Text;
        }

        /// <summary>
        /// The text comes back unchanged, so ordering by this key is plain ordering by the whole
        /// string.
        /// </summary>
        private static string SortKey(string text)
        {
            return text;
        }

        private static string MatchValue(Match match)
        {
            return match.Value;
        }

        /// <summary>
        /// Heights use the short number wording, while SpellAltitude uses the full NumberToWords
        /// form.
        /// </summary>
        private static string SpellHeight(int height)
        {
            return NumberToWordsShort(height);
        }

        private static string SpellAltitude(int altitude)
        {
            return NumberToWords(altitude);
        }

        /// <summary>
        /// The whole text goes to DescribeWind and its result is returned as is.
        /// </summary>
        private string ReorderMatchedGroups(string text)
        {
            return DescribeWind(text);
        }

        private string ExpandNotamMatch(Match match)
        {
            return ToSpokenText(match.Value);
        }

        private string ExpandNotamSecondMatch(Match match)
        {
            return ToSpokenText(match.Value);
        }

        /// <summary>
        /// The match is parsed with the invariant culture, so "118.5" reads with a dot on any
        /// locale. A match that is not a number throws FormatException before FrequencyText is
        /// reached.
        /// </summary>
        private string ExpandNotamThirdMatch(Match match)
        {
            return FrequencyText(Convert.ToDouble(match.Value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Contact matches use the same parse-and-speak frequency path as the third NOTAM pattern.
        /// </summary>
        private string ExpandContactMatch(Match match)
        {
            return ExpandNotamThirdMatch(match);
        }

        /// <summary>
        /// Each Remarks evaluator delegates to its NOTAM counterpart, so remarks and NOTAMs are
        /// spoken the same way.
        /// </summary>
        private string ExpandRemarksMatch(Match match)
        {
            return ExpandNotamMatch(match);
        }

        private string ExpandRemarksSecondMatch(Match match)
        {
            return ExpandNotamSecondMatch(match);
        }

        private string ExpandRemarksThirdMatch(Match match)
        {
            return ExpandNotamThirdMatch(match);
        }

        private string SpokenRemarksMatch(Match match)
        {
            return ToSpokenText(match.Value);
        }

        private string SpokenNotamMatch(Match match)
        {
            return ToSpokenText(match.Value);
        }

        private static (string Value, int Rank) ToRankedMatch(Match match)
        {
            // Every non-digit is removed and "0" is prefixed, so a match without digits ranks 0
            // instead of failing. For example, "RWY27L" gives "027", which is rank 27, and "ABC"
            // gives "0", which is rank 0. More than ten digits can overflow int.Parse.
            return (match.Value, int.Parse("0" + Regex.Replace(match.Value, "\\D", ""), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// RankOf gives the number from ToRankedMatch to order by, and RankedValue returns the
        /// original matched text.
        /// </summary>
        private static int RankOf((string Value, int Rank) ranked)
        {
            return ranked.Rank;
        }

        private static string RankedValue((string Value, int Rank) ranked)
        {
            return ranked.Value;
        }

        /// <summary>
        /// The key is the object's ToString, so arrival and departure runways are keyed by their
        /// displayed text.
        /// </summary>
        private static string ArrivalRunwayKey(object runway)
        {
            return runway.ToString();
        }

        private static string DepartureRunwayKey(object runway)
        {
            return runway.ToString();
        }

        private void StopVoiceBroadcast()
        {
            voiceClient.StopBroadcast();
        }

        /// <summary>
        /// The title and button text come from the string table, and the body is the enum name of
        /// the error type.
        /// </summary>
        private void ShowServerError(ServerErrorType type)
        {
            MessageDialogInstance.SetMessage(ZF.A(1744), type.ToString(), true, ZF.A(4981), 12f);
            MessageDialogInstance.ShowDialog();
        }

        /// <summary>
        /// The box always shows the latest METAR. The worker starts only if it is idle, because
        /// RunWorkerAsync throws on a busy worker, so a call during a run updates the text but
        /// starts no second run.
        /// </summary>
        private void ShowMetar()
        {
            boxMetar.Text = currentMetar;
            if (!textWorker.IsBusy)
            {
                textWorker.RunWorkerAsync();
            }
        }

        private void RunDisconnect()
        {
            // Disconnect receives this form and empty arguments, just as an event would send them.
            Disconnect(this, EventArgs.Empty);
        }

        private void HideDeleteVatisButton()
        {
            btnDeleteVatis.Visible = false;
        }

        private void ShowDisconnectButton()
        {
            btnDisconnect.Visible = true;
        }

        private void StopAutoUpdate()
        {
            // The timer stops first, then the shared subscriber list is emptied.
            systemTimer.Stop();
            vATISCore.vShared.Subscribers.Clear();
        }

        private void LeaveVoiceChannel()
        {
            // Broadcasting stops before the channel is left.
            voiceClient.StopBroadcast();
            voiceClient.LeaveChannel(voiceChannel);
        }

        private void StopSound()
        {
            soundPlayer.Stop();
        }

        private void AdvanceAtisLetter()
        {
            AdvanceLetter(comboAtis);
        }

        private void RunUpdate()
        {
            UpdateAtis(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the reason a server kill gave, after the link is closed.
        /// </summary>
        internal sealed class KillNotice
        {
            public QF Owner;

            public ValueEventArgs<Kill> Args;

            internal void Show()
            {
                // The kill reason is the message body. Passing Owner to ShowDialog makes the
                // dialog modal to the form.
                MessageDialogInstance.SetMessage(ZF.A(1744), Args.Value.Reason, true, ZF.A(4981), 12f);
                MessageDialogInstance.ShowDialog(Owner);
            }
        }

        /// <summary>
        /// Pushes the information text to the facility's address once it has answered.
        /// </summary>
        internal sealed class IdsUpload
        {
            public string Url;

            public QF Owner;

            internal void Upload()
            {
                // UploadString blocks until the server answers and uses POST by default. Network
                // failures raise WebException to the caller. The text is read when Upload runs,
                // not when the object is built.
                using (WebClient client = new WebClient())
                {
                    client.UploadString(Url, Owner.txtAtisText.Text);
                }
            }
        }

        /// <summary>
        /// Finds the spelled word of the letter chosen in comboAtis, on the thread that owns it.
        /// </summary>
        internal sealed class LetterLookup
        {
            public QF Owner;

            public string Phonetic = "";

            internal void Resolve()
            {
                // The selected item's text is compared with each LetterKeys entry through Str, and
                // the first match's index is used to read LetterNames, so the two arrays must stay
                // aligned. With no match Phonetic stays "". SelectedItem must not be null.
                int index = Array.FindIndex(LetterKeys, id => Str(id) == Owner.comboAtis.SelectedItem.ToString());
                if (index >= 0)
                {
                    Phonetic = Str(LetterNames[index]);
                }
            }
        }
    }
}
