/*
 * Holds process-wide shared values, and turns a header-tagged stream into raw bytes by optional
 * DES decryption followed by optional Deflate decompression. Also provides key/value lookup and
 * case-insensitive regex helpers that feed a parser: WindParser.Parse keeps up to three
 * space-separated tokens that match a pattern ending in MPS or KT. Build then reads those groups
 * from a source parser and turns them into spoken text by table lookups. Two WinForms dialogs
 * complete the code: a borderless version banner and a text prompt that checks its input before
 * closing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using vATIS.UI;


namespace vATISCore
{
    #region Global Var
    /// <summary>
    /// Static members shared across the whole process, with no locking around reads or writes.
    /// </summary>
    public static class vShared
    {
        public static List<string> Subscribers = new List<string>();
        public static List<string> EuroSubscribers = new List<string>();

        public static string FacilityIcao { get; set; }
        public static string facilityID { get; set; }
        public static string facilityName { get; set; }

        public static string oldMetar { get; set; }
        public static string EuParse { get; set; }

        public static string altimeter { get; set; }
        public static string wind { get; set; }
        public static string sky { get; set; }
        public static string visibility { get; set; }

    }
    #endregion
}

namespace A
{
    /// <summary>
    /// Decoding reuses two static buffers for every call, so concurrent callers must go through the
    /// locked Decrypt(Stream) overload.
    /// </summary>
    internal sealed class ResourceDecryptor {
        private static readonly object SyncRoot;

        /// <summary>
        /// Reused across calls; each decryption rewinds it to position 0 before writing.
        /// </summary>
        private static readonly MemoryStream DecryptBuffer;

        private static readonly MemoryStream DecompressBuffer;

        static ResourceDecryptor()
        {
            DecryptBuffer = new MemoryStream(0);
            DecompressBuffer = new MemoryStream(0);
            SyncRoot = new object();
        }

        public ResourceDecryptor()
        {
        }

        /// <summary>
        /// Finds "PublicKeyToken=" in the assembly's full name, trying the lower-case spelling as a
        /// fallback. It takes the 16 hex characters that follow, parses them as a long and reverses
        /// the bytes. Example: token 0123456789abcdef gives the long 0x0123456789ABCDEF, whose
        /// bytes on a little-endian machine reverse to 01 23 45 67 89 AB CD EF. It returns null
        /// when there is no token, when the value starts with n or N, or when parsing or indexing
        /// throws.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string fullName = assembly.FullName;
                int index = fullName.IndexOf("PublicKeyToken=");
                if (index < 0)
                {
                    index = fullName.IndexOf("publickeytoken=");
                }
                if (index < 0)
                {
                    return null;
                }
                // 15 is the length of "PublicKeyToken=", so index now points at the first
                // character of the token's value.
                index += 15;
                if (fullName[index] == 'n' || fullName[index] == 'N')
                {
                    return null;
                }
                string token = fullName.Substring(index, 16);
                long value = long.Parse(token, NumberStyles.HexNumber);
                byte[] bytes = BitConverter.GetBytes(value);
                Array.Reverse(bytes);
                return bytes;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// The lock keeps two callers from writing into the shared buffers at the same time.
        /// </summary>
        internal static byte[] Decrypt(Stream input)
        {
            lock (SyncRoot)
            {
                return DecryptCore(97L, input);
            }
        }

        /// <summary>
        /// Goes through the locked overload, and retries without the lock if a
        /// HostProtectionException is thrown.
        /// </summary>
        internal static byte[] Decrypt(long key, Stream input)
        {
            try
            {
                return Decrypt(input);
            }
            catch (HostProtectionException)
            {
                return DecryptCore(97L, input);
            }
        }

        /// <summary>
        /// Reads a 4-byte header: the first byte, bit-complemented, holds the flags, and the next
        /// three bytes are skipped. Flag 2 selects DES decryption and flag 8 selects Deflate
        /// decompression. Example: first byte 0xF5 complements to 0xFF0A, which has both bits set.
        /// At end of stream ReadByte gives -1, which casts to 0xFFFF and complements to 0, so no
        /// flag is set.
        /// </summary>
        internal static byte[] DecryptCore(long key, Stream input)
        {
            Stream stream = input;
            MemoryStream memoryStream = null;
            ushort flags = (ushort)input.ReadByte();
            flags = (ushort)~flags;
            for (int i = 1; i < 4; i++)
            {
                input.ReadByte();
            }
            //encrypt
            if ((flags & 2) != 0)
            {
                DESCryptoServiceProvider desCryptoServiceProvider = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                // An 8-byte IV and then an 8-byte key follow the header inside the stream.
                input.Read(iv, 0, 8);
                desCryptoServiceProvider.IV = iv;
                byte[] desKey = new byte[8];
                input.Read(desKey, 0, 8);
                bool emptyKey = true;
                foreach (byte b in desKey)
                {
                    if (b != 0)
                    {
                        emptyKey = false;
                        break;
                    }
                }
                // When all eight stored key bytes are zero, the key comes from the executing
                // assembly's public key token instead.
                if (emptyKey)
                {
                    desKey = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                }
                desCryptoServiceProvider.Key = desKey;

                DecryptBuffer.Position = 0L;

                ICryptoTransform cryptoTransform = desCryptoServiceProvider.CreateDecryptor();
                int inputBlockSize = cryptoTransform.InputBlockSize;
                byte[] outputBlock = new byte[cryptoTransform.OutputBlockSize];
                byte[] inputBlock = new byte[cryptoTransform.InputBlockSize];
                // Full blocks are transformed only while more than one block remains, so the last
                // block always goes to TransformFinalBlock, which removes padding. Example with
                // 8-byte blocks, data starting at position 20 and Length 60: blocks at 20, 28, 36
                // and 44 go through the loop, and the final 8 bytes at 52 are finalized.
                int position = (int)input.Position;
                for (; position + inputBlockSize < input.Length; position += inputBlockSize)
                {
                    input.Read(inputBlock, 0, inputBlockSize);
                    int written = cryptoTransform.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
                    DecryptBuffer.Write(outputBlock, 0, written);
                }
                input.Read(inputBlock, 0, (int)(input.Length - (long)position));

                byte[] finalBlock = cryptoTransform.TransformFinalBlock(inputBlock, 0, (int)(input.Length - (long)position));
                DecryptBuffer.Write(finalBlock, 0, finalBlock.Length);
                // The decrypted buffer becomes the source for the decompression step. memoryStream
                // records which buffer holds the result.
                stream = DecryptBuffer;
                stream.Position = 0L;
                memoryStream = DecryptBuffer;
            }
            //uncompress
            int read;
            // Inflates in 1000-byte chunks into DecompressBuffer and stops at the first read that
            // returns fewer than 1000 bytes. Any exception is swallowed, and memoryStream then
            // keeps pointing at the decrypted buffer, or stays null if no decryption ran.
            if ((flags & 8) != 0)
            {
                try
                {
                    DecompressBuffer.Position = 0L;
                    DeflateStream deflateStream = new DeflateStream(stream, CompressionMode.Decompress);
                    int chunkSize = 1000;
                    byte[] buffer = new byte[chunkSize];
                    do
                    {
                        read = deflateStream.Read(buffer, 0, chunkSize);
                        if (read > 0)
                        {
                            DecompressBuffer.Write(buffer, 0, read);
                        }
                    }
                    while (read >= chunkSize);
                    memoryStream = DecompressBuffer;
                }
                catch (Exception)
                {
                }
            }
            // If either transform ran, its buffer is returned. Otherwise the rest of the input
            // after the header is copied out as it is.
            if (memoryStream != null)
            {
                return memoryStream.ToArray();
            }
            byte[] data = new byte[input.Length - input.Position];
            input.Read(data, 0, data.Length);
            return data;
        }
    }

    /// <summary>
    /// Fixed key-to-phrase pairs searched by WindParser.Lookup. Each instance builds its own array.
    /// </summary>
    internal sealed class PronunciationTable
    {
        public PronunciationTable() {
        }
        public TableEntry[] Entries = new TableEntry[] {
            new TableEntry("00", "Zero One Niner Zero. Niner Zero"),
            new TableEntry("01", "Six Mike Four Alpha Six"),
            new TableEntry("24FJ1", "Two Four Four Fox Juliet One"),
            new TableEntry("24DR6", "Two Four Delta Romeo Six"),
            new TableEntry("2XA8", "Two X-Ray Alfa Eight"),
            new TableEntry("3XNC6", "Three X-Ray November Charlie Six"),
            new TableEntry("3XXF7", "Three X-Ray X-Ray Foxtrot Seven"),
            new TableEntry("2MEX", "Two Mike Echo X-Ray"),
            new TableEntry("VRB", "Three X-Ray Charlie Sierra Six"),
            new TableEntry("29DB6", "Two Niner Delta Bravo Six"),
            new TableEntry("2NYL", "Two November Yankee Lima"),
            new TableEntry("00FA", "Zero Zero Foxtrot Alfa"),
            new TableEntry("10SM", "Zero Seven Papa Alfa"),
            new TableEntry("15SM", "Zero Eight Delta Alfa"),
            new TableEntry("15NA", "One Five November Alfa"),
            new TableEntry("01O", "Zero One Oscar"),
            new TableEntry("6SM", "Zero O-hotel"),
            new TableEntry("7SM", "Zero Five Kilo"),
            new TableEntry("5SM", "Two Eight Zulu"),
            new TableEntry("0OO", "Zero-Hotel-Oscar"),
            new TableEntry("18C", "One Eight Charlie"),
            new TableEntry("18CA", "One Eight Charlie Alfa"),
            new TableEntry("18L", "One Eight Lima"),
            new TableEntry("26C", "Two Six Charlie"),
            new TableEntry("26L", "Two Six Lima"),
            new TableEntry("26R", "Two Six Romeo"),
            new TableEntry("28C", "Two Eight Charlie"),
            new TableEntry("28L", "Two Eight Lima"),
            new TableEntry("27R", "Two Seven Romeo"),
            new TableEntry("8B", "Eight Bravo"),
            new TableEntry("9C", "Niner Charlie"),
            new TableEntry("9R", "Niner Romeo"),
            new TableEntry("01L", "Zero One Left")
        };
    }

    internal sealed class RegexHelper {
        public RegexHelper() {
        }

        /// <summary>
        /// Matches case-insensitively and fills groups with the first capture of every group, where
        /// index 0 is the whole match and an unmatched group gives "". Empty input or no match
        /// returns false and leaves groups untouched. Example: WindParser's pattern on "0510KT"
        /// gives ["0510KT", "05", "", "10", "KT"], because 10K cannot satisfy the optional
        /// digits-then-G group.
        /// </summary>
        public static bool TryMatch(string pattern, string input, ref string[] groups)
        {
            if (input == "")
            {
                return false;
            }
            if (!Regex.IsMatch(input, pattern, RegexOptions.IgnoreCase))
            {
                return false;
            }
            Match match = Regex.Match(input, pattern, RegexOptions.IgnoreCase);
            groups = new string[match.Groups.Count];
            for (int i = 0; i < match.Groups.Count; i++)
            {
                if (match.Groups[i].Captures.Count > 0)
                {
                    groups[i] = match.Groups[i].Captures[0].ToString();
                }
                else
                {
                    groups[i] = "";
                }
            }
            return true;
        }

        public static bool IsMatch(string pattern, string input)
        {
            return Regex.IsMatch(input, pattern, RegexOptions.IgnoreCase);
        }
    }

    #region StringTable
    internal sealed class TableEntry {
        public string Key = "";

        public string Value = "";

        public TableEntry() {
        }

        public TableEntry(string key, string value) {
            this.Key = key;
            this.Value = value;
        }

        /// <summary>
        /// Linear scan with exact, case-sensitive comparison, where the first matching key wins
        /// over any duplicates. A null table or a missing key returns "".
        /// </summary>
        public static string Find(string key, TableEntry[] table)
        {
            if (table == null)
            {
                return "";
            }
            for (int i = 0; i < table.Length; i++)
            {
                if (key == table[i].Key)
                {
                    return table[i].Value;
                }
            }
            return "";
        }
    }
    #endregion

    internal sealed class ReportInfo {
        public ReportInfo() {
        }
    }

    internal class ReportElement {
        /// <summary>
        /// Stays true until Parse copies a matched token into the group. DescribeGroup returns ""
        /// for empty groups.
        /// </summary>
        public bool IsEmpty = true;

        public ReportElement() {
        }
    }
    internal sealed class WindGroup : ReportElement
    {
        public string Field1 = "";

        public string Field2 = "";

        public string Field3 = "";

        public string Field4 = "";

        public string Field6 = "";

        public string Field7 = "";

        public WindGroup()
        {
        }
    }
    /// <summary>
    /// A parser whose Parse fills Groups and Count. Build then describes the groups of another
    /// instance, or of itself, using this instance's table.
    /// </summary>
    internal sealed class WindParser {

        public const int MaxGroups = 3;

        public int Count;

        public ReportInfo Info;

        public WindGroup[] Groups;

        private WindParser source;

        public string RawText = "";

        public string Extra = "";

        public PronunciationTable Table = new PronunciationTable();

        public string Result = "";

        public WindParser() {
        }

        private string Lookup(string key)
        {
            return TableEntry.Find(key, this.Table.Entries);
        }

        /// <summary>
        /// Only source's Groups and Count are read, while lookups use this.Table. With a source
        /// Count of 0 the result is "" without touching Groups, so source need not have been
        /// parsed, but it must not be null.
        /// </summary>
        public void Build(WindParser source)
        {
            this.source = source;
            string text = "";
            text += this.DescribeGroups();
            this.Result = text;
        }

        /// <summary>
        /// Resets Count and allocates three fresh groups on every call, so earlier results are
        /// dropped. Splitting on single spaces turns runs of spaces into empty tokens, which
        /// TryMatch rejects. Matches after the third are ignored. Example: "0510KT 05KT" gives
        /// Count 2, the first group being Field1 05, Field3 10 and Field4 KT.
        /// </summary>
        public void Parse(string text)
        {
            this.Count = 0;
            this.Groups = new WindGroup[3];
            for (int i = 0; i < 3; i++)
            {
                this.Groups[i] = new WindGroup();
            }
            this.RawText = text;
            string[] tokens = this.RawText.Split(new char[] { ' ' });
            int tokenCount = tokens.Length;
            string[] groups = null;
            for (int j = 0; j < tokenCount; j++)
            {
                string token = tokens[j];
                if (RegexHelper.TryMatch("^(\\d{1,2})(\\d{1,2}G|)(\\d{2}|)(MPS|KT)$", token, ref groups) && this.Count < 3)
                {
                    this.Groups[this.Count].IsEmpty = false;
                    this.Groups[this.Count].Field1 = groups[1];
                    this.Groups[this.Count].Field2 = groups[2];
                    this.Groups[this.Count].Field3 = groups[3];
                    this.Groups[this.Count].Field4 = groups[4];
                    this.Groups[this.Count].Field6 = groups.Length > 6 ? groups[6] : "";
                    this.Groups[this.Count].Field7 = groups.Length > 7 ? groups[7] : "";
                    this.Count++;
                }
            }
        }

        /// <summary>
        /// Builds the text from table lookups, and a key not in the table adds "". In the general
        /// branch the order is: Field3 then a space (or a period for 29DB6 when Field4 is set),
        /// then Field2 or Lookup(" "), then Field4 split into two-character pairs joined by periods
        /// (or Field6, or Field7), and finally Field1. Example: a Field4 of MPS has length 3, so 3
        /// / 2 = 1 pair, MP, and the S is dropped.
        /// </summary>
        private string DescribeGroup(WindGroup group)
        {
            if (group == null)
            {
                return "";
            }
            if (group.IsEmpty)
            {
                return "";
            }
            string text = "";
            if (group.Field3 == "VRB" && (group.Field4 == "10SM" || group.Field4 == "15SM" || group.Field4 == "6SM" || group.Field4 == "5SM" || group.Field4 == "7SM"))
            {
                if (group.Field2 == "00")
                {
                    text += " Calm";
                }
                else if (group.Field2 == "01")
                {
                    text += " H";
                }
                text = text + this.Lookup(group.Field4) + " " + this.Lookup(group.Field3);
            }
            else
            {
                if (group.Field3 != "")
                {
                    if (group.Field3 == "29DB6" && group.Field4 != "")
                    {
                        text = text + this.Lookup(group.Field3) + ".";
                    }
                    else
                    {
                        text = text + this.Lookup(group.Field3) + " ";
                    }
                }
                if (group.Field2 != "")
                {
                    text = text + this.Lookup(group.Field2) + " ";
                }
                else if (group.Field4 != "")
                {
                    text += this.Lookup(" ");
                }
                if (group.Field4 != "")
                {
                    string pairs = "";
                    for (int i = 0; i < group.Field4.Length / 2; i++)
                    {
                        if (pairs != "")
                        {
                            pairs += ".";
                        }
                        pairs += this.Lookup(group.Field4.Substring(2 * i, 2));
                    }
                    text += pairs;
                }
                else if (group.Field6 != "")
                {
                    text += this.Lookup(group.Field6);
                }
                else if (group.Field7 != "")
                {
                    text += this.Lookup(group.Field7);
                }
                if (group.Field1 != "")
                {
                    text += this.Lookup(group.Field1);
                }
            }
            return text;
        }

        /// <summary>
        /// Joins the described groups with "." and appends ". " when the text is not empty.
        /// Example: two groups described as X and Y give "X.Y. ".
        /// </summary>
        private string DescribeGroups()
        {
            if (this.source.Count == 0)
            {
                return "";
            }
            string text = this.DescribeGroup(this.source.Groups[0]);
            for (int i = 1; i < this.source.Count; i++)
            {
                text = text + "." + this.DescribeGroup(this.source.Groups[i]);
            }
            if (text != "")
            {
                text += ". ";
            }
            return text;
        }
    }

    /// <summary>
    /// Borderless fixed-size banner showing a title, a version label that callers can change
    /// through the public lblVersion, and a Close button.
    /// </summary>
    public sealed class FrmVersionStamp : Form
    {
        private void InitializeComponent()
        {
            this.pnlMain = new BorderedPanel();
            this.btnClose = new FlatButton();
            this.lblVersion = new Label();
            this.lblTitle = new Label();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.lblVersion);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "metroPanel1";
            this.pnlMain.Size = new Size(305, 190);
            this.pnlMain.TabIndex = 0;
            this.btnClose.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Segoe UI", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(47, 130);
            this.btnClose.Name = "metroTile1";
            this.btnClose.Size = new Size(212, 35);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += this.btnClose_Click;
            this.lblVersion.BackColor = Color.FromArgb(32, 32, 32);
            this.lblVersion.Font = new Font("Segoe UI", 36f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblVersion.ForeColor = Color.FromArgb(117, 197, 184);
            this.lblVersion.Location = new Point(53, 59);
            this.lblVersion.Name = "metroLabel2";
            this.lblVersion.Padding = new Padding(6, 0, 0, 0);
            this.lblVersion.Size = new Size(191, 56);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "v3.0";
            this.lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTitle.BackColor = Color.FromArgb(32, 32, 32);
            this.lblTitle.Font = new Font("Segoe UI", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = Color.FromArgb(185, 74, 72);
            this.lblTitle.Location = new Point(30, 21);
            this.lblTitle.Name = "metroLabel1";
            this.lblTitle.Size = new Size(247, 28);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "VATIS VERSION";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(305, 190);
            this.Controls.Add(this.pnlMain);
            this.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVersionStamp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        public FrmVersionStamp()
        {
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        public Label lblVersion;

        private BorderedPanel pnlMain;

        private FlatButton btnClose;

        private Label lblTitle;
    }

    #region FrmDialogSave
    public sealed class FrmDialogSave : System.Windows.Forms.Form
    {
        public string Pattern = "";

        public string ErrorMessage = "";

        public FrmDialogSave()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A maxLength of 0 means no custom limit and falls back to 32767. This overrides the 300
        /// set in InitializeComponent, which is why the limit must be assigned after that call.
        /// upperCase forces typed text to upper case.
        /// </summary>
        public FrmDialogSave(string text, string caption, bool upperCase, string pattern, string errorMessage, int maxLength = 0)
        {
            this.InitializeComponent();
            this.lblText.Text = text;
            this.Text = caption;
            this.txtResult.CharacterCasing = ((!upperCase) ? CharacterCasing.Normal : CharacterCasing.Upper);
            this.txtResult.MaxLength = ((maxLength != 0) ? maxLength : 32767);
            this.Pattern = pattern;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Case-sensitive match that succeeds if the pattern matches anywhere in the text, unless
        /// the pattern itself anchors.
        /// </summary>
        private bool IsValid()
        {
            return Regex.IsMatch(this.txtResult.Text, this.Pattern);
        }

        private void btnCancelu_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Copies the clicked button's DialogResult. If a pattern is set, OK requires the text to
        /// match it; if not, OK requires non-empty text. On failure, DialogResult is reset to None
        /// so the form stays open, the error is shown, and the text is selected for retyping.
        /// </summary>
        private void btnOKey_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = ((Button)sender).DialogResult;
            if (this.Pattern != "")
            {
                if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!this.IsValid())
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        MessageBox.Show(this, this.ErrorMessage, "vATIS", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        this.txtResult.SelectAll();
                        this.txtResult.Focus();
                        return;
                    }
                }
                this.Close();
                return;
            }
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (this.txtResult.Text == "")
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    MessageBox.Show(this, this.ErrorMessage, "vATIS", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    this.txtResult.SelectAll();
                    this.txtResult.Focus();
                    return;
                }
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton bind Enter and Escape to the OK and Cancel buttons.
        /// ControlBox is false, so these buttons are the only way to close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new Label();
            this.txtResult = new TextBox();
            this.btnOKey = new Button();
            this.btnCancelu = new Button();
            base.SuspendLayout();
            this.lblText.AutoSize = true;
            this.lblText.Location = new Point(16, 16);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(80, 13);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "&File name:";
            this.txtResult.Location = new Point(18, 39);
            this.txtResult.MaxLength = 300;
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(245, 20);
            this.txtResult.TabIndex = 1;
            this.btnOKey.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOKey.Location = new Point(104, 67);
            this.btnOKey.Name = "btnOKey";
            this.btnOKey.Size = new System.Drawing.Size(75, 23);
            this.btnOKey.TabIndex = 2;
            this.btnOKey.Text = "OK";
            this.btnOKey.UseVisualStyleBackColor = true;
            this.btnOKey.Click += this.btnOKey_Click;
            this.btnCancelu.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelu.Location = new Point(187, 67);
            this.btnCancelu.Name = "btnCancelu";
            this.btnCancelu.Size = new System.Drawing.Size(75, 23);
            this.btnCancelu.TabIndex = 3;
            this.btnCancelu.Text = "Cancel";
            this.btnCancelu.UseVisualStyleBackColor = true;
            this.btnCancelu.Click += this.btnCancelu_Click;
            this.AcceptButton = this.btnOKey;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelu;
            this.ClientSize = new System.Drawing.Size(284, 106);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancelu);
            this.Controls.Add(this.btnOKey);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDialogSave";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save results";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblText;

        private System.Windows.Forms.Button btnOKey;

        private System.Windows.Forms.Button btnCancelu;

        public System.Windows.Forms.TextBox txtResult;
    }
    #endregion

}
