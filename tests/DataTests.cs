/*
 * Checks data-side pieces of the program on their own. It covers the save dialog's text check, the
 * profiles file's XML layout and round trip, and the native NCCALCSIZE_PARAMS layout. It also
 * covers the deep copy made by XmlHelper.Clone and which wind groups WindParser describes. The
 * save dialog checks press a button through Press, which counts and closes the message boxes that
 * the press opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using A;
using vATISCore;
using Xunit;

namespace vATIS.Tests
{
    public class DataTests
    {
        // Shows the dialog, presses the button and closes every message box the press opens;
        // returns how many were opened.
        private static int Press(FrmDialogSave dialog, IButtonControl button)
        {
            int messages = 0;
            // A WinForms timer ticks on the UI thread. It still fires while a message box's modal
            // loop pumps messages, which is how it reaches boxes that PerformClick opens and then
            // waits on.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a copy first, because closing a form removes it from OpenForms
                    // while the loop would still be walking it.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToList())
                    {
                        messages++;
                        form.Close();
                    }
                };
                timer.Start();
                button.PerformClick();
            }
            return messages;
        }

        /// <summary>
        /// With an empty pattern only empty text is refused, and that refusal gives one message and
        /// DialogResult None. With ^[A-Z]{4}$ the three letters of KBO fail, while KBOS passes with
        /// no message and OK.
        /// </summary>
        [Theory]
        [InlineData("", "", DialogResult.None, 1)]
        [InlineData("", "KBOS", DialogResult.OK, 0)]
        [InlineData("^[A-Z]{4}$", "KBO", DialogResult.None, 1)]
        [InlineData("^[A-Z]{4}$", "KBOS", DialogResult.OK, 0)]
        public void SaveDialogRefusesEmptyOrUnmatchedText(string pattern, string text, DialogResult result, int messages)
        {
            using (FrmDialogSave dialog = new FrmDialogSave("", "", true, pattern, "", 0))
            {
                // PerformClick only raises Click on a button that can be selected, which needs the
                // dialog to be shown.
                dialog.Show();
                dialog.txtResult.Text = text;
                Assert.Equal(messages, Press(dialog, dialog.AcceptButton));
                Assert.Equal(result, dialog.DialogResult);
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("^[A-Z]{4}$")]
        public void SaveDialogCancelSkipsTheCheck(string pattern)
        {
            using (FrmDialogSave dialog = new FrmDialogSave("", "", true, pattern, "", 0))
            {
                dialog.Show();
                // Cancel gives no message and a Cancel result even though the text is empty and a
                // pattern is set.
                Assert.Equal(0, Press(dialog, dialog.CancelButton));
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
            }
        }

        [Fact]
        public void ProfilesFileRoundTripsInTheLayoutTheXPathCodeReads()
        {
            D d = new D();
            d.Facilities.Add(new vFacility { ID = "KBOS", IDS = "" });
            d.Facilities[0].Profiles.Add(new vProfile { Name = "DEFAULT", Frequency = "135.000", DepartingRwys = "4R,9" });
            string path = Path.GetTempFileName();
            d.Save(path);
            XmlDocument document = new XmlDocument();
            document.Load(path);
            // The path shows the layout the serializer writes: a D root, a Facilities wrapper,
            // Facility elements, and ID as a child element.
            Assert.Equal("DEFAULT", document.SelectSingleNode("D/Facilities/Facility[ID='KBOS']/Profiles/Profile/Name").InnerText);
            vProfile loaded = D.Load(path).Facilities.Single().Profiles.Single();
            File.Delete(path);
            Assert.Equal(new[] { "DEFAULT", "135.000", "4R,9", null }, new[] { loaded.Name, loaded.Frequency, loaded.DepartingRwys, loaded.NOTAM });
        }

        [Fact]
        public void NonClientSizeParametersReadTheNativeLayout()
        {
            IntPtr native = Marshal.AllocHGlobal(48 + IntPtr.Size);
            // The structure is three RECTs of four ints each, 48 bytes, followed by a pointer.
            // Filling the ints with 0 to 11 puts 0 in rect.left, 7 in oldRect.bottom (ints 4 to 7)
            // and 11 in oldClientRect.bottom.
            Marshal.Copy(Enumerable.Range(0, 12).ToArray(), 0, native, 12);
            Marshal.WriteIntPtr(native, 48, (IntPtr)1234);
            vATIS.UI.NativeMethods.NCCALCSIZE_PARAMS parameters = Marshal.PtrToStructure<vATIS.UI.NativeMethods.NCCALCSIZE_PARAMS>(native);
            Marshal.FreeHGlobal(native);
            Assert.Equal(new[] { 0, 7, 11 }, new[] { parameters.rect.left, parameters.oldRect.bottom, parameters.oldClientRect.bottom });
            Assert.Equal((IntPtr)1234, parameters.windowPos);
        }

        [Fact]
        public void CloneIsADeepCopy()
        {
            D d = new D();
            d.Facilities.Add(new vFacility { ID = "KBOS" });
            D copy = XmlHelper.Clone(d);
            copy.Facilities[0].ID = "EGLL";
            // Changing the copy's facility ID leaves the original's ID as it was, so the list and
            // its items were copied.
            Assert.Equal("KBOS", d.Facilities[0].ID);
        }

        // The parser's pattern matches none of these groups, so nothing is described.
        [Theory]
        [InlineData("27015G25KT")]
        [InlineData("00000KT")]
        [InlineData("VRB03KT")]
        public void WindParserDescribesNoStandardWindGroup(string wind)
        {
            WindParser parser = new WindParser();
            parser.Parse("KBOS 141554Z " + wind + " 10SM FEW050 12/03 A2992");
            parser.Build(parser);
            Assert.Equal(0, parser.Count);
            Assert.Equal("", parser.Result);
        }

        [Fact]
        public void WindParserDescribesAGroupItsPatternMatches()
        {
            WindParser parser = new WindParser();
            // The wind group here has four digits before the gust, unlike the groups above, and it
            // is described once, with the text ending in ". ".
            parser.Parse("KBOS 1510G20KT 10SM");
            parser.Build(parser);
            Assert.Equal(1, parser.Count);
            Assert.EndsWith(". ", parser.Result);
        }
    }
}
