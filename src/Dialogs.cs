using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using vATIS.UI;

namespace A
{
    /// <summary>
    /// Borderless dark dialog with no taskbar entry, centred on its parent, drawn on a bordered
    /// panel. The dialogs below are built on it.
    /// </summary>
    public class DarkDialog : Form
    {
        internal BorderedPanel pnlMain = new BorderedPanel();

        public DarkDialog(int width, int height)
        {
            this.pnlMain.Dock = DockStyle.Fill;
            this.Controls.Add(this.pnlMain);
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ForeColor = Color.White;
            this.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ClientSize = new Size(width, height);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        internal Label AddLabel(string text, int x, int y, int width, int height)
        {
            Label label = new Label();
            label.Text = text;
            label.ForeColor = Color.FromArgb(192, 192, 192);
            label.Location = new Point(x, y);
            label.Size = new Size(width, height);
            this.pnlMain.Controls.Add(label);
            return label;
        }

        internal void AddField(string text, Control field, int y)
        {
            this.AddLabel(text, 16, y + 3, 96, 22);
            field.BackColor = Color.FromArgb(21, 21, 21);
            field.ForeColor = Color.White;
            field.Location = new Point(116, y);
            field.Size = new Size(170, 24);
            this.pnlMain.Controls.Add(field);
        }

        internal FlatButton AddButton(string text, DialogResult result, int x, int y)
        {
            FlatButton button = new FlatButton();
            button.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            button.Text = text;
            button.DialogResult = result;
            button.Location = new Point(x, y);
            button.Size = new Size(96, 30);
            this.pnlMain.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The elements the XPath selects in the program's data file, the one Connect reads; none
        /// when the file is missing.
        /// </summary>
        internal static IEnumerable<XmlElement> DataElements(string xpath)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS", "data.xml");
            if (!File.Exists(path))
            {
                return new XmlElement[0];
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(path);
            return document.SelectNodes(xpath).Cast<XmlElement>();
        }
    }

    /// <summary>
    /// Connect dialog. The rating items are the NetworkRating values in order, so SelectedIndex is
    /// the rating; the servers come from the data file's SERVER elements.
    /// </summary>
    public sealed class ConnectDialog : DarkDialog
    {
        public Panel em;

        public ComboBox cmbRating = new ComboBox();

        public TextBox txtNetworkId = new TextBox();

        public TextBox txtName = new TextBox();

        public TextBox txtPassword = new TextBox();

        public ComboBox cmbServer = new ComboBox();

        public ConnectDialog() : base(302, 230)
        {
            this.em = this.pnlMain;
            this.AddField("Name", this.txtName, 16);
            this.AddField("Network ID", this.txtNetworkId, 50);
            this.AddField("Password", this.txtPassword, 84);
            this.AddField("Rating", this.cmbRating, 118);
            this.AddField("Server", this.cmbServer, 152);
            this.txtPassword.PasswordChar = '*';
            this.cmbRating.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbServer.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (object rating in Enum.GetValues(typeof(Metacraft.Vatsim.Network.NetworkRating)))
            {
                this.cmbRating.Items.Add(rating);
            }
            this.cmbRating.SelectedIndex = 0;
            foreach (XmlElement server in DataElements("profiles/SERVER"))
            {
                this.cmbServer.Items.Add(new ServerItem(server.GetAttribute("Name"), server.GetAttribute("Address")));
            }
            if (this.cmbServer.Items.Count > 0)
            {
                this.cmbServer.SelectedIndex = 0;
            }
            this.AcceptButton = this.AddButton("OK", DialogResult.OK, 52, 188);
            this.CancelButton = this.AddButton("Cancel", DialogResult.Cancel, 154, 188);
        }
    }

    /// <summary>
    /// Message dialog: SetMessage sets what it shows, then the caller shows it.
    /// </summary>
    public sealed class MessageDialog : DarkDialog
    {
        private Label lblCaption;

        private Label lblText;

        private FlatButton btnClose;

        public MessageDialog() : base(360, 200)
        {
            this.lblCaption = this.AddLabel("", 16, 12, 328, 30);
            this.lblCaption.Font = new Font("Segoe UI", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCaption.ForeColor = Color.FromArgb(185, 74, 72);
            this.lblText = this.AddLabel("", 16, 48, 328, 100);
            this.lblText.ForeColor = Color.White;
            this.btnClose = this.AddButton("", DialogResult.OK, 132, 156);
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
        }

        /// <summary>
        /// The flag is accepted as the callers pass it (always true); what it chose is not known,
        /// so it changes nothing.
        /// </summary>
        public void SetMessage(string caption, string text, bool flag, string buttonText, float fontSize)
        {
            this.lblCaption.Text = caption;
            this.lblText.Text = text;
            this.lblText.Font = new Font("Segoe UI", fontSize, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnClose.Text = buttonText;
        }
    }

    /// <summary>
    /// Facility dialog: lists the facility codes of the data file, takes a typed one too, and on
    /// OK makes the code the current facility.
    /// </summary>
    public sealed class FacilityDialog : DarkDialog
    {
        private ComboBox cmbFacility = new ComboBox();

        public FacilityDialog() : base(302, 100)
        {
            this.AddField("Facility", this.cmbFacility, 16);
            foreach (XmlElement facility in DataElements("profiles/PROFILE/VATSIM"))
            {
                this.cmbFacility.Items.Add(facility.GetAttribute("ID"));
            }
            this.cmbFacility.Text = vATISCore.vShared.FacilityIcao;
            FlatButton btnOK = this.AddButton("OK", DialogResult.OK, 52, 56);
            btnOK.Click += this.btnOK_Click;
            this.AcceptButton = btnOK;
            this.CancelButton = this.AddButton("Cancel", DialogResult.Cancel, 154, 56);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            vATISCore.vShared.FacilityIcao = this.cmbFacility.Text;
        }
    }

    /// <summary>
    /// The window opened from QF's PauseVoice handler; what it held is not known, so it only closes.
    /// </summary>
    public sealed class PauseVoiceDialog : DarkDialog
    {
        public PauseVoiceDialog() : base(302, 120)
        {
            this.CancelButton = this.AddButton("Close", DialogResult.Cancel, 103, 76);
        }
    }

    /// <summary>
    /// Update notice: shows the newer version name read from the update file.
    /// </summary>
    public sealed class UpdateDialog : DarkDialog
    {
        public UpdateDialog() : base(305, 190)
        {
            Label lblVersion = this.AddLabel(QF.LatestVersionName, 16, 40, 273, 60);
            lblVersion.Font = new Font("Segoe UI", 36f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVersion.ForeColor = Color.FromArgb(117, 197, 184);
            lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            this.CancelButton = this.AddButton("Close", DialogResult.Cancel, 104, 130);
        }
    }

    /// <summary>
    /// Called once when the information first goes online. What it did is not known from its
    /// caller, so it does nothing.
    /// </summary>
    internal static class M
    {
        public static void A(Form f)
        {
        }
    }

    /// <summary>
    /// Combo item: shows its text and carries its value in Value.
    /// </summary>
    public sealed class ComboItem
    {
        private string text;

        public ComboItem(string text, string value)
        {
            this.text = text;
            this.Value = value;
        }

        public string Value { get; }

        public override string ToString()
        {
            return this.text;
        }
    }

    /// <summary>
    /// Server list item: shows its name and carries the host address.
    /// </summary>
    public sealed class ServerItem
    {
        private string name;

        public ServerItem(string name, string address)
        {
            this.name = name;
            this.Address = address;
        }

        public string Address { get; }

        public override string ToString()
        {
            return this.name;
        }
    }
}
