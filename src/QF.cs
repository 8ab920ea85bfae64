/*
 * Builds the main form's network and window behaviour around one shared FSD session. The static
 * constructor creates that session and a table mapping each letter to a spoken word. Handlers for
 * network events answer capability queries, ATC position reports and text commands from other
 * clients, keeping subscriber lists in vATISCore.vShared. User-interface handlers write settings
 * into the same shared object and then call SaveProfile. The setup handler reads matching entries
 * from an XML data file into a combo box, and the worker completion handler asks the server for a
 * METAR while the session is connected.
 */
using MetroFramework.Controls;
using Metacraft.Vatsim.Network;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using vATIS.UI;

namespace A
{
    public sealed partial class QF : Form
    {
        /// <summary>
        /// SendMessage and ReleaseCapture are the Win32 calls that, with WM_NCLBUTTONDOWN and
        /// HT_Caption, make Windows treat a mouse press as one on the title bar.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// 161 is the Win32 value of WM_NCLBUTTONDOWN, the message for a left button press outside
        /// the client area.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 161;

        /// <summary>
        /// 2 is the Win32 HTCAPTION hit-test code, which marks a point as lying on the caption.
        /// </summary>
        public const int HT_Caption = 2;

        /// <summary>
        /// Both dialogs are created once, when the type is initialized, and every form instance
        /// shares them.
        /// </summary>
        public static ConnectDialog ConnectDialogInstance = new ConnectDialog();

        public static MessageDialog MessageDialogInstance = new MessageDialog();

        private SoundPlayer soundPlayer;

        private string dataFilePath;

        private static string text1;

        public static Version LatestVersion;

        public static Version CurrentVersion;

        public static string LatestVersionName;

        public static string Text3;

        private static string frequencyCode;

        private static string facilityId;

        private static double latitude;

        private static double longitude;

        private static string facilityDataFile;

        private static string summaryText;

        private static string currentMetar;

        private static bool metarReceived = false;

        private static string text9;

        private static string text10;

        private static string remarksText = "";

        private static string spokenText = "";

        private static bool metarChanged = false;

        private static int voiceChannel;

        private string profileName;

        private bool disconnecting;

        public static Version ClientVersion;

        public static FsdSession Session;

        private VoiceClient voiceClient;

        private BackgroundWorker versionWorker;

        private BackgroundWorker textWorker;

        private BackgroundWorker metarWorker;

        private BackgroundWorker voiceWorker;

        private BackgroundWorker atisWorker;

        private SpeechEngine speechEngine;

        private System.Timers.Timer systemTimer;

        /// <summary>
        /// Filled once in the static constructor, with keys 'A' through 'Z' in order.
        /// </summary>
        private static Dictionary<char, string> letterWords;

        private bool flag4;

        private bool disposed;

        /// <summary>
        /// Runs once before any member of QF is first used, so Session exists before any handler
        /// can send through it.
        /// </summary>
        static QF()
        {
            // The table gives the version as its number alone, which Version cannot parse without
            // a minor part.
            ClientVersion = new Version(ZF.A(53423) + ".0");
            string clientName = ZF.A(221);
            int clientId = 0;
            string keyFormat = ZF.A(53430);
            object[] keyParts = new object[] { 0u, 0u, 0u, 0u };
            // Session is static, so every handler in this class sends through the same connection.
            Session = new FsdSession(new BD(clientName, ClientVersion, (ushort)clientId, string.Format(keyFormat, keyParts)));
            // The array has 26 entries, one for each letter, and its order fixes which letter each
            // word belongs to.
            string[] letters = new string[]
            {
                ZF.A(15285),
                ZF.A(15296),
                ZF.A(15307),
                ZF.A(15322),
                ZF.A(15333),
                ZF.A(15342),
                ZF.A(15357),
                ZF.A(15366),
                ZF.A(15377),
                ZF.A(15388),
                ZF.A(15401),
                ZF.A(15410),
                ZF.A(15419),
                ZF.A(15428),
                ZF.A(15445),
                ZF.A(15456),
                ZF.A(15465),
                ZF.A(15478),
                ZF.A(15489),
                ZF.A(15502),
                ZF.A(15513),
                ZF.A(15528),
                ZF.A(15541),
                ZF.A(53479),
                ZF.A(15565),
                ZF.A(15578)
            };
            // The table gives each word as its number, so first letters would repeat; the key is the
            // word's place in the alphabet, which gives the spelled words the same keys.
            letterWords = Enumerable.Range(0, letters.Length).ToDictionary(index => (char)('A' + index), index => letters[index]);
        }

        protected override void WndProc(ref Message m)
        {
            // The registered activation message is handled here, and base.WndProc still runs
            // afterwards so the window's normal processing is kept.
            if (m.Msg == ActivationMessage.Id)
            {
                ActivateWindow();
            }
            base.WndProc(ref m);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // 131072 is 0x20000, the CS_DROPSHADOW class style, which gives the window a drop
                // shadow.
                createParams.ClassStyle = createParams.ClassStyle | 131072;
                return createParams;
            }
        }

        private void ActivateWindow()
        {
            // A minimized window is restored first, since raising it while minimized would not
            // show it.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            bool previous = this.TopMost;
            // Setting TopMost to true and then back to its earlier value lifts the window to the
            // top of the z-order without leaving it topmost.
            this.TopMost = true;
            this.TopMost = previous;
        }

        private void OnClientQueryResponseReceived(object sender, ValueEventArgs<ClientQueryResponse> e)
        {
            ClientQueryType clientQueryType = e.Value.QueryType;
            // Only capability responses are handled, and any other query type returns at once.
            if (clientQueryType != ClientQueryType.Capabilities)
            {
                return;
            }
            if (e.Value.Payload.Contains(ZF.A(10929)))
            {
                // The Contains check means a client that answers more than once is still listed
                // only once.
                if (!vATISCore.vShared.EuroSubscribers.Contains(e.Value.From))
                {
                    vATISCore.vShared.EuroSubscribers.Add(e.Value.From);
                }
            }
        }

        /// <summary>
        /// No sender is filtered or remembered, so each position report, repeats included, sends
        /// another capability query; the answers arrive in OnClientQueryResponseReceived.
        /// </summary>
        private void OnAtcPositionReceived(object sender, ValueEventArgs<AtcPosition> e)
        {
            // The reply goes back to the requester, addressed by e.Value.From.
            Session.Send(new ClientQuery(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), e.Value.From, ClientQueryType.Capabilities, new List<string>()));
        }

        private void PresetTest(object sender, EventArgs e)
        {
            this.SaveProfile(true, true);
        }

        private void ToggleButton_MouseUp(object sender, MouseEventArgs e)
        {
            // The stored value depends only on Label8's check state at the moment of the mouse-up,
            // and it is saved right away.
            vATISCore.vShared.EuParse = Label8.Checked ? ZF.A(10986) : ZF.A(10975);
            this.SaveProfile(true, true);
        }

        private void OnTextMessageReceived(object sender, ValueEventArgs<TextMessage> e)
        {
            // Lowercasing first means the comparisons below ignore case, and a message matching
            // none of the commands gets no reply.
            string command = e.Value.Message.ToLower();
            if (command == null)
            {
                return;
            }
            if (command == ZF.A(10995))
            {
                Session.Send(new TextMessage(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), e.Value.From, string.Format(ZF.A(11096), vATISCore.vShared.FacilityIcao)));
                // Subscribing twice sends the confirmation again but adds the sender only once.
                if (!vATISCore.vShared.Subscribers.Contains(e.Value.From))
                {
                    vATISCore.vShared.Subscribers.Add(e.Value.From);
                }
            }
            else if (command == ZF.A(11014))
            {
                Session.Send(new TextMessage(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), e.Value.From, string.Format(ZF.A(11464), vATISCore.vShared.FacilityIcao)));
                // Remove leaves the list unchanged when the sender was not subscribed, yet the
                // reply is still sent.
                vATISCore.vShared.Subscribers.Remove(e.Value.From);
            }
            else if (command == ZF.A(11037))
            {
                // The reported version comes from the running assembly's metadata, not from
                // ClientVersion.
                Session.Send(new TextMessage(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), e.Value.From, string.Format(ZF.A(11754), Assembly.GetExecutingAssembly().GetName().Version)));
            }
            else if (command == ZF.A(11054))
            {
                // Uptime is the TimeSpan from the process start time to now, sent in its default
                // string form.
                Session.Send(new TextMessage(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), e.Value.From, string.Format(ZF.A(11791), (DateTime.Now - Process.GetCurrentProcess().StartTime).ToString())));
            }
            else if (command == ZF.A(11071))
            {
                // The reply joins every current subscriber with one separator, so an empty list
                // sends an empty text.
                Session.Send(new TextMessage(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), e.Value.From, string.Join(ZF.A(4966), vATISCore.vShared.Subscribers.ToArray())));
            }
        }

        private void ShowSetupDialog(object sender, EventArgs e)
        {
            FacilityDialog k = new FacilityDialog();
            // ShowDialog is modal, so the lines below run only after the facility dialog closes
            // and can use the ICAO it set.
            k.ShowDialog();
            btnShowErrorLog.Text = string.Format(ZF.A(11818), vATISCore.vShared.FacilityIcao);
            btnPresetTest.Enabled = true;
            tabMain.SelectTab(GroupBox3);
            // Loading happens only when File.Exists accepts the path. Otherwise the combo box keeps
            // whatever items it already had.
            if (File.Exists(dataFilePath))
            {
                XmlDocument xmlDocument = new XmlDocument();
                // A null XmlResolver stops the loader from fetching external DTDs or entities
                // named in the file.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(dataFilePath);
                btnPresetTest.Enabled = true;
                // The XPath query is built around the current facility ICAO, so only that
                // facility's entries are selected.
                XmlNodeList xmlNodeList = xmlDocument.SelectNodes(string.Concat(ZF.A(2507), vATISCore.vShared.FacilityIcao, ZF.A(11861)));
                IEnumerator enumerator = xmlNodeList.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        XmlNode xmlNode = (XmlNode)enumerator.Current;
                        // The same child element is used for both the item's text and its value,
                        // and items are appended without first clearing the list.
                        comboKeyWords.Items.Add(new ComboItem(xmlNode[ZF.A(11902)].InnerText, xmlNode[ZF.A(11902)].InnerText));
                    }
                }
                finally
                {
                    // Disposing the enumerator when it supports IDisposable does the same cleanup
                    // a foreach loop would.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            // button13 is enabled only when vATISCore.vShared.FacilityIcao returns a value.
            if (vATISCore.vShared.FacilityIcao != null)
            {
                btnShowErrorLog.Visible = true;
            }
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only typed keystrokes pass through KeyPress, so text that is pasted or set in code
            // is not uppercased.
            e.KeyChar = char.ToUpper(e.KeyChar);
        }

        private void TextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar);
        }

        private void EnableButtons(object sender, EventArgs e)
        {
            // Both preset buttons are enabled together, whatever the sender is.
            btnPresetRemove.Enabled = true;
            btnPresetInsert.Enabled = true;
        }

        private void RemarksPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // The list is rebuilt from the current state of the panel's check boxes on every call.
            // Earlier results are never reused.
            IEnumerable<DarkCheckBox> buttons = Enumerable.Cast<DarkCheckBox>(Enumerable.OfType<DarkCheckBox>(pnlInformation.Controls));
            IEnumerable<DarkCheckBox> selected = Enumerable.Where<DarkCheckBox>(buttons, IsChecked);
            IEnumerable<string> texts = Enumerable.Select<DarkCheckBox, string>(selected, TextOf);
            // Sorting by SortKey makes the text order independent of the order the buttons sit in the
            // panel.
            List<string> list = Enumerable.ToList<string>(Enumerable.OrderBy<string, string>(texts, SortKey));
            if (list.Count == 0)
            {
                remarksText = "";
            }
            else if (list.Count == 1)
            {
                remarksText = string.Concat(ZF.A(4963), list[0], ZF.A(11911));
            }
            else
            {
                // With two or more entries, only the last one is rewritten, with a fixed text
                // placed by string.Concat. For example, with three entries a, b and c, only c changes; a
                // and b keep their text before all three are joined.
                list[list.Count - 1] = string.Concat(ZF.A(11950), list[list.Count - 1]);
                remarksText = string.Concat(ZF.A(4963), string.Join(ZF.A(4966), list.ToArray()), ZF.A(11911));
            }
            // The profile is saved after each rebuild, so the stored remarks follow every change
            // to the check boxes.
            this.SaveProfile(true, true);
        }

        private void ListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Selected items get a dark grey fill and others the control's background colour, and
            // the text is always drawn in light grey.
            Brush selectedBrush = new SolidBrush(Color.FromArgb(100, 100, 100));
            e.DrawBackground();
            Graphics graphics = e.Graphics;
            Brush brush = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? selectedBrush : new SolidBrush(e.BackColor);
            graphics.FillRectangle(brush, e.Bounds);
            // The index is -1 when the list has no item to draw, and in that case only the
            // background and focus rectangle are painted.
            if (e.Index >= 0)
            {
                using (Brush textBrush = new SolidBrush(Color.FromArgb(192, 192, 192)))
                {
                    e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, textBrush, e.Bounds, StringFormat.GenericDefault);
                }
            }
            e.DrawFocusRectangle();
            // Brushes made in this handler are released at the end, since a new set is created for
            // every item drawn.
            selectedBrush.Dispose();
            brush.Dispose();
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The message is sent only when Session.IsConnected is true. Otherwise the worker finishes
            // without sending anything.
            if (Session.IsConnected)
            {
                Session.Send(new MetarRequest(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), vATISCore.vShared.FacilityIcao));
                // Thread.Sleep blocks the calling thread for 500 milliseconds after the request is
                // sent.
                Thread.Sleep(500);
            }
        }
    }
}
