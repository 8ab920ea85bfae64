using MetroFramework.Controls;
using Metacraft.Vatsim.Network;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using vATIS.UI;

namespace A
{
    public sealed partial class QF : Form
    {
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// 161 is 0xA1, the Win32 WM_NCLBUTTONDOWN message. Sent with HT_Caption (2) after
        /// ReleaseCapture, it makes Windows treat a press as a press on the title bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 161;

        public const int HT_Caption = 2;

        public static IC IcInstance = new IC();

        public static TF TfInstance = new TF();

        private SoundPlayer soundPlayer;

        private string dataFilePath;

        private static string text1;

        public static Version Version1;

        public static Version Version2;

        public static string Text2;

        public static string Text3;

        private static string text4;

        private static string text5;

        private static double value1;

        private static double value2;

        private static string text6;

        private static string text7;

        private static string text8;

        private static bool flag1 = false;

        private static string text9;

        private static string text10;

        private static string remarksText = "";

        private static string text11 = "";

        private static bool flag2 = false;

        private static int number1;

        private string text12;

        private bool flag3;

        public static Version ClientVersion;

        public static OD Session;

        private VC vcInstance;

        private BackgroundWorker backgroundWorker1;

        private BackgroundWorker backgroundWorker2;

        private BackgroundWorker backgroundWorker3;

        private BackgroundWorker backgroundWorker4;

        private BackgroundWorker backgroundWorker5;

        private CB cbInstance;

        private System.Timers.Timer systemTimer;

        private static Dictionary<char, string> letterWords;

        private bool flag4;

        private bool flag5;

        /// <summary>
        /// This runs once, before the form is first used. If anything in it throws, every later use
        /// of QF throws TypeInitializationException.
        /// </summary>
        static QF()
        {
            // The table gives the version as its number alone, which Version cannot parse without
            // a minor part.
            ClientVersion = KSB.A(ZF.A(53423) + ".0");
            string clientName = ZF.A(221);
            Version version = ClientVersion;
            int clientId = 0;
            string keyFormat = ZF.A(53430);
            object[] keyParts = new object[] { 0u, 0u, 0u, 0u };
            Session = new OD(new BD(clientName, version, (ushort)clientId, VEB.A(keyFormat, keyParts)));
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
            // The window is activated before the message is handed on, so it is restored and
            // brought forward even if the handler does nothing else.
            if (JU.A(ref m) == UB.B)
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
                // ORing 0x20000 into the existing value keeps every other bit the base property
                // already set.
                MSB.A(createParams, NSB.A(createParams) | 131072);
                return createParams;
            }
        }

        /// <summary>
        /// Restores a minimized window first, then forces the flag to true and puts it back. The
        /// flag ends with the same value it had before the call.
        /// </summary>
        private void ActivateWindow()
        {
            if (SSB.A(this) == FormWindowState.Minimized)
            {
                RSB.A(this, FormWindowState.Normal);
            }
            bool previous = QSB.A(this);
            PSB.A(this, true);
            PSB.A(this, previous);
        }

        private void OnClientQueryReceived(object sender, CD<DE> e)
        {
            ClientQueryType clientQueryType = FIB.B(e.A);
            // Only capability queries are handled; every other query type is ignored.
            if (clientQueryType != ClientQueryType.Capabilities)
            {
                return;
            }
            if (TSB.A(EIB.B(e.A), ZF.A(10929)))
            {
                // The check keeps a sender from being added to EuroSubscribers more than once when
                // it answers repeatedly.
                if (!TSB.A(vATISCore.vShared.EuroSubscribers, VCB.A(e.A)))
                {
                    EX.A(vATISCore.vShared.EuroSubscribers, VCB.A(e.A));
                }
            }
        }

        private void OnCapabilitiesRequested(object sender, CD<XD> e)
        {
            // The reply goes back to the requester, addressed by VCB.A(e.A).
            Session.A(new CE(FG.A(ZF.A(10958), KL.A()), VCB.A(e.A), ClientQueryType.Capabilities, BQ.A()));
        }

        private void PresetTest(object sender, EventArgs e)
        {
            this.SaveProfile(true, true);
        }

        private void ToggleButton_MouseUp(object sender, MouseEventArgs e)
        {
            USB.A(Label8.Checked ? ZF.A(10986) : ZF.A(10975));
            // The remarks are rebuilt straight after the toggle so the new state shows at once.
            this.SaveProfile(true, true);
        }

        private void OnTextMessageReceived(object sender, CD<IF> e)
        {
            string command = SZ.A(SPB.B(e.A));
            // A null command means the message is ignored, and no reply is sent.
            if (command == null)
            {
                return;
            }
            if (GO.A(command, ZF.A(10995)))
            {
                Session.A(new IF(FG.A(ZF.A(10958), KL.A()), VCB.A(e.A), FG.A(ZF.A(11096), KL.A())));
                // The reply is sent even if the sender is already subscribed. Only the list
                // addition is skipped for duplicates.
                if (!TSB.A(vATISCore.vShared.Subscribers, VCB.A(e.A)))
                {
                    EX.A(vATISCore.vShared.Subscribers, VCB.A(e.A));
                }
            }
            else if (GO.A(command, ZF.A(11014)))
            {
                Session.A(new IF(FG.A(ZF.A(10958), KL.A()), VCB.A(e.A), FG.A(ZF.A(11464), KL.A())));
                VSB.A(vATISCore.vShared.Subscribers, VCB.A(e.A));
            }
            else if (GO.A(command, ZF.A(11037)))
            {
                Session.A(new IF(FG.A(ZF.A(10958), KL.A()), VCB.A(e.A), FG.A(ZF.A(11754), GG.A(HG.A(IG.A())))));
            }
            else if (GO.A(command, ZF.A(11054)))
            {
                Session.A(new IF(FG.A(ZF.A(10958), KL.A()), VCB.A(e.A), FG.A(ZF.A(11791), TI.A(WI.A(), UI.A(VI.A())).ToString())));
            }
            else if (GO.A(command, ZF.A(11071)))
            {
                // The reply holds every current subscriber, joined with the separator.
                Session.A(new IF(FG.A(ZF.A(10958), KL.A()), VCB.A(e.A), IFB.A(ZF.A(4966), WZ.A(vATISCore.vShared.Subscribers))));
            }
        }

        private void ShowSetupDialog(object sender, EventArgs e)
        {
            K k = new K();
            YSB.A(k);
            EG.A(btnShowErrorLog, FG.A(ZF.A(11818), KL.A()));
            SM.A(btnPresetTest, true);
            XSB.A(tabMain, GroupBox3);
            // Loading happens only when IL.A accepts the path. Otherwise the combo box keeps
            // whatever items it already had.
            if (IL.A(dataFilePath))
            {
                XmlDocument xmlDocument = QM.A();
                // With a null resolver, loading the file does not fetch external DTDs or entities.
                xmlDocument.XmlResolver = null;
                PM.A(xmlDocument, dataFilePath);
                SM.A(btnPresetTest, true);
                XmlNodeList xmlNodeList = LW.A(xmlDocument, NM.A(ZF.A(2507), KL.A(), ZF.A(11861)));
                // The enumerator is walked by hand. The finally block disposes it when it supports
                // IDisposable, as foreach would, even if adding an item throws.
                IEnumerator enumerator = KW.A(xmlNodeList);
                try
                {
                    while (QV.A(enumerator))
                    {
                        XmlNode xmlNode = (XmlNode)SV.A(enumerator);
                        // The same node value is passed as both arguments to E.
                        WSB.A(CX.A(comboKeyWords), new E(XM.A(JW.A(xmlNode, ZF.A(11902))), XM.A(JW.A(xmlNode, ZF.A(11902)))));
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        NG.A(disposable);
                    }
                }
            }
            // button13 is enabled only when KL.A() returns a value.
            if (KL.A() != null)
            {
                JL.A(btnShowErrorLog, true);
            }
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ZSB.A(e, ATB.A(BTB.A(e)));
        }

        private void TextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            ZSB.A(e, ATB.A(BTB.A(e)));
        }

        private void EnableButtons(object sender, EventArgs e)
        {
            SM.A(btnPresetRemove, true);
            SM.A(btnPresetInsert, true);
        }

        private void RemarksPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // The list is rebuilt from the current state of the panel's XB buttons on every call.
            // Earlier results are never reused.
            IEnumerable<DarkCheckBox> buttons = Enumerable.Cast<DarkCheckBox>(Enumerable.OfType<DarkCheckBox>(XG.B(pnlInformation)));
            IEnumerable<DarkCheckBox> selected = Enumerable.Where<DarkCheckBox>(buttons, A);
            IEnumerable<string> texts = Enumerable.Select<DarkCheckBox, string>(selected, bto);
            // Sorting by C makes the text order independent of the order the buttons sit in the
            // panel.
            List<string> list = Enumerable.ToList<string>(Enumerable.OrderBy<string, string>(texts, C));
            // With nothing selected the remarks become the empty string, not null.
            if (EFB.A(list) == 0)
            {
                remarksText = "";
            }
            else if (EFB.A(list) == 1)
            {
                remarksText = NM.A(ZF.A(4963), CFB.A(list, 0), ZF.A(11911));
            }
            else
            {
                // With two or more entries, only the last one is rewritten, with a fixed text
                // placed by LI.A. For example, with three entries a, b and c, only c changes; a
                // and b keep their text before all three are joined.
                CTB.A(list, EFB.A(list) - 1, LI.A(ZF.A(11950), CFB.A(list, EFB.A(list) - 1)));
                remarksText = NM.A(ZF.A(4963), IFB.A(ZF.A(4966), WZ.A(list)), ZF.A(11911));
            }
            this.SaveProfile(true, true);
        }

        private void ListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Selected items get a background of RGB(100,100,100); the others use the item's own
            // background colour.
            Brush selectedBrush = WS.A(AH.A(100, 100, 100));
            MTB.A(e);
            Graphics graphics = JTB.A(e);
            Brush brush = (LTB.A(e) & DrawItemState.Selected) == DrawItemState.Selected ? selectedBrush : WS.A(KTB.A(e));
            VS.A(graphics, brush, FTB.A(e));
            // DrawItem can arrive with index -1, for example on an empty list. Then only the
            // background is painted.
            if (ITB.A(e) >= 0)
            {
                // Item text is drawn in RGB(192,192,192) inside the item bounds.
                using (Brush textBrush = WS.A(AH.A(192, 192, 192)))
                {
                    AT.A(JTB.A(e), NI.A(HTB.A(FL.A((ListBox)sender), ITB.A(e))), GTB.A(e), textBrush, YT.A(FTB.A(e)), ETB.A());
                }
            }
            DTB.A(e);
            selectedBrush.Dispose();
            brush.Dispose();
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The message is sent only when Session.IsConnected is true. Otherwise the worker finishes
            // without sending anything.
            if (Session.IsConnected)
            {
                Session.A(new SE(FG.A(ZF.A(10958), KL.A()), KL.A()));
                NTB.A(500);
            }
        }
    }
}
