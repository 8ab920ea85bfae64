/*
 * Runs the main form's side of a network ATIS session. Once connected, OnServerIdentification
 * identifies the client and SendPosition reports a position carrying the profile frequency;
 * TimerATIS repeats that report and OnAutoUpdateElapsed refreshes the METAR, advances the letter
 * and uploads to the facility's IDS address. When btnSettings is checked, ShowSettingsForm starts
 * voiceWorker, and OnVoiceWorkerCompleted turns the spoken text into a converted wave file and
 * broadcasts it on a voice channel. Disconnect and OnDisconnected share the disconnecting flag so
 * teardown runs once. The profile handlers read and write dataFilePath and copy the chosen profile
 * into the form's controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Media;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using NAudio.Wave;
using vATIS;
using vATIS.UI;
using vATISCore;

namespace A
{
    public sealed partial class QF : Form
    {
        /// <summary>
        /// Runs once connected. It passes ClientIdentification, AddAtc, the IsValidATC query, the PublicIP query and then
        /// the AtcPosition from SendPosition() to Session.Send, in that order.
        /// </summary>
        private void OnServerIdentification(object sender, ValueEventArgs<ServerIdentification> e)
        {
            // The SelectedIndex is cast directly to NetworkRating, so index n becomes the rating
            // whose underlying value is n; with nothing selected, -1 is cast as well.
            var rating = (Metacraft.Vatsim.Network.NetworkRating)ConnectDialogInstance.cmbRating.SelectedIndex;
            // Every message in this method builds the callsign the same way, from the ZF.A(10958)
            // format and vATISCore.vShared.FacilityIcao, so they all name the same sender.
            Session.Send(new ClientIdentification(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), 22431, ZF.A(221), ClientVersion.Major, ClientVersion.Minor, ConnectDialogInstance.txtNetworkId.Text, null, ""));
            // The name, network id and password are read from the connect dialog at this moment;
            // DeleteVatis only called Connect() after checking that all three were filled.
            Session.Send(new AddAtc(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), ConnectDialogInstance.txtName.Text, ConnectDialogInstance.txtNetworkId.Text, ConnectDialogInstance.txtPassword.Text, rating, ProtocolRevision.D));
            var payload = new List<string>();
            // The payload's only element is the station's own callsign, so the IsValidATC query
            // below asks about this station itself.
            payload.Add(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao));
            Session.Send(new ClientQuery(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), ZF.A(10565), Metacraft.Vatsim.Network.ClientQueryType.IsValidATC, payload));
            // The PublicIP query carries no payload, unlike the IsValidATC query above it.
            Session.Send(new ClientQuery(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), ZF.A(10565), Metacraft.Vatsim.Network.ClientQueryType.PublicIP, null));
            // SendPosition is shared with ShowSettingsForm and TimerATIS, which call it again to resend the frequency.
            SendPosition();
            // When this handler already runs on the UI thread, InvokeRequired is false and
            // HideDeleteVatisButton is not called here; the same holds for ShowDisconnectButton
            // below.
            if (btnDeleteVatis.InvokeRequired)
            {
                btnDeleteVatis.Invoke(new MethodInvoker(HideDeleteVatisButton));
            }
            if (btnDisconnect.InvokeRequired)
            {
                btnDisconnect.Invoke(new MethodInvoker(ShowDisconnectButton));
            }
            // Clears the flag set in Disconnect, so a later disconnect again runs the teardown in the disconnect
            // handler.
            disconnecting = false;
        }

        /// <summary>
        /// Nothing is done on the bare connection; all setup waits until the server identifies
        /// itself in OnServerIdentification.
        /// </summary>
        private void OnConnected(object sender, ConnectedEventArgs e)
        {
        }

        /// <summary>
        /// Sends an AtcPosition carrying the frequency from txtAddPresetContent. The number is derived only when txtAddPresetContent matches
        /// the ZF.A(43970) pattern; otherwise 99998 is sent. frequencyCode is written only on the matching
        /// path.
        /// </summary>
        internal void SendPosition()
        {
            // The same index-to-rating cast as in OnServerIdentification, repeated so every
            // position report uses the dialog's current rating.
            var rating = (Metacraft.Vatsim.Network.NetworkRating)ConnectDialogInstance.cmbRating.SelectedIndex;
            // The Regex is built anew from ZF.A(43970) on each call; ShowSettingsForm builds the
            // same pattern to decide whether to start voice.
            var frequencyPattern = new Regex(ZF.A(43970));
            if (frequencyPattern.IsMatch(txtAddPresetContent.Text))
            {
                // This check matters only if the pattern accepts an empty string; otherwise an
                // empty txtAddPresetContent already went to the else branch that sends 99998.
                if (txtAddPresetContent.Text != string.Empty)
                {
                    // The invariant culture makes the parse read a dot as the decimal point
                    // whatever the machine's locale, so "118.300" becomes 118.3 on any system.
                    frequencyCode = FrequencyCode(double.Parse(txtAddPresetContent.Text, CultureInfo.InvariantCulture));
                }
                else
                {
                    // An empty txtAddPresetContent that still matches the pattern sends 99998 through frequencyCode.
                    int unset = 99998;
                    frequencyCode = unset.ToString();
                }
                // frequencyCode is converted back to an int with int.Parse, so the text from
                // FrequencyCode must be a whole number; text with a fractional part throws
                // FormatException here.
                Session.Send(new AtcPosition(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), int.Parse(frequencyCode), Metacraft.Vatsim.Network.NetworkFacility.TWR, 0, rating, latitude, longitude));
            }
            else
            {
                // On this path frequencyCode is left unchanged, still holding the code from the
                // last matching call.
                Session.Send(new AtcPosition(string.Format(ZF.A(10958), vATISCore.vShared.FacilityIcao), 99998, Metacraft.Vatsim.Network.NetworkFacility.TWR, 0, rating, latitude, longitude));
            }
        }

        /// <summary>
        /// Turns a frequency into text through a format string and a chain of replacements. Input
        /// outside 100 to 199.999 returns the fixed ZF.A(44019) text, using the same range as
        /// FrequencyCode.
        /// </summary>
        internal static string FrequencyText(double frequency)
        {
            var result = "";
            // The non-short-circuit | evaluates both comparisons; on plain doubles that gives the
            // same result as ||.
            if (frequency > 199.999 | frequency < 100)
            {
                return ZF.A(44019);
            }
            // text uses the current culture and formatted uses the invariant one. The branch test
            // reads the current-culture split, so in a culture with a comma decimal separator
            // parts has one element and the whole-number format at the else branch is used.
            var text = frequency.ToString();
            var parts = text.Split(new[] { '.' });
            var formatted = frequency.ToString(CultureInfo.InvariantCulture);
            var formattedParts = formatted.Split(new[] { '.' });
            if (parts.Length > 1)
            {
                if (parts[1].Length >= 1)
                {
                    // Long decimal parts are cut down. "118.325" gives parts[1] "325", which is
                    // over 100, so 325 × 0.1 = 32.5 and formattedParts[1] becomes "32". "118.3"
                    // gives "3" and "118.05" gives 5, so both keep their invariant decimal digits.
                    if (Convert.ToInt32(parts[1]) > 100)
                    {
                        double scaled = Convert.ToInt32(parts[1]) * 0.1;
                        string scaledText = scaled.ToString();
                        var scaledParts = scaledText.Split(new[] { '.' });
                        formattedParts[1] = scaledParts[0];
                    }
                    // The integer part and the possibly shortened decimal part fill the two slots
                    // of the ZF.A(44076) format.
                    result = string.Format(ZF.A(44076), formattedParts[0], formattedParts[1]);
                }
            }
            else
            {
                // A frequency with no decimal part, such as 120, fills the single slot of the
                // ZF.A(44103) format instead.
                result = string.Format(ZF.A(44103), formattedParts[0]);
            }
            // The replacements run in sequence, each on the previous output, so moving one can
            // change the result if an earlier replacement produces text that a later one searches
            // for.
            result = result.Replace(ZF.A(10632), ZF.A(44126));
            result = result.Replace(ZF.A(10640), ZF.A(44137));
            result = result.Replace(ZF.A(24939), ZF.A(44146));
            result = result.Replace(ZF.A(24951), ZF.A(44155));
            result = result.Replace(ZF.A(24967), ZF.A(44168));
            result = result.Replace(ZF.A(24981), ZF.A(44179));
            result = result.Replace(ZF.A(24995), ZF.A(44190));
            result = result.Replace(ZF.A(25007), ZF.A(44199));
            result = result.Replace(ZF.A(25023), ZF.A(44212));
            result = result.Replace(ZF.A(25039), ZF.A(44225));
            result = result.Replace(ZF.A(33092), ZF.A(4963));
            return result;
        }

        /// <summary>
        /// Encodes a frequency as its offset above 100 in thousandths: 118.300 gives (118.3 − 100)
        /// × 1000 = 18300. Out-of-range input gives the text of 99998, the same value SendPosition sends when
        /// txtAddPresetContent fails the pattern.
        /// </summary>
        internal static string FrequencyCode(double frequency)
        {
            // Same inclusive range as FrequencyText: 100 and 199.999 pass, 99.9 and 200 return the
            // 99998 code.
            if (frequency > 199.999 | frequency < 100)
            {
                var unset = 99998;
                return unset.ToString();
            }
            // The result stays a double, and SendPosition later runs int.Parse on its text, so
            // that text has to come out as a whole number.
            var value = (frequency - 100d) * 1000d;
            return value.ToString();
        }

        /// <summary>
        /// Releasing mouse capture and then sending WM_NCLBUTTONDOWN with HT_Caption makes Windows
        /// treat the press as a press on the title bar, so dragging the control this handler is
        /// attached to moves the window.
        /// </summary>
        private void DragWindow(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_Caption, 0);
        }

        /// <summary>
        /// Both branches reset btnDisconnect, btnDeleteVatis, btnConnect, comboAtis, lstAtisPresets, lstAtisLayout, txtAtisText and lblConnectionInfo the same way. Only the connected
        /// branch also unchecks btnSettings, resets its text and calls Session.Disconnect().
        /// </summary>
        private void Disconnect(object sender, EventArgs e)
        {
            // Playback is stopped and btnSaveVoice unchecked before the branch, so both the online
            // and offline paths end with the looping audio stopped.
            soundPlayer.Stop();
            btnSaveVoice.Checked = false;
            if (Session.IsConnected)
            {
                // Set before Session.Disconnect(), because the disconnect handler only does its own teardown while disconnecting is
                // false.
                disconnecting = true;
                // BeginInvoke queues StopAutoUpdate to run after this handler returns, so it runs
                // after the Session.Disconnect() call below.
                this.BeginInvoke(new Action(StopAutoUpdate));
                if (btnSettings.Checked)
                {
                    // LeaveVoiceChannel is queued only while btnSettings is checked, the state in
                    // which ShowSettingsForm started the voice broadcast.
                    this.BeginInvoke(new Action(LeaveVoiceChannel));
                }
                Session.Disconnect();
                btnDisconnect.Visible = false;
                btnDeleteVatis.Visible = true;
                btnSettings.Checked = false;
                // btnSettings gets back the same ZF.A(44238) text that ShowSettingsForm and
                // OnProfileChosen set when voice is stopped.
                btnSettings.Text = ZF.A(44238);
                btnConnect.Checked = false;
                // ClearControls(this) runs before the lists and text are reset one by one, so both
                // steps run on every disconnect.
                ClearControls(this);
                lstAtisPresets.Items.Clear();
                lstAtisLayout.Items.Clear();
                txtAtisText.Text = "";
                // A SelectedIndex of -1 leaves comboAtis with no selection, which SaveVoice,
                // ShowSettingsForm and UserServer then treat as not ready.
                comboAtis.SelectedIndex = -1;
                lblConnectionInfo.Visible = false;
            }
            else
            {
                // Offline there is no session to end, so disconnecting is left alone and
                // Session.Disconnect() is not called.
                btnDisconnect.Visible = false;
                btnDeleteVatis.Visible = true;
                btnConnect.Checked = false;
                ClearControls(this);
                lstAtisPresets.Items.Clear();
                lstAtisLayout.Items.Clear();
                txtAtisText.Text = "";
                comboAtis.SelectedIndex = -1;
                lblConnectionInfo.Visible = false;
                this.BeginInvoke(new Action(StopAutoUpdate));
                if (btnSettings.Checked)
                {
                    this.BeginInvoke(new Action(LeaveVoiceChannel));
                }
            }
        }

        /// <summary>
        /// disconnecting is true only while Disconnect is tearing the link down itself. Skipping here keeps StopAutoUpdate, Session.Disconnect()
        /// and RunDisconnect from running a second time.
        /// </summary>
        private void OnDisconnected(object sender, DisconnectedEventArgs e)
        {
            if (!disconnecting)
            {
                // A new SoundPlayer plays the Message resource as an alert each time the server
                // side drops the link; Play returns without waiting for the sound to finish.
                var player = new SoundPlayer(Properties.Resources.Message);
                player.Play();
                // Both UI steps go through BeginInvoke, which queues them on the form's thread
                // whatever thread raised this event.
                this.BeginInvoke(new Action(StopAutoUpdate));
                Session.Disconnect();
                this.BeginInvoke(new Action(RunDisconnect));
            }
        }

        private void CloseWindow(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MinimizeWindow(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Checks ConnectDialogInstance.txtName, then ConnectDialogInstance.txtNetworkId (filled and accepted by Regex.IsMatch with ZF.A(44428)), then ConnectDialogInstance.txtPassword.
        /// Only the first failing field is reported, and Connect() runs only when all three pass.
        /// </summary>
        private void DeleteVatis(object sender, EventArgs e)
        {
            // Any result other than OK, such as a cancelled dialog, leaves the form unchanged and
            // does not connect.
            var result = ConnectDialogInstance.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (ConnectDialogInstance.txtName.Text == string.Empty)
                {
                    MessageDialogInstance.SetMessage(ZF.A(44263), ZF.A(44288), true, ZF.A(4981), 10f);
                    MessageDialogInstance.ShowDialog();
                }
                else
                {
                    // The empty check comes first and short-circuits, so Regex.IsMatch only sees a
                    // non-empty network id.
                    if (ConnectDialogInstance.txtNetworkId.Text == string.Empty || !Regex.IsMatch(ConnectDialogInstance.txtNetworkId.Text, ZF.A(44428)))
                    {
                        MessageDialogInstance.SetMessage(ZF.A(44453), ZF.A(44476), true, ZF.A(4981), 10f);
                        MessageDialogInstance.ShowDialog();
                    }
                    else
                    {
                        if (ConnectDialogInstance.txtPassword.Text == string.Empty)
                        {
                            MessageDialogInstance.SetMessage(ZF.A(44614), ZF.A(44647), true, ZF.A(4981), 10f);
                            MessageDialogInstance.ShowDialog();
                        }
                        else
                        {
                            // Reached only when the name, network id and password all passed, so
                            // the connect path can rely on them being filled.
                            Connect();
                        }
                    }
                }
            }
        }

        private void TimerListener(object sender, EventArgs e)
        {
            // The clock always shows UTC, formatted with the ZF.A(44795) pattern on each timer
            // tick.
            lblClock.Text = DateTime.UtcNow.ToString(ZF.A(44795));
        }

        private void PauseVoice(object sender, EventArgs e)
        {
            // A new PauseVoiceDialog is made for each click and shown modally, blocking this form
            // until it closes.
            var form = new PauseVoiceDialog();
            form.ShowDialog();
        }

        /// <summary>
        /// A new WindParser is made on each call, so no state carries over between texts.
        /// </summary>
        private string DescribeWind(string text)
        {
            var converter = new WindParser();
            converter.Parse(text);
            converter.Build(converter);
            return converter.Result;
        }

        /// <summary>
        /// Requires Session.IsConnected, a vATISCore.vShared.FacilityIcao value, a selection in comboAtis and text in txtAtisText. Otherwise btnSaveVoice is
        /// unchecked and soundPlayer.Stop() runs, so btnSaveVoice cannot stay checked without them.
        /// </summary>
        private void SaveVoice(object sender, EventArgs e)
        {
            if (!Session.IsConnected || vATISCore.vShared.FacilityIcao == string.Empty || comboAtis.SelectedItem == null || txtAtisText.Text == string.Empty)
            {
                btnSaveVoice.Checked = false;
                soundPlayer.Stop();
                return;
            }
            if (btnSaveVoice.Checked)
            {
                try
                {
                    // Speaker and rate are set again before each synthesis because
                    // OnVoiceWorkerCompleted uses the same speechEngine; both places use
                    // PlaybackState.C and a rate of 175.
                    speechEngine.Speaker = vATIS.PlaybackState.C;
                    speechEngine.Rate = 175u;
                    // The spoken text is wrapped between the fixed ZF.A(44862) and ZF.A(44899)
                    // strings and written to a file under ApplicationData before playback starts.
                    speechEngine.SpeakToFile(string.Format(ZF.A(44812), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ZF.A(44839)), string.Concat(ZF.A(44862), spokenText, ZF.A(44899)));
                    // PlayLooping keeps repeating until Stop runs, which happens on uncheck, on
                    // the guard above failing, or in Disconnect.
                    soundPlayer.PlayLooping();
                }
                catch (Exception)
                {
                    MessageDialogInstance.SetMessage(ZF.A(1744), ZF.A(44918), true, ZF.A(4981), 12f);
                    MessageDialogInstance.ShowDialog();
                }
            }
            else
            {
                // On uncheck, playback is stopped first and then the ZF.A(42659) file under
                // ApplicationData is deleted if it exists.
                soundPlayer.Stop();
                if (File.Exists(string.Format(ZF.A(42659), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))))
                {
                    File.Delete(string.Format(ZF.A(42659), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)));
                }
            }
        }

        /// <summary>
        /// btnSettings can only stay checked with Session.IsConnected, a vATISCore.vShared.FacilityIcao value, a selection in comboAtis, a profile in profileName,
        /// and text in both txtAddPresetTitle and txtAddPresetContent. Each failing case unchecks it.
        /// </summary>
        private void ShowSettingsForm(object sender, EventArgs e)
        {
            // This first case unchecks silently; the later failing cases also show a message.
            if (vATISCore.vShared.FacilityIcao == string.Empty || !Session.IsConnected || comboAtis.SelectedItem == null)
            {
                btnSettings.Checked = false;
            }
            else if (profileName == null)
            {
                btnSettings.Checked = false;
                MessageDialogInstance.SetMessage(ZF.A(1744), ZF.A(45068), true, ZF.A(4981), 12f);
                MessageDialogInstance.ShowDialog();
            }
            else
            {
                if (profileName != null)
                {
                    // A missing voice server or frequency shows the ZF.A(45145) message and
                    // returns at once, so the branches below run only with both fields filled.
                    if (txtAddPresetTitle.Text == string.Empty || txtAddPresetContent.Text == string.Empty)
                    {
                        btnSettings.Checked = false;
                        MessageDialogInstance.SetMessage(ZF.A(1744), ZF.A(45145), true, ZF.A(4981), 12f);
                        MessageDialogInstance.ShowDialog();
                        return;
                    }
                }
                if (txtAddPresetTitle.Text != "")
                {
                    if (txtAddPresetContent.Text != "")
                    {
                        var frequencyPattern = new Regex(ZF.A(43970));
                        // With btnSettings checked and txtAddPresetContent matching, SendPosition() resends the frequency before voiceWorker
                        // starts. UpdateIds() then runs on this thread.
                        if (btnSettings.Checked)
                        {
                            // Only a checked btnSettings together with a frequency that matches
                            // the pattern starts the broadcast; every other combination falls
                            // through to the teardown branches below.
                            if (frequencyPattern.IsMatch(txtAddPresetContent.Text))
                            {
                                btnSettings.Text = ZF.A(45260);
                                SendPosition();
                                if (!voiceWorker.IsBusy)
                                {
                                    // voiceWorker starts only when idle; its completion handler,
                                    // OnVoiceWorkerCompleted, builds the wave file and joins the
                                    // voice channel.
                                    voiceWorker.RunWorkerAsync();
                                }
                                // UpdateIds can block this handler for up to its 15000 ms request
                                // timeout while it waits for the IDS server.
                                UpdateIds();
                                return;
                            }
                        }
                        // Reached when btnSettings is unchecked, or when it is checked but the
                        // frequency fails the pattern; this branch handles the pattern failure.
                        if (!frequencyPattern.IsMatch(txtAddPresetContent.Text))
                        {
                            // ShowSettingsForm is taken off CheckedChanged before unchecking btnSettings and put back after, so
                            // that this handler is kept off while btnSettings changes.
                            btnSettings.CheckedChanged -= ShowSettingsForm;
                            btnSettings.Checked = false;
                            MessageDialogInstance.SetMessage(ZF.A(45281), ZF.A(45316), true, ZF.A(4981), 11f);
                            MessageDialogInstance.ShowDialog(this);
                            // StopVoiceBroadcast is queued rather than called, so it runs after
                            // the modal message above has closed and this handler has returned.
                            this.BeginInvoke(new Action(StopVoiceBroadcast));
                            btnSettings.Text = ZF.A(44238);
                            btnSettings.CheckedChanged += ShowSettingsForm;
                        }
                        else
                        {
                            // A valid frequency with btnSettings unchecked means the user turned
                            // voice off, so the channel is left and the button text reset.
                            this.BeginInvoke(new Action(LeaveVoiceChannel));
                            btnSettings.Text = ZF.A(44238);
                            btnSettings.Checked = false;
                        }
                        return;
                    }
                }
                this.BeginInvoke(new Action(StopVoiceBroadcast));
                btnSettings.Checked = false;
            }
        }

        /// <summary>
        /// Runs when voiceWorker finishes. The order matters. The first file is passed to File.Delete, rewritten
        /// by speechEngine.SpeakToFile, then read back and converted into the second file. Only after both using blocks
        /// have closed their streams does File.Delete run on the first file and on the ZF.A(45631) file.
        /// </summary>
        private void OnVoiceWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The text is set to the same ZF.A(45260) value ShowSettingsForm uses when it starts
            // voice, so the button shows the active state before synthesis begins.
            btnSettings.Text = ZF.A(45260);
            try
            {
                // File.Delete does not throw when the file is absent, so the first run, with no
                // earlier file under ApplicationData, goes on normally.
                File.Delete(string.Format(ZF.A(45484), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vATISCore.vShared.FacilityIcao));
                speechEngine.Speaker = vATIS.PlaybackState.C;
                speechEngine.Rate = 175u;
                // The spoken text gets the ZF.A(45531) prefix here, unlike the preview in
                // SaveVoice, which wraps it in other strings.
                speechEngine.SpeakToFile(string.Format(ZF.A(45484), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vATISCore.vShared.FacilityIcao), string.Concat(ZF.A(45531), spokenText));
                using (var reader = new WaveFileReader(string.Format(ZF.A(45484), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vATISCore.vShared.FacilityIcao)))
                {
                    // The target format is 7350 Hz, 16 bits per sample and one channel;
                    // WaveFormatConversionStream resamples the synthesized audio to it.
                    var format = new WaveFormat(7350, 16, 1);
                    using (var converted = new WaveFormatConversionStream(format, reader))
                    {
                        // CreateWaveFile reads the conversion stream to its end and writes the
                        // second file named by ZF.A(45586), which StartBroadcast plays below.
                        WaveFileWriter.CreateWaveFile(string.Format(ZF.A(45586), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vATISCore.vShared.FacilityIcao), converted);
                    }
                }
                File.Delete(string.Format(ZF.A(45631), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vATISCore.vShared.FacilityIcao));
                File.Delete(string.Format(ZF.A(45484), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vATISCore.vShared.FacilityIcao));
                // The channel address is built from txtAddPresetTitle and the facility, and the
                // second argument from the facility and the network id, so changing either field
                // changes the channel joined.
                var channel = voiceClient.ConnectChannelByUrl(string.Format(ZF.A(43748), txtAddPresetTitle.Text, vATISCore.vShared.FacilityIcao), string.Format(ZF.A(45682), vATISCore.vShared.FacilityIcao, ConnectDialogInstance.txtNetworkId.Text));
                // StopSound is queued on the form's thread before the join, so the broadcast that
                // follows is not started while a local sound still plays.
                this.BeginInvoke(new Action(StopSound));
                voiceClient.JoinChannel(channel);
                // The broadcast plays the converted ZF.A(45586) file, the only one of the three
                // files this method leaves on disk.
                voiceClient.StartBroadcast(string.Format(ZF.A(45586), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vATISCore.vShared.FacilityIcao));
                voiceClient.SetChannelRouting(channel, true, true, false);
                // voiceChannel is assigned last, so a failure in any step above leaves the earlier channel
                // in voiceChannel and only shows the message.
                voiceChannel = channel;
            }
            catch
            {
                // Any failure in deleting, synthesizing, converting or joining lands here and only
                // shows the ZF.A(45711) message; btnSettings is left as it is.
                MessageDialogInstance.SetMessage(ZF.A(1744), ZF.A(45711), true, ZF.A(4981), 12f);
                MessageDialogInstance.ShowDialog();
            }
        }

        private void TimerDisconnect(object sender, EventArgs e)
        {
            // Each tick of this timer only calls voiceClient.Poll().
            voiceClient.Poll();
        }

        private void TimerATIS(object sender, EventArgs e)
        {
            // Each tick resends the position, so a changed frequency in txtAddPresetContent
            // reaches the network without reconnecting.
            SendPosition();
        }

        /// <summary>
        /// systemTimer runs only while Session.IsConnected, btnConnect, btnSettings and a selection in comboAtis all hold. Otherwise systemTimer.Stop() is
        /// called and btnConnect is unchecked.
        /// </summary>
        private void UserServer(object sender, EventArgs e)
        {
            // All four conditions must hold; losing any one, for example a disconnect or an
            // unchecked btnSettings, stops the timer on the next call.
            if (Session.IsConnected && btnConnect.Checked && btnSettings.Checked && comboAtis.SelectedItem != null)
            {
                systemTimer.Start();
            }
            else
            {
                systemTimer.Stop();
                // Unchecking btnConnect keeps the button in line with the stopped timer.
                btnConnect.Checked = false;
            }
            // Removing the handler before adding it keeps exactly one subscription however often
            // this method runs; removing a handler that was never added does nothing.
            systemTimer.Elapsed -= new ElapsedEventHandler(OnAutoUpdateElapsed);
            systemTimer.Elapsed += new ElapsedEventHandler(OnAutoUpdateElapsed);
        }

        /// <summary>
        /// Moves the SelectedIndex one step forward and wraps to zero. With Items.Count at 3, a current
        /// value of 2 becomes 0, and -1 becomes 0. With no items, the int modulo divides by zero
        /// and throws DivideByZeroException.
        /// </summary>
        private void AdvanceLetter(ComboBox comboBox)
        {
            int next = (comboBox.SelectedIndex + 1) % comboBox.Items.Count;
            comboBox.SelectedIndex = next;
        }

        /// <summary>
        /// Handler for systemTimer ticks. System.Timers.Timer raises Elapsed on a pool thread unless a
        /// synchronizing object is set, which is why form work here goes through this.Invoke(...).
        /// </summary>
        private void OnAutoUpdateElapsed(object sender, ElapsedEventArgs e)
        {
            // metarWorker is started only when idle, so overlapping ticks do not start it twice.
            if (!metarWorker.IsBusy)
            {
                metarWorker.RunWorkerAsync();
            }
            // Thread.Sleep blocks this timer thread, not the UI, for one second between starting
            // metarWorker and comparing the METARs.
            Thread.Sleep(1000);
            if (currentMetar != vATISCore.vShared.oldMetar)
            {
                // Invoke is synchronous, so AdvanceAtisLetter has finished on the UI thread before
                // RunUpdate is considered.
                metarChanged = true;
                this.Invoke(new Action(AdvanceAtisLetter));
                if (!textWorker.IsBusy)
                {
                    this.Invoke(new Action(RunUpdate));
                }
                // UpdateIds runs on the timer thread here, and its own Invoke moves state.Upload
                // onto the UI thread.
                UpdateIds();
            }
        }

        /// <summary>
        /// Collects facilities whose ID equals vATISCore.vShared.FacilityIcao and whose IDS is filled. If several match,
        /// the last one's IDS is used. With no match, ids lacks vATISCore.vShared.FacilityIcao and no request is made, so
        /// state.Url is never requested while empty.
        /// </summary>
        internal void UpdateIds()
        {
            // state carries the owner form and the IDS address into IdsUpload, whose Upload method
            // runs after a successful request.
            var state = new IdsUpload();
            state.Owner = this;
            string path = string.Format(ZF.A(3683), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            D settings = new D();
            // When the ZF.A(3683) settings file is absent, the freshly made D is searched instead.
            if (File.Exists(path))
            {
                settings = D.Load(path);
            }
            var ids = new List<string>();
            state.Url = string.Empty;
            foreach (vFacility facility in settings.Facilities)
            {
                // Facilities with an empty IDS are skipped before the ID comparison, so they are
                // never added to ids.
                if (facility.IDS != "")
                {
                    if (facility.ID == vATISCore.vShared.FacilityIcao)
                    {
                        ids.Add(facility.ID);
                        state.Url = facility.IDS;
                    }
                }
            }
            if (ids.Contains(vATISCore.vShared.FacilityIcao))
            {
                // request.Timeout is 15000 ms, that is 15 seconds, for the response to
                // GetResponse, and the method comes from ZF.A(45845).
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(state.Url);
                request.Timeout = 15000;
                request.Method = ZF.A(45845);
                try
                {
                    // HttpWebRequest reports error statuses and timeouts as WebException. state.Upload
                    // therefore runs only after a successful response, and those failures are
                    // ignored. Any other exception type still propagates.
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        // Upload runs on the UI thread while the response is still open inside the
                        // using block; Invoke waits until Upload returns.
                        this.Invoke(new Action(state.Upload));
                    }
                }
                catch (WebException)
                {
                }
            }
        }

        private void OnLetterChosen(object sender, EventArgs e)
        {
            // Nothing happens offline or with no letter selected; changing the letter only starts
            // work while connected.
            if (Session.IsConnected)
            {
                if (comboAtis.SelectedItem != null)
                {
                    if (!textWorker.IsBusy)
                    {
                        // textWorker starts only when idle, so a letter change during a running
                        // update does not start a second one.
                        textWorker.RunWorkerAsync();
                    }
                    if (btnSettings.Checked)
                    {
                        // With voice on, the current broadcast is stopped and voiceWorker
                        // regenerates the audio, so the new letter is what gets broadcast.
                        this.BeginInvoke(new Action(StopVoiceBroadcast));
                        if (!voiceWorker.IsBusy)
                        {
                            voiceWorker.RunWorkerAsync();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the chosen profile. Runway items are read from the ZF.A(45879) file before the
        /// profile settings, because the runway checks at the end can only mark items already in lstAtisPresets
        /// and lstAtisLayout.
        /// </summary>
        private void OnProfileChosen(object sender, EventArgs e)
        {
            if (comboKeyWords.SelectedItem != null)
            {
                // Choosing a profile always stops voice and unchecks btnSettings, so a broadcast
                // never keeps running with another profile's settings.
                this.BeginInvoke(new Action(StopVoiceBroadcast));
                btnSettings.Checked = false;
                btnSettings.Text = ZF.A(44238);
                ComboItem selected = (ComboItem)comboKeyWords.SelectedItem;
                // profileName is set before any loading because the profile match further down
                // compares each profile's Name against it.
                profileName = selected.Value;
                comboKeyWords.Text = selected.Value;
                comboAtis.Text = "";
                comboAtis.SelectedIndex = -1;
                ClearControls(this);
                // txtAddPresetContent is reset to ZF.A(42947) first, so a profile without a
                // Frequency leaves this default rather than the previous profile's value.
                txtAddPresetContent.Text = ZF.A(42947);
                btnPresetTest.Enabled = true;
                lblConnectionInfo.Text = string.Format(ZF.A(45854), profileName);
                lblConnectionInfo.Visible = true;
                comboKeyWords.Text = profileName;
                try
                {
                    XmlDocument document = new XmlDocument();
                    // A null XmlResolver stops XmlDocument from resolving external DTDs or
                    // entities while loading the file.
                    document.XmlResolver = null;
                    document.Load(string.Format(ZF.A(45879), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)));
                    // Departure and arrival nodes are each added to both lstAtisPresets and lstAtisLayout. Both lists end
                    // with the union of the two, and the Items.Contains checks prevent repeats.
                    XmlNodeList departureNodes = document.DocumentElement.SelectNodes(string.Format(ZF.A(45938), vATISCore.vShared.FacilityIcao));
                    foreach (XmlNode node in departureNodes)
                    {
                        if (!lstAtisPresets.Items.Contains(node.InnerText))
                        {
                            lstAtisPresets.Items.Add(node.InnerText);
                            // Setting Sorted keeps each list in alphabetical order as items are
                            // added, so the index loops further down walk the sorted items.
                            lstAtisPresets.Sorted = true;
                        }
                        if (!lstAtisLayout.Items.Contains(node.InnerText))
                        {
                            lstAtisLayout.Items.Add(node.InnerText);
                            lstAtisLayout.Sorted = true;
                        }
                    }
                    XmlNodeList arrivalNodes = document.DocumentElement.SelectNodes(string.Format(ZF.A(46015), vATISCore.vShared.FacilityIcao));
                    foreach (XmlNode node in arrivalNodes)
                    {
                        if (!lstAtisPresets.Items.Contains(node.InnerText))
                        {
                            lstAtisPresets.Items.Add(node.InnerText);
                            lstAtisPresets.Sorted = true;
                        }
                        if (!lstAtisLayout.Items.Contains(node.InnerText))
                        {
                            lstAtisLayout.Items.Add(node.InnerText);
                            lstAtisLayout.Sorted = true;
                        }
                    }
                }
                catch
                {
                    // A load failure only shows this message. The profile settings below are still
                    // applied, with lstAtisPresets and lstAtisLayout possibly empty or partial.
                    MessageDialogInstance.SetMessage(ZF.A(46092), ZF.A(46135), true, ZF.A(4981), 12f);
                    MessageDialogInstance.ShowDialog();
                }
                // D.Load(dataFilePath) runs outside the try block, so a failure here is not caught
                // by this method.
                var settings = D.Load(dataFilePath);
                foreach (vFacility facility in settings.Facilities)
                {
                    if (facility.ID == vATISCore.vShared.FacilityIcao)
                    {
                        foreach (vProfile profile in facility.Profiles)
                        {
                            // The name comparison is exact; if several facilities or profiles
                            // match, each match writes the controls again and the last one wins.
                            if (profile.Name == profileName)
                            {
                                // Each include flag counts as on only when it equals ZF.A(10986);
                                // any other value, including null, unchecks the control.
                                if (profile.IncludeNoiseAbatement == ZF.A(10986))
                                {
                                    lblNotamLine7.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine7.Checked = false;
                                }
                                if (profile.IncludeGuidance == ZF.A(10986))
                                {
                                    lblHours.Checked = true;
                                }
                                else
                                {
                                    lblHours.Checked = false;
                                }
                                if (profile.IncludeCloudAbove == ZF.A(10986))
                                {
                                    lblLastVersion.Checked = true;
                                }
                                else
                                {
                                    lblLastVersion.Checked = false;
                                }
                                if (profile.IncludeConditionsWord == ZF.A(10986))
                                {
                                    lblMinutes.Checked = true;
                                }
                                else
                                {
                                    lblMinutes.Checked = false;
                                }
                                if (profile.IncludeMilitaryExercise == ZF.A(10986))
                                {
                                    lblRefresh.Checked = true;
                                }
                                else
                                {
                                    lblRefresh.Checked = false;
                                }
                                if (profile.IncludeMilitaryNotam == ZF.A(10986))
                                {
                                    lblStatus.Checked = true;
                                }
                                else
                                {
                                    lblStatus.Checked = false;
                                }
                                // Text fields are written only when the profile value is not null.
                                // A null leaves whatever the previous profile put there; only txtAddPresetContent
                                // was reset above.
                                if (profile.VoiceServer != null)
                                {
                                    txtAddPresetTitle.Text = profile.VoiceServer;
                                }
                                if (profile.Frequency != null)
                                {
                                    txtAddPresetContent.Text = profile.Frequency;
                                }
                                if (profile.DepArrNotice != null)
                                {
                                    txtRemarks.Text = profile.DepArrNotice;
                                }
                                if (profile.IncludeRvrNotam == ZF.A(10986))
                                {
                                    lblYourVersion.Checked = true;
                                }
                                else
                                {
                                    lblYourVersion.Checked = false;
                                }
                                if (profile.IncludeBirdsaamNotam == ZF.A(10986))
                                {
                                    lblNotamLine5.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine5.Checked = false;
                                }
                                if (profile.IncludeAccidentsNotam == ZF.A(10986))
                                {
                                    lblNotamLine3.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine3.Checked = false;
                                }
                                if (profile.IncludeOtherNotam == ZF.A(10986))
                                {
                                    lblNotamLine6.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine6.Checked = false;
                                }
                                if (profile.IncludeBowMessage == ZF.A(10986))
                                {
                                    lblNotamLine2.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine2.Checked = false;
                                }
                                if (profile.IncludeWndwsNotam == ZF.A(10986))
                                {
                                    lblNotamLine4.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine4.Checked = false;
                                }
                                if (profile.IncludeArrFogNotam == ZF.A(10986))
                                {
                                    lblNotamLine1.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine1.Checked = false;
                                }
                                if (profile.NOTAM != null)
                                {
                                    txtNotamManual.Text = profile.NOTAM;
                                }
                                if (profile.IncludeSid == ZF.A(10986))
                                {
                                    lblPresetLine6.Checked = true;
                                }
                                else
                                {
                                    lblPresetLine6.Checked = false;
                                }
                                if (profile.IncludeStar == ZF.A(10986))
                                {
                                    lblPresetLine5.Checked = true;
                                }
                                else
                                {
                                    lblPresetLine5.Checked = false;
                                }
                                if (profile.IncludeApproach == ZF.A(10986))
                                {
                                    lblPresetAltLine6.Checked = true;
                                }
                                else
                                {
                                    lblPresetAltLine6.Checked = false;
                                }
                                if (profile.CtcPosition != null)
                                {
                                    txtSetting1.Text = profile.CtcPosition;
                                }
                                if (profile.CtcFreq != null)
                                {
                                    txtSetting2.Text = profile.CtcFreq;
                                }
                                if (profile.IncludeCtc == ZF.A(10986))
                                {
                                    lblPresetLine4.Checked = true;
                                }
                                else
                                {
                                    lblPresetLine4.Checked = false;
                                }
                                if (profile.IncludeDepFreq == ZF.A(10986))
                                {
                                    lblPresetAltLine5.Checked = true;
                                }
                                else
                                {
                                    lblPresetAltLine5.Checked = false;
                                }
                                if (profile.IncludeContactApp == ZF.A(10986))
                                {
                                    lblPresetLine3.Checked = true;
                                }
                                else
                                {
                                    lblPresetLine3.Checked = false;
                                }
                                if (profile.IncludeAppFreq == ZF.A(10986))
                                {
                                    Label11.Checked = true;
                                }
                                else
                                {
                                    Label11.Checked = false;
                                }
                                if (profile.NormalUpdateTime != null)
                                {
                                    txtFor.Text = profile.NormalUpdateTime;
                                }
                                if (profile.IncATandExpApch == ZF.A(10986))
                                {
                                    lblPositionWind.Checked = true;
                                }
                                else
                                {
                                    lblPositionWind.Checked = false;
                                }
                                if (profile.IncludeContactTwr == ZF.A(10986))
                                {
                                    Label7.Checked = true;
                                }
                                else
                                {
                                    Label7.Checked = false;
                                }
                                if (profile.IncludeDepartArr == ZF.A(10986))
                                {
                                    Label6.Checked = true;
                                }
                                else
                                {
                                    Label6.Checked = false;
                                }
                                if (profile.MagneticDegrees != null)
                                {
                                    txtPositionWind.Text = profile.MagneticDegrees;
                                }
                                if (profile.IncludeMetar == ZF.A(10986))
                                {
                                    lblPresetNote.Checked = true;
                                }
                                else
                                {
                                    lblPresetNote.Checked = false;
                                }
                                if (profile.HazardousWeatherArea != null)
                                {
                                    txtSetting3.Text = profile.HazardousWeatherArea;
                                }
                                if (profile.EUParse == ZF.A(10986))
                                {
                                    Label8.Checked = true;
                                }
                                else
                                {
                                    Label8.Checked = false;
                                }
                                // EuParse is stored as one of two fixed strings, ZF.A(10986) or
                                // ZF.A(10975), whatever the profile held.
                                vATISCore.vShared.EuParse = profile.EUParse == ZF.A(10986) ? ZF.A(10986) : ZF.A(10975);
                                if (profile.DepartingRwys != null)
                                {
                                    string departing = profile.DepartingRwys;
                                    var departingRunways = departing.Split(new[] { ',' });
                                    // Enumerable.Contains uses default string equality. A piece
                                    // must match the item text exactly, including case and any
                                    // spaces Split leaves around commas.
                                    for (int index = 0; index < lstAtisPresets.Items.Count; index++)
                                    {
                                        if (System.Linq.Enumerable.Contains(departingRunways, lstAtisPresets.Items[index].ToString()))
                                        {
                                            // SetSelected adds to the selection when the ListBox
                                            // allows several items; in single-selection mode each
                                            // call replaces the previous choice, so the last match
                                            // stays selected.
                                            lstAtisPresets.SetSelected(index, true);
                                        }
                                    }
                                }
                                if (profile.ArrivingRwys != null)
                                {
                                    string arriving = profile.ArrivingRwys;
                                    var arrivingRunways = arriving.Split(new[] { ',' });
                                    for (int index = 0; index < lstAtisLayout.Items.Count; index++)
                                    {
                                        if (System.Linq.Enumerable.Contains(arrivingRunways, lstAtisLayout.Items[index].ToString()))
                                        {
                                            lstAtisLayout.SetSelected(index, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // btnShowErrorLog becomes visible after any profile choice with a facility set,
                // whether or not a profile matched.
                if (vATISCore.vShared.FacilityIcao != null)
                {
                    btnShowErrorLog.Visible = true;
                }
            }
        }

        /// <summary>
        /// Removes the selected profile after Yes; Button2 makes No the default. dataFilePath is saved first,
        /// then comboKeyWords is refilled from a fresh load, so its items match what was written.
        /// </summary>
        private void PresetRemove(object sender, EventArgs e)
        {
            if (comboKeyWords.SelectedItem != null)
            {
                // The prompt names the selected profile, and the file is changed only on Yes.
                if (MessageBox.Show(this, string.Format(ZF.A(46293), comboKeyWords.SelectedItem.ToString()), ZF.A(2478), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The discarded cast still runs, so a selected item that is not a ComboItem
                    // throws InvalidCastException before the file is touched.
                    _ = (ComboItem)comboKeyWords.SelectedItem;
                    XmlDocument document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(dataFilePath);
                    // The XPath is built from the facility and the profile name shown in
                    // comboKeyWords, so it finds the profile by its displayed name.
                    var pathParts = new string[] { ZF.A(2507), vATISCore.vShared.FacilityIcao, ZF.A(46495), comboKeyWords.SelectedItem.ToString(), ZF.A(2596) };
                    XmlElement element = (XmlElement)document.SelectSingleNode(string.Concat(pathParts));
                    element.ParentNode.RemoveChild(element);
                    // The file is saved before the UI is reset, so the reload below reads the
                    // document with the profile already removed.
                    document.Save(dataFilePath);
                    comboAtis.Text = "";
                    comboAtis.SelectedIndex = -1;
                    ClearControls(this);
                    txtAddPresetContent.Text = ZF.A(42947);
                    lblConnectionInfo.Visible = false;
                    // profileName is cleared so ShowSettingsForm refuses voice until another
                    // profile is chosen.
                    profileName = null;
                    comboKeyWords.Items.Remove(comboKeyWords.SelectedItem);
                    // Clear empties the list after the single Remove, and the loop below rebuilds
                    // every item from the saved file.
                    comboKeyWords.Items.Clear();
                    XmlDocument reloaded = new XmlDocument();
                    reloaded.XmlResolver = null;
                    reloaded.Load(dataFilePath);
                    XmlNodeList profileNodes = reloaded.SelectNodes(string.Concat(ZF.A(2507), vATISCore.vShared.FacilityIcao, ZF.A(11861)));
                    foreach (XmlNode node in profileNodes)
                    {
                        // Each profile node's ZF.A(11902) child text is used as both the text and
                        // the value of its ComboItem.
                        comboKeyWords.Items.Add(new ComboItem(node[ZF.A(11902)].InnerText, node[ZF.A(11902)].InnerText));
                    }
                }
            }
        }

        /// <summary>
        /// Adds an empty profile named from the dialog. A name already present for this facility in
        /// dataFilePath stops with a warning, keeping names unique per facility.
        /// </summary>
        private void PresetInsert(object sender, EventArgs e)
        {
            D settings = new D();
            // When dataFilePath is absent, the new profile is added to a freshly made D, which the
            // Save at the end writes out.
            if (File.Exists(dataFilePath))
            {
                settings = D.Load(dataFilePath);
            }
            FrmDialogSave dialog = new FrmDialogSave(ZF.A(46564), ZF.A(46651), true, "", ZF.A(46702), 0);
            DialogResult result = dialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // An empty name is ignored silently; nothing is checked or saved.
                if (dialog.txtResult.Text != "")
                {
                    dialog.txtResult.Text.Trim();
                    XmlDocument document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(dataFilePath);
                    var pathParts = new string[] { ZF.A(2507), vATISCore.vShared.FacilityIcao, ZF.A(46495), dialog.txtResult.Text, ZF.A(2596) };
                    // The duplicate check reads the file through XmlDocument, while the insert
                    // below goes through the D loaded at the top; both come from the same
                    // dataFilePath.
                    XmlElement existing = (XmlElement)document.SelectSingleNode(string.Concat(pathParts));
                    if (existing != null)
                    {
                        MessageBox.Show(this, ZF.A(46787), ZF.A(1744), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The profile goes to every facility whose ID equals vATISCore.vShared.FacilityIcao. dataFilePath is saved by
                    // bru even when none matched.
                    foreach (vFacility facility in settings.Facilities)
                    {
                        if (facility.ID == vATISCore.vShared.FacilityIcao)
                        {
                            var profile = new vProfile();
                            profile.Name = dialog.txtResult.Text;
                            // profileName becomes the new profile, and a ComboItem is added to
                            // comboKeyWords for each facility that matches.
                            profileName = dialog.txtResult.Text;
                            comboKeyWords.Items.Add(new ComboItem(profileName, profileName));
                            facility.Profiles.Add(profile);
                        }
                    }
                    // Save writes the whole D back to dataFilePath, including the facilities this
                    // method did not change.
                    settings.Save(dataFilePath);
                }
            }
        }
    }
}
