using System;
using System.ComponentModel;
using System.Net;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using vATIS.UI;
using vATISCore;

namespace A
{
    public sealed partial class QF : Form
    {
        /// <summary>
        /// Runs once connected. It passes BE, UD, the IsValidATC query, the PublicIP query and then
        /// the XD from D() to oz.A, in that order.
        /// </summary>
        private void A(object sender, CD<FF> e)
        {
            var rating = (Metacraft.Vatsim.Network.NetworkRating)QWB.A(IcInstance.fa);
            Session.A(new BE(FG.A(ZF.A(10958), KL.A()), 22431, ZF.A(221), KO.A(ClientVersion), RWB.A(ClientVersion), EM.A(IcInstance.fb), null, ""));
            Session.A(new UD(FG.A(ZF.A(10958), KL.A()), EM.A(IcInstance.fc), EM.A(IcInstance.fb), EM.A(IcInstance.fd), rating, DD.D));
            var client = Session;
            var callsign = FG.A(ZF.A(10958), KL.A());
            var recipient = ZF.A(10565);
            var queryType = Metacraft.Vatsim.Network.ClientQueryType.IsValidATC;
            // The IsValidATC payload holds one item, the same callsign string; the PublicIP query
            // below sends null.
            var payload = BQ.A();
            EX.A(payload, FG.A(ZF.A(10958), KL.A()));
            client.A(new CE(callsign, recipient, queryType, payload));
            Session.A(new CE(FG.A(ZF.A(10958), KL.A()), ZF.A(10565), Metacraft.Vatsim.Network.ClientQueryType.PublicIP, null));
            // D is shared with M and O, which call it again to resend the frequency.
            D();
            if (EUB.A(btnDeleteVatis))
            {
                HWB.A(btnDeleteVatis, new MethodInvoker(S));
            }
            if (EUB.A(btnDisconnect))
            {
                HWB.A(btnDisconnect, new MethodInvoker(T));
            }
            // Clears the flag set in E, so a later QD event again runs the teardown in the QD
            // handler.
            flag3 = false;
        }

        private void A(object sender, PD e)
        {
        }

        /// <summary>
        /// Sends an XD carrying the frequency from qr. The number is derived only when qr matches
        /// the ZF.A(43970) pattern; otherwise 99998 is sent. og is written only on the matching
        /// path.
        /// </summary>
        internal void D()
        {
            var rating = (Metacraft.Vatsim.Network.NetworkRating)QWB.A(IcInstance.fa);
            var frequencyPattern = PWB.A(ZF.A(43970));
            if (SWB.A(frequencyPattern, EM.A(txtAddPresetContent)))
            {
                if (FM.A(EM.A(txtAddPresetContent), string.Empty))
                {
                    text4 = B(KUB.A(EM.A(txtAddPresetContent), LUB.A()));
                }
                else
                {
                    // An empty qr that still matches the pattern sends 99998 through og.
                    int unset = 99998;
                    text4 = JX.A(ref unset);
                }
                Session.A(new XD(FG.A(ZF.A(10958), KL.A()), IW.A(text4), Metacraft.Vatsim.Network.NetworkFacility.TWR, 0, rating, value1, value2));
            }
            else
            {
                Session.A(new XD(FG.A(ZF.A(10958), KL.A()), 99998, Metacraft.Vatsim.Network.NetworkFacility.TWR, 0, rating, value1, value2));
            }
        }

        /// <summary>
        /// Builds the text for a frequency. Values above 199.999 or below 100 return the
        /// ZF.A(44019) text at once. When a fractional part is present, its digits are also read as
        /// a number.
        /// </summary>
        internal static string A(double frequency)
        {
            var result = "";
            if (frequency > 199.999 | frequency < 100)
            {
                return ZF.A(44019);
            }
            var text = TWB.A(ref frequency);
            var parts = KP.A(text, new[] { '.' });
            var formatted = UWB.A(ref frequency, LUB.A());
            var formattedParts = KP.A(formatted, new[] { '.' });
            if (parts.Length > 1)
            {
                if (LP.A(parts[1]) >= 1)
                {
                    // A fraction above 100 is scaled by 0.1 and cut at the point: 118.125 gives
                    // 125, then 12.5, then 12. A fraction of exactly 100 or less keeps the
                    // formatted digits.
                    if (WFB.A(parts[1]) > 100)
                    {
                        double scaled = WFB.A(parts[1]) * 0.1;
                        string scaledText = TWB.A(ref scaled);
                        var scaledParts = KP.A(scaledText, new[] { '.' });
                        formattedParts[1] = scaledParts[0];
                    }
                    result = EL.A(ZF.A(44076), formattedParts[0], formattedParts[1]);
                }
            }
            else
            {
                result = FG.A(ZF.A(44103), formattedParts[0]);
            }
            // Each replacement works on the previous one's output. Reordering them can change the
            // result wherever one replacement's output contains another's search text.
            result = OL.A(result, ZF.A(10632), ZF.A(44126));
            result = OL.A(result, ZF.A(10640), ZF.A(44137));
            result = OL.A(result, ZF.A(24939), ZF.A(44146));
            result = OL.A(result, ZF.A(24951), ZF.A(44155));
            result = OL.A(result, ZF.A(24967), ZF.A(44168));
            result = OL.A(result, ZF.A(24981), ZF.A(44179));
            result = OL.A(result, ZF.A(24995), ZF.A(44190));
            result = OL.A(result, ZF.A(25007), ZF.A(44199));
            result = OL.A(result, ZF.A(25023), ZF.A(44212));
            result = OL.A(result, ZF.A(25039), ZF.A(44225));
            result = OL.A(result, ZF.A(33092), ZF.A(4963));
            return result;
        }

        /// <summary>
        /// Encodes a frequency as its offset above 100 in thousandths: 118.300 gives (118.3 − 100)
        /// × 1000 = 18300. Out-of-range input gives the text of 99998, the same value D sends when
        /// qr fails the pattern.
        /// </summary>
        internal static string B(double frequency)
        {
            if (frequency > 199.999 | frequency < 100)
            {
                var unset = 99998;
                return JX.A(ref unset);
            }
            var value = (frequency - 100d) * 1000d;
            return TWB.A(ref value);
        }

        private void C(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(HO.B(this), 161, 2, 0);
        }

        /// <summary>
        /// Both branches reset ss, qh, qi, ta, qt, qq, qn and th the same way. Only the connected
        /// branch also unchecks qe, resets its text and calls oz.C().
        /// </summary>
        private void Disconnect(object sender, EventArgs e)
        {
            XWB.A(soundPlayer);
            WWB.A(btnSaveVoice, false);
            if (Session.IsConnected)
            {
                // Set before oz.C(), because the QD handler only does its own teardown while ox is
                // false.
                flag3 = true;
                DUB.B(this, new Action(U));
                if (SUB.A(btnSettings))
                {
                    DUB.B(this, new Action(V));
                }
                Session.C();
                JL.A(btnDisconnect, false);
                JL.A(btnDeleteVatis, true);
                WWB.A(btnSettings, false);
                EG.A(btnSettings, ZF.A(44238));
                WWB.A(btnConnect, false);
                ClearControls(this);
                VWB.A(FL.A(lstAtisPresets));
                VWB.A(FL.A(lstAtisLayout));
                EG.A(txtAtisText, "");
                HW.A(comboAtis, -1);
                JL.A(lblConnectionInfo, false);
            }
            else
            {
                JL.A(btnDisconnect, false);
                JL.A(btnDeleteVatis, true);
                WWB.A(btnConnect, false);
                ClearControls(this);
                VWB.A(FL.A(lstAtisPresets));
                VWB.A(FL.A(lstAtisLayout));
                EG.A(txtAtisText, "");
                HW.A(comboAtis, -1);
                JL.A(lblConnectionInfo, false);
                DUB.B(this, new Action(W));
                if (SUB.A(btnSettings))
                {
                    DUB.B(this, new Action(X));
                }
            }
        }

        /// <summary>
        /// ox is true only while E is tearing the link down itself. Skipping here keeps Y, oz.C()
        /// and Z from running a second time.
        /// </summary>
        private void A(object sender, QD e)
        {
            if (!flag3)
            {
                var player = YUB.A(NWB.A());
                XUB.A(player);
                DUB.B(this, new Action(Y));
                Session.C();
                DUB.B(this, new Action(Z));
            }
        }

        private void CloseWindow(object sender, EventArgs e)
        {
            JG.A(this);
        }

        private void MinimizeWindow(object sender, EventArgs e)
        {
            RSB.A(this, FormWindowState.Minimized);
        }

        /// <summary>
        /// Checks nx.fc, then nx.fb (filled and accepted by OO.A with ZF.A(44428)), then nx.fd.
        /// Only the first failing field is reported, and B() runs only when all three pass.
        /// </summary>
        private void DeleteVatis(object sender, EventArgs e)
        {
            var result = YSB.A(IcInstance);
            if (result == DialogResult.OK)
            {
                if (GO.A(EM.A(IcInstance.fc), string.Empty))
                {
                    TfInstance.A(ZF.A(44263), ZF.A(44288), true, ZF.A(4981), 10f);
                    YSB.A(TfInstance);
                }
                else
                {
                    if (GO.A(EM.A(IcInstance.fb), string.Empty) || !OO.A(EM.A(IcInstance.fb), ZF.A(44428)))
                    {
                        TfInstance.A(ZF.A(44453), ZF.A(44476), true, ZF.A(4981), 10f);
                        YSB.A(TfInstance);
                    }
                    else
                    {
                        if (GO.A(EM.A(IcInstance.fd), string.Empty))
                        {
                            TfInstance.A(ZF.A(44614), ZF.A(44647), true, ZF.A(4981), 10f);
                            YSB.A(TfInstance);
                        }
                        else
                        {
                            Connect();
                        }
                    }
                }
            }
        }

        private void TimerListener(object sender, EventArgs e)
        {
            FlatButton label = lblClock;
            DateTime now = YWB.A();
            EG.A(label, EJ.A(ref now, ZF.A(44795)));
        }

        private void PauseVoice(object sender, EventArgs e)
        {
            var form = new A();
            YSB.A(form);
        }

        /// <summary>
        /// A new U is made on each call, so no state carries over between texts.
        /// </summary>
        private string B(string text)
        {
            var converter = new WindParser();
            converter.Parse(text);
            converter.Build(converter);
            return converter.Result;
        }

        /// <summary>
        /// Requires oz.A, a KL.A() value, a selection in ta and text in qn. Otherwise qf is
        /// unchecked and XWB.A(nz) runs, so qf cannot stay checked without them.
        /// </summary>
        private void SaveVoice(object sender, EventArgs e)
        {
            if (!Session.IsConnected || GO.A(KL.A(), string.Empty) || RTB.A(comboAtis) == null || GO.A(EM.A(txtAtisText), string.Empty))
            {
                WWB.A(btnSaveVoice, false);
                XWB.A(soundPlayer);
                return;
            }
            if (SUB.A(btnSaveVoice))
            {
                try
                {
                    cbInstance.Speaker = IB.C;
                    cbInstance.Rate = 175u;
                    cbInstance.B(EL.A(ZF.A(44812), JI.A(Environment.SpecialFolder.ApplicationData), ZF.A(44839)), NM.A(ZF.A(44862), text11, ZF.A(44899)));
                    ZWB.A(soundPlayer);
                }
                catch (Exception)
                {
                    TfInstance.A(ZF.A(1744), ZF.A(44918), true, ZF.A(4981), 12f);
                    YSB.A(TfInstance);
                }
            }
            else
            {
                XWB.A(soundPlayer);
                if (IL.A(FG.A(ZF.A(42659), JI.A(Environment.SpecialFolder.ApplicationData))))
                {
                    AVB.A(FG.A(ZF.A(42659), JI.A(Environment.SpecialFolder.ApplicationData)));
                }
            }
        }

        /// <summary>
        /// qe can only stay checked with oz.A, a KL.A() value, a selection in ta, a profile in ow,
        /// and text in both qc and qr. Each failing case unchecks it.
        /// </summary>
        private void ShowSettingsForm(object sender, EventArgs e)
        {
            if (GO.A(KL.A(), string.Empty) || !Session.IsConnected || RTB.A(comboAtis) == null)
            {
                WWB.A(btnSettings, false);
            }
            else if (text12 == null)
            {
                WWB.A(btnSettings, false);
                TfInstance.A(ZF.A(1744), ZF.A(45068), true, ZF.A(4981), 12f);
                YSB.A(TfInstance);
            }
            else
            {
                if (text12 != null)
                {
                    if (GO.A(EM.A(txtAddPresetTitle), string.Empty) || GO.A(EM.A(txtAddPresetContent), string.Empty))
                    {
                        WWB.A(btnSettings, false);
                        TfInstance.A(ZF.A(1744), ZF.A(45145), true, ZF.A(4981), 12f);
                        YSB.A(TfInstance);
                        return;
                    }
                }
                if (FM.A(EM.A(txtAddPresetTitle), ""))
                {
                    if (FM.A(EM.A(txtAddPresetContent), ""))
                    {
                        var frequencyPattern = PWB.A(ZF.A(43970));
                        // With qe checked and qr matching, D() resends the frequency before pe
                        // starts. E() then runs on this thread.
                        if (SUB.A(btnSettings))
                        {
                            if (SWB.A(frequencyPattern, EM.A(txtAddPresetContent)))
                            {
                                EG.A(btnSettings, ZF.A(45260));
                                D();
                                if (!RUB.A(backgroundWorker4))
                                {
                                    OW.A(backgroundWorker4);
                                }
                                E();
                                return;
                            }
                        }
                        if (!SWB.A(frequencyPattern, EM.A(txtAddPresetContent)))
                        {
                            // M is passed to BXB.A before unchecking qe and to AXB.A after, so
                            // that this handler is kept off while qe changes.
                            BXB.A(btnSettings, ShowSettingsForm);
                            WWB.A(btnSettings, false);
                            TfInstance.A(ZF.A(45281), ZF.A(45316), true, ZF.A(4981), 11f);
                            GM.A(TfInstance, this);
                            DUB.B(this, new Action(AB));
                            EG.A(btnSettings, ZF.A(44238));
                            AXB.A(btnSettings, ShowSettingsForm);
                        }
                        else
                        {
                            DUB.B(this, new Action(BB));
                            EG.A(btnSettings, ZF.A(44238));
                            WWB.A(btnSettings, false);
                        }
                        return;
                    }
                }
                DUB.B(this, new Action(CB));
                WWB.A(btnSettings, false);
            }
        }

        /// <summary>
        /// Runs when pe finishes. The order matters. The first file is passed to AVB.A, rewritten
        /// by pg.B, then read back and converted into the second file. Only after both using blocks
        /// have closed their streams does AVB.A run on the first file and on the ZF.A(45631) file.
        /// </summary>
        private void E(object sender, RunWorkerCompletedEventArgs e)
        {
            EG.A(btnSettings, ZF.A(45260));
            try
            {
                AVB.A(EL.A(ZF.A(45484), JI.A(Environment.SpecialFolder.ApplicationData), KL.A()));
                cbInstance.Speaker = IB.C;
                cbInstance.Rate = 175u;
                cbInstance.B(EL.A(ZF.A(45484), JI.A(Environment.SpecialFolder.ApplicationData), KL.A()), LI.A(ZF.A(45531), text11));
                using (var reader = FXB.A(EL.A(ZF.A(45484), JI.A(Environment.SpecialFolder.ApplicationData), KL.A())))
                {
                    var format = EXB.A(7350, 16, 1);
                    using (var converted = DXB.A(format, reader))
                    {
                        CXB.A(EL.A(ZF.A(45586), JI.A(Environment.SpecialFolder.ApplicationData), KL.A()), converted);
                    }
                }
                AVB.A(EL.A(ZF.A(45631), JI.A(Environment.SpecialFolder.ApplicationData), KL.A()));
                AVB.A(EL.A(ZF.A(45484), JI.A(Environment.SpecialFolder.ApplicationData), KL.A()));
                var channel = vcInstance.ConnectChannelByUrl(EL.A(ZF.A(43748), EM.A(txtAddPresetTitle), KL.A()), EL.A(ZF.A(45682), KL.A(), EM.A(IcInstance.fb)));
                DUB.B(this, new Action(DB));
                vcInstance.JoinChannel(channel);
                vcInstance.StartBroadcast(EL.A(ZF.A(45586), JI.A(Environment.SpecialFolder.ApplicationData), KL.A()));
                vcInstance.SetChannelRouting(channel, true, true, false);
                // ov is assigned last, so a failure in any step above leaves the earlier channel
                // in ov and only shows the message.
                number1 = channel;
            }
            catch
            {
                TfInstance.A(ZF.A(1744), ZF.A(45711), true, ZF.A(4981), 12f);
                YSB.A(TfInstance);
            }
        }

        private void TimerDisconnect(object sender, EventArgs e)
        {
            vcInstance.Poll();
        }

        private void TimerATIS(object sender, EventArgs e)
        {
            D();
        }

        /// <summary>
        /// ph runs only while oz.A, qi, qe and a selection in ta all hold. Otherwise HXB.A(ph) is
        /// called and qi is unchecked.
        /// </summary>
        private void UserServer(object sender, EventArgs e)
        {
            if (Session.IsConnected && SUB.A(btnConnect) && SUB.A(btnSettings) && RTB.A(comboAtis) != null)
            {
                IXB.A(systemTimer);
            }
            else
            {
                HXB.A(systemTimer);
                WWB.A(btnConnect, false);
            }
            systemTimer.Elapsed -= new ElapsedEventHandler(A);
            GXB.A(systemTimer, new ElapsedEventHandler(A));
        }

        /// <summary>
        /// Moves the value from KX.A one step forward and wraps to zero. With BX.A at 3, a current
        /// value of 2 becomes 0, and -1 becomes 0. With no items, the int modulo divides by zero
        /// and throws DivideByZeroException.
        /// </summary>
        private void A(ComboBox comboBox)
        {
            int next = (KX.A(comboBox) + 1) % BX.A(CX.A(comboBox));
            HW.A(comboBox, next);
        }

        /// <summary>
        /// Handler for ph ticks. System.Timers.Timer raises Elapsed on a pool thread unless a
        /// synchronizing object is set, which is why form work here goes through HWB.B(this, ...).
        /// </summary>
        private void A(object sender, ElapsedEventArgs e)
        {
            if (!RUB.A(backgroundWorker3))
            {
                OW.A(backgroundWorker3);
            }
            NTB.A(1000);
            if (FM.A(text8, JXB.A()))
            {
                flag2 = true;
                HWB.B(this, new Action(EB));
                if (!RUB.A(backgroundWorker2))
                {
                    HWB.B(this, new Action(FB));
                }
                E();
            }
        }

        /// <summary>
        /// Collects facilities whose ID equals KL.A() and whose IDS is filled. If several match,
        /// the last one's IDS is used. With no match, ids lacks KL.A() and no request is made, so
        /// state.vc is never requested while empty.
        /// </summary>
        internal void E()
        {
            var state = new PF();
            state.vd = this;
            string path = FG.A(ZF.A(3683), JI.A(Environment.SpecialFolder.ApplicationData));
            D settings = new D();
            if (IL.A(path))
            {
                settings = global::A.D.A(path);
            }
            var ids = BQ.A();
            state.vc = string.Empty;
            foreach (vFacility facility in settings.Facilities)
            {
                if (FM.A(facility.IDS, ""))
                {
                    if (GO.A(facility.ID, KL.A()))
                    {
                        EX.A(ids, facility.ID);
                        state.vc = facility.IDS;
                    }
                }
            }
            if (TSB.A(ids, KL.A()))
            {
                HttpWebRequest request = (HttpWebRequest)XY.A(state.vc);
                KXB.A(request, 15000);
                UY.A(request, ZF.A(45845));
                try
                {
                    // HttpWebRequest reports error statuses and timeouts as WebException. state.A
                    // therefore runs only after a successful response, and those failures are
                    // ignored. Any other exception type still propagates.
                    using (HttpWebResponse response = (HttpWebResponse)SY.A(request))
                    {
                        HWB.B(this, new Action(state.A));
                    }
                }
                catch (WebException)
                {
                }
            }
        }

        private void Q(object sender, EventArgs e)
        {
            if (Session.IsConnected)
            {
                if (RTB.A(comboAtis) != null)
                {
                    if (!RUB.A(backgroundWorker2))
                    {
                        OW.A(backgroundWorker2);
                    }
                    if (SUB.A(btnSettings))
                    {
                        DUB.B(this, new Action(GB));
                        if (!RUB.A(backgroundWorker4))
                        {
                            OW.A(backgroundWorker4);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the chosen profile. Runway items are read from the ZF.A(45879) file before the
        /// profile settings, because the runway checks at the end can only mark items already in qt
        /// and qq.
        /// </summary>
        private void R(object sender, EventArgs e)
        {
            if (RTB.A(comboKeyWords) != null)
            {
                DUB.B(this, new Action(HB));
                WWB.A(btnSettings, false);
                EG.A(btnSettings, ZF.A(44238));
                E selected = (E)RTB.A(comboKeyWords);
                text12 = selected.B;
                EG.A(comboKeyWords, selected.B);
                EG.A(comboAtis, "");
                HW.A(comboAtis, -1);
                ClearControls(this);
                EG.A(txtAddPresetContent, ZF.A(42947));
                SM.A(btnPresetTest, true);
                EG.A(lblConnectionInfo, FG.A(ZF.A(45854), text12));
                JL.A(lblConnectionInfo, true);
                EG.A(comboKeyWords, text12);
                try
                {
                    XmlDocument document = QM.A();
                    // With XmlResolver null, XmlDocument resolves no external DTDs or entities
                    // while loading.
                    document.XmlResolver = null;
                    PM.A(document, FG.A(ZF.A(45879), JI.A(Environment.SpecialFolder.ApplicationData)));
                    // Departure and arrival nodes are each added to both qt and qq. Both lists end
                    // with the union of the two, and the MYB.A checks prevent repeats.
                    XmlNodeList departureNodes = LW.A(VM.A(document), FG.A(ZF.A(45938), KL.A()));
                    foreach (XmlNode node in departureNodes)
                    {
                        if (!MYB.A(FL.A(lstAtisPresets), XM.A(node)))
                        {
                            DL.A(FL.A(lstAtisPresets), XM.A(node));
                            LYB.A(lstAtisPresets, true);
                        }
                        if (!MYB.A(FL.A(lstAtisLayout), XM.A(node)))
                        {
                            DL.A(FL.A(lstAtisLayout), XM.A(node));
                            LYB.A(lstAtisLayout, true);
                        }
                    }
                    XmlNodeList arrivalNodes = LW.A(VM.A(document), FG.A(ZF.A(46015), KL.A()));
                    foreach (XmlNode node in arrivalNodes)
                    {
                        if (!MYB.A(FL.A(lstAtisPresets), XM.A(node)))
                        {
                            DL.A(FL.A(lstAtisPresets), XM.A(node));
                            LYB.A(lstAtisPresets, true);
                        }
                        if (!MYB.A(FL.A(lstAtisLayout), XM.A(node)))
                        {
                            DL.A(FL.A(lstAtisLayout), XM.A(node));
                            LYB.A(lstAtisLayout, true);
                        }
                    }
                }
                catch
                {
                    // A load failure only shows this message. The profile settings below are still
                    // applied, with qt and qq possibly empty or partial.
                    TfInstance.A(ZF.A(46092), ZF.A(46135), true, ZF.A(4981), 12f);
                    YSB.A(TfInstance);
                }
                var settings = global::A.D.A(dataFilePath);
                foreach (vFacility facility in settings.Facilities)
                {
                    if (GO.A(facility.ID, KL.A()))
                    {
                        foreach (vProfile profile in facility.Profiles)
                        {
                            // If two profiles share this name, each is applied in turn and the
                            // later one wins.
                            if (GO.A(profile.Name, text12))
                            {
                                // Each option below is true only when its profile value equals
                                // ZF.A(10986). Null or any other value gives false.
                                if (GO.A(KYB.A(profile), ZF.A(10986)))
                                {
                                    lblNotamLine7.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine7.Checked = false;
                                }
                                if (GO.A(JYB.A(profile), ZF.A(10986)))
                                {
                                    lblHours.Checked = true;
                                }
                                else
                                {
                                    lblHours.Checked = false;
                                }
                                if (GO.A(IYB.A(profile), ZF.A(10986)))
                                {
                                    lblLastVersion.Checked = true;
                                }
                                else
                                {
                                    lblLastVersion.Checked = false;
                                }
                                if (GO.A(HYB.A(profile), ZF.A(10986)))
                                {
                                    lblMinutes.Checked = true;
                                }
                                else
                                {
                                    lblMinutes.Checked = false;
                                }
                                if (GO.A(GYB.A(profile), ZF.A(10986)))
                                {
                                    lblRefresh.Checked = true;
                                }
                                else
                                {
                                    lblRefresh.Checked = false;
                                }
                                if (GO.A(FYB.A(profile), ZF.A(10986)))
                                {
                                    lblStatus.Checked = true;
                                }
                                else
                                {
                                    lblStatus.Checked = false;
                                }
                                // Text fields are written only when the profile value is not null.
                                // A null leaves whatever the previous profile put there; only qr
                                // was reset above.
                                if (profile.VoiceServer != null)
                                {
                                    EG.A(txtAddPresetTitle, profile.VoiceServer);
                                }
                                if (profile.Frequency != null)
                                {
                                    EG.A(txtAddPresetContent, profile.Frequency);
                                }
                                if (profile.DepArrNotice != null)
                                {
                                    EG.A(txtRemarks, profile.DepArrNotice);
                                }
                                if (GO.A(EYB.A(profile), ZF.A(10986)))
                                {
                                    lblYourVersion.Checked = true;
                                }
                                else
                                {
                                    lblYourVersion.Checked = false;
                                }
                                if (GO.A(DYB.A(profile), ZF.A(10986)))
                                {
                                    lblNotamLine5.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine5.Checked = false;
                                }
                                if (GO.A(CYB.A(profile), ZF.A(10986)))
                                {
                                    lblNotamLine3.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine3.Checked = false;
                                }
                                if (GO.A(BYB.A(profile), ZF.A(10986)))
                                {
                                    lblNotamLine6.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine6.Checked = false;
                                }
                                if (GO.A(AYB.A(profile), ZF.A(10986)))
                                {
                                    lblNotamLine2.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine2.Checked = false;
                                }
                                if (GO.A(ZXB.A(profile), ZF.A(10986)))
                                {
                                    lblNotamLine4.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine4.Checked = false;
                                }
                                if (GO.A(YXB.A(profile), ZF.A(10986)))
                                {
                                    lblNotamLine1.Checked = true;
                                }
                                else
                                {
                                    lblNotamLine1.Checked = false;
                                }
                                if (profile.NOTAM != null)
                                {
                                    EG.A(txtNotamManual, profile.NOTAM);
                                }
                                if (GO.A(XXB.A(profile), ZF.A(10986)))
                                {
                                    lblPresetLine6.Checked = true;
                                }
                                else
                                {
                                    lblPresetLine6.Checked = false;
                                }
                                if (GO.A(WXB.A(profile), ZF.A(10986)))
                                {
                                    lblPresetLine5.Checked = true;
                                }
                                else
                                {
                                    lblPresetLine5.Checked = false;
                                }
                                if (GO.A(VXB.A(profile), ZF.A(10986)))
                                {
                                    lblPresetAltLine6.Checked = true;
                                }
                                else
                                {
                                    lblPresetAltLine6.Checked = false;
                                }
                                if (profile.CtcPosition != null)
                                {
                                    EG.A(txtSetting1, profile.CtcPosition);
                                }
                                if (profile.CtcFreq != null)
                                {
                                    EG.A(txtSetting2, profile.CtcFreq);
                                }
                                if (GO.A(UXB.A(profile), ZF.A(10986)))
                                {
                                    lblPresetLine4.Checked = true;
                                }
                                else
                                {
                                    lblPresetLine4.Checked = false;
                                }
                                if (GO.A(TXB.A(profile), ZF.A(10986)))
                                {
                                    lblPresetAltLine5.Checked = true;
                                }
                                else
                                {
                                    lblPresetAltLine5.Checked = false;
                                }
                                if (GO.A(SXB.A(profile), ZF.A(10986)))
                                {
                                    lblPresetLine3.Checked = true;
                                }
                                else
                                {
                                    lblPresetLine3.Checked = false;
                                }
                                if (GO.A(RXB.A(profile), ZF.A(10986)))
                                {
                                    Label11.Checked = true;
                                }
                                else
                                {
                                    Label11.Checked = false;
                                }
                                if (profile.NormalUpdateTime != null)
                                {
                                    EG.A(txtFor, profile.NormalUpdateTime);
                                }
                                if (GO.A(QXB.A(profile), ZF.A(10986)))
                                {
                                    lblPositionWind.Checked = true;
                                }
                                else
                                {
                                    lblPositionWind.Checked = false;
                                }
                                if (GO.A(PXB.A(profile), ZF.A(10986)))
                                {
                                    Label7.Checked = true;
                                }
                                else
                                {
                                    Label7.Checked = false;
                                }
                                if (GO.A(OXB.A(profile), ZF.A(10986)))
                                {
                                    Label6.Checked = true;
                                }
                                else
                                {
                                    Label6.Checked = false;
                                }
                                if (profile.MagneticDegrees != null)
                                {
                                    EG.A(txtPositionWind, profile.MagneticDegrees);
                                }
                                if (GO.A(NXB.A(profile), ZF.A(10986)))
                                {
                                    lblPresetNote.Checked = true;
                                }
                                else
                                {
                                    lblPresetNote.Checked = false;
                                }
                                if (profile.HazardousWeatherArea != null)
                                {
                                    EG.A(txtSetting3, profile.HazardousWeatherArea);
                                }
                                if (GO.A(profile.EUParse, ZF.A(10986)))
                                {
                                    Label8.Checked = true;
                                }
                                else
                                {
                                    Label8.Checked = false;
                                }
                                USB.A(GO.A(profile.EUParse, ZF.A(10986)) ? ZF.A(10986) : ZF.A(10975));
                                if (profile.DepartingRwys != null)
                                {
                                    string departing = profile.DepartingRwys;
                                    var departingRunways = KP.A(departing, new[] { ',' });
                                    // Enumerable.Contains uses default string equality. A piece
                                    // must match the item text exactly, including case and any
                                    // spaces KP.A leaves around commas.
                                    for (int index = 0; index < LXB.A(FL.A(lstAtisPresets)); index++)
                                    {
                                        if (System.Linq.Enumerable.Contains(departingRunways, NI.A(HTB.A(FL.A(lstAtisPresets), index))))
                                        {
                                            MXB.A(lstAtisPresets, index, true);
                                        }
                                    }
                                }
                                if (profile.ArrivingRwys != null)
                                {
                                    string arriving = profile.ArrivingRwys;
                                    var arrivingRunways = KP.A(arriving, new[] { ',' });
                                    for (int index = 0; index < LXB.A(FL.A(lstAtisLayout)); index++)
                                    {
                                        if (System.Linq.Enumerable.Contains(arrivingRunways, NI.A(HTB.A(FL.A(lstAtisLayout), index))))
                                        {
                                            MXB.A(lstAtisLayout, index, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (KL.A() != null)
                {
                    JL.A(btnShowErrorLog, true);
                }
            }
        }

        /// <summary>
        /// Removes the selected profile after Yes; Button2 makes No the default. oa is saved first,
        /// then tj is refilled from a fresh load, so its items match what was written.
        /// </summary>
        private void PresetRemove(object sender, EventArgs e)
        {
            if (RTB.A(comboKeyWords) != null)
            {
                if (OM.A(this, FG.A(ZF.A(46293), NI.A(RTB.A(comboKeyWords))), ZF.A(2478), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    _ = (E)RTB.A(comboKeyWords);
                    XmlDocument document = QM.A();
                    document.XmlResolver = null;
                    PM.A(document, dataFilePath);
                    var pathParts = new string[] { ZF.A(2507), KL.A(), ZF.A(46495), NI.A(RTB.A(comboKeyWords)), ZF.A(2596) };
                    XmlElement element = (XmlElement)MM.A(document, XTB.A(pathParts));
                    KM.A(LM.A(element), element);
                    JM.A(document, dataFilePath);
                    EG.A(comboAtis, "");
                    HW.A(comboAtis, -1);
                    ClearControls(this);
                    EG.A(txtAddPresetContent, ZF.A(42947));
                    JL.A(lblConnectionInfo, false);
                    text12 = null;
                    OYB.A(CX.A(comboKeyWords), RTB.A(comboKeyWords));
                    NYB.A(CX.A(comboKeyWords));
                    XmlDocument reloaded = QM.A();
                    reloaded.XmlResolver = null;
                    PM.A(reloaded, dataFilePath);
                    XmlNodeList profileNodes = LW.A(reloaded, NM.A(ZF.A(2507), KL.A(), ZF.A(11861)));
                    foreach (XmlNode node in profileNodes)
                    {
                        WSB.A(CX.A(comboKeyWords), new E(XM.A(JW.A(node, ZF.A(11902))), XM.A(JW.A(node, ZF.A(11902)))));
                    }
                }
            }
        }

        /// <summary>
        /// Adds an empty profile named from the dialog. A name already present for this facility in
        /// oa stops with a warning, keeping names unique per facility.
        /// </summary>
        private void PresetInsert(object sender, EventArgs e)
        {
            D settings = new D();
            if (IL.A(dataFilePath))
            {
                settings = global::A.D.A(dataFilePath);
            }
            FrmDialogSave dialog = new FrmDialogSave(ZF.A(46564), ZF.A(46651), true, "", ZF.A(46702), 0);
            DialogResult result = GM.A(dialog, this);
            if (result == DialogResult.OK)
            {
                if (FM.A(EM.A(dialog.txtResult), ""))
                {
                    DM.A(EM.A(dialog.txtResult));
                    XmlDocument document = QM.A();
                    document.XmlResolver = null;
                    PM.A(document, dataFilePath);
                    var pathParts = new string[] { ZF.A(2507), KL.A(), ZF.A(46495), EM.A(dialog.txtResult), ZF.A(2596) };
                    XmlElement existing = (XmlElement)MM.A(document, XTB.A(pathParts));
                    if (existing != null)
                    {
                        CM.A(this, ZF.A(46787), ZF.A(1744), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The profile goes to every facility whose ID equals KL.A(). oa is saved by
                    // bru even when none matched.
                    foreach (vFacility facility in settings.Facilities)
                    {
                        if (GO.A(facility.ID, KL.A()))
                        {
                            var profile = QYB.A();
                            profile.Name = EM.A(dialog.txtResult);
                            text12 = EM.A(dialog.txtResult);
                            WSB.A(CX.A(comboKeyWords), new E(text12, text12));
                            PYB.A(facility.Profiles, profile);
                        }
                    }
                    settings.bru(dataFilePath);
                }
            }
        }
    }
}
