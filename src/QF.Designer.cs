using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using vATIS.UI;
namespace A
{
    public sealed partial class QF
        : Form
    {
        [DebuggerNonUserCode()]
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(QF));
            comboAtis = new MetroComboBox();
            tmrListener = new System.Windows.Forms.Timer(components);
            tmrDisconnectDelay = new System.Windows.Forms.Timer(components);
            tmrATIS = new System.Windows.Forms.Timer(components);
            lblClock = new FlatButton();
            lblActTitle = new FlatButton();
            lblActAirport = new FlatButton();
            pnlMain = new BorderedPanel();
            btnShowErrorLog = new FlatButton();
            lblConnectionInfo = new Label();
            GroupBox1 = new BorderedPanel();
            lstAtisLayout = new ListBox();
            lblAtisLayoutLength = new Label();
            btnPauseVoice = new FlatButton();
            GroupBox2 = new BorderedPanel();
            lstAtisPresets = new ListBox();
            pnlMetar = new BorderedPanel();
            boxMetar = new TextBox();
            lblAtisPresetLength = new Label();
            groupAtisText = new BorderedPanel();
            txtAtisText = new RichTextBox();
            btnConnect = new FlatToggleButton();
            btnDeleteVatis = new FlatButton();
            btnUpdate = new FlatButton();
            btnSaveVoice = new FlatToggleButton();
            btnSettings = new FlatToggleButton();
            tabMain = new FlatTabControl();
            Panel1 = new TabPage();
            GroupBox5 = new BorderedPanel();
            txtNotamManual = new RichTextBox();
            pnlInformation = new Panel();
            lblYourVersion = new DarkCheckBox();
            lblLastVersion = new DarkCheckBox();
            lblMinutes = new DarkCheckBox();
            lblHours = new DarkCheckBox();
            lblStatus = new DarkCheckBox();
            lblRefresh = new DarkCheckBox();
            MetroLabel3 = new Label();
            MetroLabel4 = new Label();
            lblMinutesValue = new Label();
            lblHoursValue = new Label();
            txtVatStatus = new Label();
            lblRefreshValue = new Label();
            MetroLabel2 = new Label();
            tabNotams = new TabPage();
            lblNotamLine7 = new DarkCheckBox();
            lblNotamLine6 = new DarkCheckBox();
            lblNotamLine5 = new DarkCheckBox();
            lblNotamLine3 = new DarkCheckBox();
            lblNotamLine2 = new DarkCheckBox();
            lblNotamLine4 = new DarkCheckBox();
            lblNotamLine1 = new DarkCheckBox();
            tabRemarks = new TabPage();
            tboxRemarks = new BorderedPanel();
            txtRemarks = new RichTextBox();
            lblManualNotams = new Label();
            MetroPanel2 = new TabPage();
            pnlSetting3 = new BorderedPanel();
            txtSetting3 = new TextBox();
            lblPresetNote = new DarkCheckBox();
            pnlSetting2 = new BorderedPanel();
            txtSetting2 = new TextBox();
            pnlSetting1 = new BorderedPanel();
            txtSetting1 = new TextBox();
            lblPresetLine6 = new DarkCheckBox();
            lblPresetLine5 = new DarkCheckBox();
            lblPresetAltLine6 = new DarkCheckBox();
            lblPresetLine4 = new DarkCheckBox();
            lblPresetAltLine5 = new DarkCheckBox();
            lblPresetLine3 = new DarkCheckBox();
            lblPresetAltLine4 = new DarkCheckBox();
            lblPresetLine2 = new DarkCheckBox();
            lblPresetAltLine3 = new DarkCheckBox();
            lblPresetLine1 = new DarkCheckBox();
            lblPresetAltLine2 = new DarkCheckBox();
            GroupBox3 = new TabPage();
            Label8 = new DarkCheckBox();
            btnPresetTest = new FlatButton();
            btnPresetRemove = new FlatButton();
            btnPresetInsert = new FlatButton();
            lblPresetPreview = new Label();
            comboKeyWords = new MetroComboBox();
            Label1 = new Label();
            lblCloudsHeight3 = new Label();
            pnlPositionWind = new BorderedPanel();
            txtPositionWind = new TextBox();
            Label6 = new DarkRadioButton();
            Label7 = new DarkRadioButton();
            lblPositionWind = new DarkCheckBox();
            Label9 = new Label();
            Label10 = new Label();
            pnlFor = new BorderedPanel();
            txtFor = new TextBox();
            Label11 = new DarkCheckBox();
            groupAddPreset = new BorderedPanel();
            txtAddPresetContent = new TextBox();
            lblPresetTitleCount = new Label();
            pnlAddPresetTitle = new BorderedPanel();
            txtAddPresetTitle = new TextBox();
            Label2 = new Label();
            btnCloseWindow = new FlatButton();
            btnMinimizeWindow = new FlatButton();
            btnDisconnect = new FlatButton();
            pnlMain.SuspendLayout();
            GroupBox1.SuspendLayout();
            GroupBox2.SuspendLayout();
            pnlMetar.SuspendLayout();
            groupAtisText.SuspendLayout();
            tabMain.SuspendLayout();
            Panel1.SuspendLayout();
            GroupBox5.SuspendLayout();
            pnlInformation.SuspendLayout();
            tabNotams.SuspendLayout();
            tabRemarks.SuspendLayout();
            tboxRemarks.SuspendLayout();
            MetroPanel2.SuspendLayout();
            pnlSetting3.SuspendLayout();
            pnlSetting2.SuspendLayout();
            pnlSetting1.SuspendLayout();
            GroupBox3.SuspendLayout();
            pnlPositionWind.SuspendLayout();
            pnlFor.SuspendLayout();
            groupAddPreset.SuspendLayout();
            pnlAddPresetTitle.SuspendLayout();
            SuspendLayout();
            // 
            // comboAtis
            // 
            comboAtis.BackColor = Color.FromArgb(32, 32, 32);
            comboAtis.FontSize = MetroComboBoxSize.Tall;
            comboAtis.FontWeight = MetroComboBoxWeight.Bold;
            comboAtis.ForeColor = Color.FromArgb(117, 197, 184);
            comboAtis.FormattingEnabled = true;
            comboAtis.IntegralHeight = false;
            comboAtis.ItemHeight = 45;
            comboAtis.Items.AddRange(new object[] { "ABE", "AEL", "ALQ", "ALS", "ANC", "AVL", "AYT", "BDL", "BED", "BLV", "BOG", "BOI", "BOS", "BTV", "BUR", "BWI", "BZN", "CAE", "CAS", "CDR", "CEC", "CHP", "CLE", "CMH", "CMI", "CPR" });
            comboAtis.Location = new Point(16, 14);
            comboAtis.MaxDropDownItems = 10;
            comboAtis.Name = "comboAtis";
            comboAtis.Size = new Size(63, 51);
            comboAtis.Style = MetroColorStyle.Teal;
            comboAtis.TabIndex = 0;
            comboAtis.Theme = MetroThemeStyle.Dark;
            comboAtis.UseCustomBackColor = true;
            comboAtis.UseSelectable = true;
            // 
            // tmrListener
            // 
            tmrListener.Enabled = true;
            tmrListener.Interval = 1000;
            tmrListener.Tick += new EventHandler(TimerListener);
            // 
            // tmrDisconnectDelay
            // 
            tmrDisconnectDelay.Enabled = true;
            tmrDisconnectDelay.Interval = 50;
            tmrDisconnectDelay.Tick += new EventHandler(TimerDisconnect);
            // 
            // tmrATIS
            // 
            tmrATIS.Enabled = true;
            tmrATIS.Interval = 25000;
            tmrATIS.Tick += new EventHandler(TimerATIS);
            // 
            // lblClock
            // 
            lblClock.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            lblClock.FlatAppearance.BorderSize = 0;
            lblClock.FlatAppearance.MouseDownBackColor = Color.Transparent;
            lblClock.FlatAppearance.MouseOverBackColor = Color.Transparent;
            lblClock.FlatStyle = FlatStyle.Flat;
            lblClock.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblClock.ForeColor = Color.FromArgb(117, 197, 184);
            lblClock.Location = new Point(476, 14);
            lblClock.Margin = new Padding(5);
            lblClock.Name = "lblClock";
            lblClock.Size = new Size(107, 51);
            lblClock.TabIndex = 3;
            lblClock.Text = "Connecting to Vatsim's Data";
            lblClock.UseVisualStyleBackColor = true;
            // 
            // lblActTitle
            // 
            lblActTitle.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            lblActTitle.FlatAppearance.BorderSize = 0;
            lblActTitle.FlatAppearance.MouseDownBackColor = Color.Transparent;
            lblActTitle.FlatAppearance.MouseOverBackColor = Color.Transparent;
            lblActTitle.FlatStyle = FlatStyle.Flat;
            lblActTitle.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblActTitle.ForeColor = Color.FromArgb(117, 197, 184);
            lblActTitle.Location = new Point(285, 14);
            lblActTitle.Margin = new Padding(5);
            lblActTitle.Name = "lblActTitle";
            lblActTitle.Size = new Size(176, 51);
            lblActTitle.TabIndex = 2;
            lblActTitle.Text = "Connecting to Vatsim's Data";
            lblActTitle.UseVisualStyleBackColor = true;
            // 
            // lblActAirport
            // 
            lblActAirport.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            lblActAirport.FlatAppearance.BorderSize = 0;
            lblActAirport.FlatAppearance.MouseDownBackColor = Color.Transparent;
            lblActAirport.FlatAppearance.MouseOverBackColor = Color.Transparent;
            lblActAirport.FlatStyle = FlatStyle.Flat;
            lblActAirport.Font = new Font("Tahoma", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblActAirport.ForeColor = Color.FromArgb(185, 74, 72);
            lblActAirport.Location = new Point(94, 14);
            lblActAirport.Margin = new Padding(5);
            lblActAirport.Name = "lblActAirport";
            lblActAirport.Size = new Size(176, 51);
            lblActAirport.TabIndex = 1;
            lblActAirport.Text = "Connecting to Vatsim's Data";
            lblActAirport.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(btnShowErrorLog);
            pnlMain.Controls.Add(lblConnectionInfo);
            pnlMain.Controls.Add(GroupBox1);
            pnlMain.Controls.Add(lblAtisLayoutLength);
            pnlMain.Controls.Add(btnPauseVoice);
            pnlMain.Controls.Add(GroupBox2);
            pnlMain.Controls.Add(pnlMetar);
            pnlMain.Controls.Add(lblAtisPresetLength);
            pnlMain.Controls.Add(groupAtisText);
            pnlMain.Controls.Add(btnConnect);
            pnlMain.Controls.Add(btnDeleteVatis);
            pnlMain.Controls.Add(btnUpdate);
            pnlMain.Controls.Add(btnSaveVoice);
            pnlMain.Controls.Add(btnSettings);
            pnlMain.Controls.Add(tabMain);
            pnlMain.Controls.Add(groupAddPreset);
            pnlMain.Controls.Add(lblPresetTitleCount);
            pnlMain.Controls.Add(pnlAddPresetTitle);
            pnlMain.Controls.Add(Label2);
            pnlMain.Controls.Add(btnCloseWindow);
            pnlMain.Controls.Add(btnMinimizeWindow);
            pnlMain.Controls.Add(btnDisconnect);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(794, 572);
            pnlMain.TabIndex = 27;
            // 
            // btnShowErrorLog
            // 
            btnShowErrorLog.BackColor = Color.FromArgb(32, 32, 32);
            btnShowErrorLog.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnShowErrorLog.FlatAppearance.BorderSize = 0;
            btnShowErrorLog.FlatStyle = FlatStyle.Flat;
            btnShowErrorLog.Font = new Font("Tahoma", 8f);
            btnShowErrorLog.ForeColor = Color.White;
            btnShowErrorLog.Location = new Point(628, 42);
            btnShowErrorLog.Margin = new Padding(5);
            btnShowErrorLog.Name = "btnShowErrorLog";
            btnShowErrorLog.Size = new Size(147, 23);
            btnShowErrorLog.TabIndex = 39;
            btnShowErrorLog.Text = "Show Error Log";
            btnShowErrorLog.UseVisualStyleBackColor = false;
            btnShowErrorLog.Visible = false;
            btnShowErrorLog.Click += new EventHandler(ShowErrorLogForm);
            // 
            // lblConnectionInfo
            // 
            lblConnectionInfo.AutoSize = true;
            lblConnectionInfo.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblConnectionInfo.ForeColor = Color.White;
            lblConnectionInfo.Location = new Point(455, 540);
            lblConnectionInfo.Name = "lblConnectionInfo";
            lblConnectionInfo.Size = new Size(55, 13);
            lblConnectionInfo.TabIndex = 38;
            lblConnectionInfo.Text = "Disconnected";
            lblConnectionInfo.TextAlign = ContentAlignment.MiddleLeft;
            lblConnectionInfo.Visible = false;
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(lstAtisLayout);
            GroupBox1.Location = new Point(15, 98);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(94, 271);
            GroupBox1.TabIndex = 15;
            // 
            // lstAtisLayout
            // 
            lstAtisLayout.BackColor = Color.FromArgb(32, 32, 32);
            lstAtisLayout.BorderStyle = BorderStyle.None;
            lstAtisLayout.DrawMode = DrawMode.OwnerDrawFixed;
            lstAtisLayout.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstAtisLayout.ForeColor = Color.White;
            lstAtisLayout.FormattingEnabled = true;
            lstAtisLayout.ItemHeight = 15;
            lstAtisLayout.Location = new Point(6, 6);
            lstAtisLayout.Name = "lstAtisLayout";
            lstAtisLayout.SelectionMode = SelectionMode.MultiSimple;
            lstAtisLayout.Size = new Size(83, 255);
            lstAtisLayout.TabIndex = 1;
            // 
            // lblAtisLayoutLength
            // 
            lblAtisLayoutLength.AutoSize = true;
            lblAtisLayoutLength.BackColor = Color.FromArgb(32, 32, 32);
            lblAtisLayoutLength.Font = new Font("Tahoma", 8.25f);
            lblAtisLayoutLength.ForeColor = Color.White;
            lblAtisLayoutLength.ImeMode = ImeMode.NoControl;
            lblAtisLayoutLength.Location = new Point(35, 77);
            lblAtisLayoutLength.Name = "lblAtisLayoutLength";
            lblAtisLayoutLength.Size = new Size(55, 13);
            lblAtisLayoutLength.TabIndex = 13;
            lblAtisLayoutLength.Text = "0 / 26 Char";
            // 
            // btnPauseVoice
            // 
            btnPauseVoice.BackColor = Color.FromArgb(32, 32, 32);
            btnPauseVoice.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnPauseVoice.FlatAppearance.BorderSize = 0;
            btnPauseVoice.FlatStyle = FlatStyle.Flat;
            btnPauseVoice.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnPauseVoice.ForeColor = Color.White;
            btnPauseVoice.Location = new Point(706, 14);
            btnPauseVoice.Margin = new Padding(5);
            btnPauseVoice.Name = "btnPauseVoice";
            btnPauseVoice.Size = new Size(19, 23);
            btnPauseVoice.TabIndex = 36;
            btnPauseVoice.Text = "";
            btnPauseVoice.UseVisualStyleBackColor = false;
            btnPauseVoice.Click += new EventHandler(PauseVoice);
            // 
            // GroupBox2
            // 
            GroupBox2.Controls.Add(lstAtisPresets);
            GroupBox2.Location = new Point(118, 98);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new Size(94, 271);
            GroupBox2.TabIndex = 14;
            // 
            // lstAtisPresets
            // 
            lstAtisPresets.BackColor = Color.FromArgb(32, 32, 32);
            lstAtisPresets.BorderStyle = BorderStyle.None;
            lstAtisPresets.DrawMode = DrawMode.OwnerDrawFixed;
            lstAtisPresets.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstAtisPresets.ForeColor = Color.White;
            lstAtisPresets.FormattingEnabled = true;
            lstAtisPresets.ItemHeight = 15;
            lstAtisPresets.Location = new Point(5, 6);
            lstAtisPresets.Name = "lstAtisPresets";
            lstAtisPresets.SelectionMode = SelectionMode.MultiSimple;
            lstAtisPresets.Size = new Size(83, 255);
            lstAtisPresets.TabIndex = 0;
            // 
            // pnlMetar
            // 
            pnlMetar.Controls.Add(boxMetar);
            pnlMetar.Location = new Point(15, 376);
            pnlMetar.Name = "pnlMetar";
            pnlMetar.Size = new Size(762, 27);
            pnlMetar.TabIndex = 35;
            // 
            // boxMetar
            // 
            boxMetar.BackColor = Color.FromArgb(32, 32, 32);
            boxMetar.BorderStyle = BorderStyle.None;
            boxMetar.CausesValidation = false;
            boxMetar.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            boxMetar.ForeColor = Color.White;
            boxMetar.Location = new Point(4, 6);
            boxMetar.Name = "boxMetar";
            boxMetar.ReadOnly = true;
            boxMetar.Size = new Size(754, 16);
            boxMetar.TabIndex = 0;
            // 
            // lblAtisPresetLength
            // 
            lblAtisPresetLength.AutoSize = true;
            lblAtisPresetLength.BackColor = Color.FromArgb(32, 32, 32);
            lblAtisPresetLength.Font = new Font("Tahoma", 8.25f);
            lblAtisPresetLength.ForeColor = Color.White;
            lblAtisPresetLength.ImeMode = ImeMode.NoControl;
            lblAtisPresetLength.Location = new Point(135, 77);
            lblAtisPresetLength.Name = "lblAtisPresetLength";
            lblAtisPresetLength.Size = new Size(61, 13);
            lblAtisPresetLength.TabIndex = 12;
            lblAtisPresetLength.Text = "0 / 2300 B";
            // 
            // groupAtisText
            // 
            groupAtisText.Controls.Add(txtAtisText);
            groupAtisText.Location = new Point(250, 413);
            groupAtisText.Name = "groupAtisText";
            groupAtisText.Size = new Size(528, 105);
            groupAtisText.TabIndex = 34;
            // 
            // txtAtisText
            // 
            txtAtisText.BackColor = Color.FromArgb(32, 32, 32);
            txtAtisText.BorderStyle = BorderStyle.None;
            txtAtisText.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAtisText.ForeColor = Color.White;
            txtAtisText.Location = new Point(4, 4);
            txtAtisText.Name = "txtAtisText";
            txtAtisText.ReadOnly = true;
            txtAtisText.ScrollBars = RichTextBoxScrollBars.Vertical;
            txtAtisText.Size = new Size(519, 96);
            txtAtisText.TabIndex = 0;
            txtAtisText.Text = "";
            // 
            // btnConnect
            // 
            btnConnect.Appearance = Appearance.Button;
            btnConnect.AutoSize = true;
            btnConnect.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnConnect.FlatAppearance.BorderSize = 0;
            btnConnect.FlatAppearance.CheckedBackColor = Color.FromArgb(0, 64, 64);
            btnConnect.FlatStyle = FlatStyle.Flat;
            btnConnect.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnConnect.ForeColor = Color.White;
            btnConnect.Location = new Point(227, 535);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(83, 23);
            btnConnect.TabIndex = 33;
            btnConnect.Text = "Connect";
            btnConnect.TextAlign = ContentAlignment.MiddleCenter;
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.CheckedChanged += new EventHandler(UserServer);
            // 
            // btnDeleteVatis
            // 
            btnDeleteVatis.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnDeleteVatis.FlatAppearance.BorderSize = 0;
            btnDeleteVatis.FlatStyle = FlatStyle.Flat;
            btnDeleteVatis.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnDeleteVatis.ForeColor = Color.White;
            btnDeleteVatis.Location = new Point(651, 535);
            btnDeleteVatis.Margin = new Padding(5);
            btnDeleteVatis.Name = "btnDeleteVatis";
            btnDeleteVatis.Size = new Size(127, 23);
            btnDeleteVatis.TabIndex = 32;
            btnDeleteVatis.Text = "Delete vATIS";
            btnDeleteVatis.UseVisualStyleBackColor = true;
            btnDeleteVatis.Click += new EventHandler(DeleteVatis);
            // 
            // btnUpdate
            // 
            btnUpdate.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnUpdate.FlatAppearance.BorderSize = 0;
            btnUpdate.FlatStyle = FlatStyle.Flat;
            btnUpdate.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnUpdate.ForeColor = Color.White;
            btnUpdate.Location = new Point(320, 535);
            btnUpdate.Margin = new Padding(5);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(130, 23);
            btnUpdate.TabIndex = 31;
            btnUpdate.Text = "Update";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += new EventHandler(UpdateAtis);
            // 
            // btnSaveVoice
            // 
            btnSaveVoice.Appearance = Appearance.Button;
            btnSaveVoice.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnSaveVoice.FlatAppearance.BorderSize = 0;
            btnSaveVoice.FlatAppearance.CheckedBackColor = Color.FromArgb(0, 64, 64);
            btnSaveVoice.FlatStyle = FlatStyle.Flat;
            btnSaveVoice.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnSaveVoice.ForeColor = Color.White;
            btnSaveVoice.Location = new Point(121, 535);
            btnSaveVoice.Margin = new Padding(5);
            btnSaveVoice.Name = "btnSaveVoice";
            btnSaveVoice.Size = new Size(96, 23);
            btnSaveVoice.TabIndex = 29;
            btnSaveVoice.Text = "Save Voice";
            btnSaveVoice.TextAlign = ContentAlignment.MiddleCenter;
            btnSaveVoice.UseVisualStyleBackColor = true;
            btnSaveVoice.CheckedChanged += new EventHandler(SaveVoice);
            // 
            // btnSettings
            // 
            btnSettings.Appearance = Appearance.Button;
            btnSettings.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnSettings.FlatAppearance.BorderSize = 0;
            btnSettings.FlatAppearance.CheckedBackColor = Color.FromArgb(0, 64, 64);
            btnSettings.FlatStyle = FlatStyle.Flat;
            btnSettings.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnSettings.ForeColor = Color.White;
            btnSettings.Location = new Point(15, 535);
            btnSettings.Margin = new Padding(5);
            btnSettings.Name = "btnSettings";
            btnSettings.Size = new Size(96, 23);
            btnSettings.TabIndex = 28;
            btnSettings.Text = "Show Settings";
            btnSettings.TextAlign = ContentAlignment.MiddleCenter;
            btnSettings.UseVisualStyleBackColor = true;
            btnSettings.CheckedChanged += new EventHandler(ShowSettingsForm);
            // 
            // tabMain
            // 
            tabMain.Controls.Add(Panel1);
            tabMain.Controls.Add(tabNotams);
            tabMain.Controls.Add(tabRemarks);
            tabMain.Controls.Add(MetroPanel2);
            tabMain.Controls.Add(GroupBox3);
            tabMain.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            tabMain.Location = new Point(218, 80);
            tabMain.Palette = TabPalette.Default;
            tabMain.Name = "tabMain";
            tabMain.SelectedIndex = 0;
            tabMain.Size = new Size(560, 290);
            tabMain.TabIndex = 2;
            // 
            // Panel1
            // 
            Panel1.BackColor = Color.FromArgb(21, 21, 21);
            Panel1.Controls.Add(GroupBox5);
            Panel1.Controls.Add(pnlInformation);
            Panel1.Controls.Add(MetroLabel2);
            Panel1.ForeColor = Color.White;
            Panel1.Location = new Point(4, 25);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(552, 261);
            Panel1.TabIndex = 0;
            Panel1.Text = "Real World Data";
            // 
            // GroupBox5
            // 
            GroupBox5.BackColor = Color.FromArgb(32, 32, 32);
            GroupBox5.Controls.Add(txtNotamManual);
            GroupBox5.Location = new Point(12, 33);
            GroupBox5.Name = "GroupBox5";
            GroupBox5.Size = new Size(528, 171);
            GroupBox5.TabIndex = 41;
            // 
            // txtNotamManual
            // 
            txtNotamManual.BackColor = Color.FromArgb(32, 32, 32);
            txtNotamManual.BorderStyle = BorderStyle.None;
            txtNotamManual.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtNotamManual.ForeColor = Color.White;
            txtNotamManual.Location = new Point(4, 4);
            txtNotamManual.Name = "txtNotamManual";
            txtNotamManual.Size = new Size(520, 163);
            txtNotamManual.TabIndex = 0;
            txtNotamManual.Text = "";
            // 
            // pnlInformation
            // 
            pnlInformation.Controls.Add(lblYourVersion);
            pnlInformation.Controls.Add(lblLastVersion);
            pnlInformation.Controls.Add(lblMinutes);
            pnlInformation.Controls.Add(lblHours);
            pnlInformation.Controls.Add(lblStatus);
            pnlInformation.Controls.Add(lblRefresh);
            pnlInformation.Controls.Add(MetroLabel3);
            pnlInformation.Controls.Add(MetroLabel4);
            pnlInformation.Controls.Add(lblMinutesValue);
            pnlInformation.Controls.Add(lblHoursValue);
            pnlInformation.Controls.Add(txtVatStatus);
            pnlInformation.Controls.Add(lblRefreshValue);
            pnlInformation.Location = new Point(3, 210);
            pnlInformation.Name = "pnlInformation";
            pnlInformation.Size = new Size(545, 48);
            pnlInformation.TabIndex = 40;
            // 
            // lblYourVersion
            // 
            lblYourVersion.DrawBorder = false;
            lblYourVersion.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblYourVersion.Location = new Point(388, 25);
            lblYourVersion.Name = "lblYourVersion";
            lblYourVersion.Size = new Size(43, 20);
            lblYourVersion.TabIndex = 43;
            lblYourVersion.Text = "Your Version";
            // 
            // lblLastVersion
            // 
            lblLastVersion.DrawBorder = false;
            lblLastVersion.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblLastVersion.Location = new Point(388, 3);
            lblLastVersion.Name = "lblLastVersion";
            lblLastVersion.Size = new Size(43, 20);
            lblLastVersion.TabIndex = 42;
            lblLastVersion.Text = "Last Version";
            // 
            // lblMinutes
            // 
            lblMinutes.DrawBorder = false;
            lblMinutes.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMinutes.Location = new Point(186, 25);
            lblMinutes.Name = "lblMinutes";
            lblMinutes.Size = new Size(78, 20);
            lblMinutes.TabIndex = 42;
            lblMinutes.Text = "Minutes";
            // 
            // lblHours
            // 
            lblHours.DrawBorder = false;
            lblHours.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblHours.Location = new Point(186, 3);
            lblHours.Name = "lblHours";
            lblHours.Size = new Size(49, 20);
            lblHours.TabIndex = 42;
            lblHours.Text = "Hours";
            // 
            // lblStatus
            // 
            lblStatus.DrawBorder = false;
            lblStatus.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblStatus.Location = new Point(9, 25);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(60, 20);
            lblStatus.TabIndex = 41;
            lblStatus.Text = "Status";
            // 
            // lblRefresh
            // 
            lblRefresh.DrawBorder = false;
            lblRefresh.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRefresh.Location = new Point(9, 3);
            lblRefresh.Name = "lblRefresh";
            lblRefresh.Size = new Size(41, 20);
            lblRefresh.TabIndex = 12;
            lblRefresh.Text = "Refresh";
            // 
            // MetroLabel3
            // 
            MetroLabel3.AutoSize = true;
            MetroLabel3.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            MetroLabel3.ImeMode = ImeMode.NoControl;
            MetroLabel3.Location = new Point(428, 29);
            MetroLabel3.Name = "MetroLabel3";
            MetroLabel3.Size = new Size(109, 13);
            MetroLabel3.TabIndex = 11;
            MetroLabel3.Text = "Window Status Here";
            // 
            // MetroLabel4
            // 
            MetroLabel4.AutoSize = true;
            MetroLabel4.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            MetroLabel4.ImeMode = ImeMode.NoControl;
            MetroLabel4.Location = new Point(428, 7);
            MetroLabel4.Name = "MetroLabel4";
            MetroLabel4.Size = new Size(109, 13);
            MetroLabel4.TabIndex = 10;
            MetroLabel4.Text = "Window Status Here";
            // 
            // lblMinutesValue
            // 
            lblMinutesValue.AutoSize = true;
            lblMinutesValue.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMinutesValue.ImeMode = ImeMode.NoControl;
            lblMinutesValue.Location = new Point(264, 29);
            lblMinutesValue.Name = "lblMinutesValue";
            lblMinutesValue.Size = new Size(109, 13);
            lblMinutesValue.TabIndex = 9;
            lblMinutesValue.Text = "Window Status Here";
            // 
            // lblHoursValue
            // 
            lblHoursValue.AutoSize = true;
            lblHoursValue.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblHoursValue.ImeMode = ImeMode.NoControl;
            lblHoursValue.Location = new Point(233, 7);
            lblHoursValue.Name = "lblHoursValue";
            lblHoursValue.Size = new Size(109, 13);
            lblHoursValue.TabIndex = 8;
            lblHoursValue.Text = "Window Status Here";
            // 
            // txtVatStatus
            // 
            txtVatStatus.AutoSize = true;
            txtVatStatus.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtVatStatus.ImeMode = ImeMode.NoControl;
            txtVatStatus.Location = new Point(67, 29);
            txtVatStatus.Name = "txtVatStatus";
            txtVatStatus.Size = new Size(109, 13);
            txtVatStatus.TabIndex = 7;
            txtVatStatus.Text = "Window Status Here";
            // 
            // lblRefreshValue
            // 
            lblRefreshValue.AutoSize = true;
            lblRefreshValue.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRefreshValue.ImeMode = ImeMode.NoControl;
            lblRefreshValue.Location = new Point(48, 7);
            lblRefreshValue.Name = "lblRefreshValue";
            lblRefreshValue.Size = new Size(109, 13);
            lblRefreshValue.TabIndex = 6;
            lblRefreshValue.Text = "Window Status Here";
            // 
            // MetroLabel2
            // 
            MetroLabel2.AutoSize = true;
            MetroLabel2.ImeMode = ImeMode.NoControl;
            MetroLabel2.Location = new Point(9, 11);
            MetroLabel2.Name = "MetroLabel2";
            MetroLabel2.Size = new Size(175, 13);
            MetroLabel2.TabIndex = 37;
            MetroLabel2.Text = "Current Status of the vATIS Window:";
            // 
            // tabNotams
            // 
            tabNotams.BackColor = Color.FromArgb(21, 21, 21);
            tabNotams.Controls.Add(lblNotamLine7);
            tabNotams.Controls.Add(lblNotamLine6);
            tabNotams.Controls.Add(lblNotamLine5);
            tabNotams.Controls.Add(lblNotamLine3);
            tabNotams.Controls.Add(lblNotamLine2);
            tabNotams.Controls.Add(lblNotamLine4);
            tabNotams.Controls.Add(lblNotamLine1);
            tabNotams.ForeColor = Color.White;
            tabNotams.Location = new Point(4, 25);
            tabNotams.Name = "tabNotams";
            tabNotams.Size = new Size(552, 261);
            tabNotams.TabIndex = 1;
            tabNotams.Text = "NOTAM's";
            // 
            // lblNotamLine7
            // 
            lblNotamLine7.DrawBorder = false;
            lblNotamLine7.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNotamLine7.Location = new Point(17, 208);
            lblNotamLine7.Name = "lblNotamLine7";
            lblNotamLine7.Size = new Size(500, 23);
            lblNotamLine7.TabIndex = 6;
            lblNotamLine7.Text = "Insert NOTAM's into ATIS";
            // 
            // lblNotamLine6
            // 
            lblNotamLine6.DrawBorder = false;
            lblNotamLine6.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNotamLine6.Location = new Point(17, 176);
            lblNotamLine6.Name = "lblNotamLine6";
            lblNotamLine6.Size = new Size(500, 23);
            lblNotamLine6.TabIndex = 5;
            lblNotamLine6.Text = "METAR Remarks";
            // 
            // lblNotamLine5
            // 
            lblNotamLine5.DrawBorder = false;
            lblNotamLine5.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNotamLine5.Location = new Point(17, 144);
            lblNotamLine5.Name = "lblNotamLine5";
            lblNotamLine5.Size = new Size(500, 23);
            lblNotamLine5.TabIndex = 4;
            lblNotamLine5.Text = "NOTAM 5";
            // 
            // lblNotamLine3
            // 
            lblNotamLine3.DrawBorder = false;
            lblNotamLine3.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNotamLine3.Location = new Point(17, 80);
            lblNotamLine3.Name = "lblNotamLine3";
            lblNotamLine3.Size = new Size(500, 23);
            lblNotamLine3.TabIndex = 3;
            lblNotamLine3.Text = "NOTAM 3";
            // 
            // lblNotamLine2
            // 
            lblNotamLine2.DrawBorder = false;
            lblNotamLine2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNotamLine2.Location = new Point(17, 48);
            lblNotamLine2.Name = "lblNotamLine2";
            lblNotamLine2.Size = new Size(500, 23);
            lblNotamLine2.TabIndex = 2;
            lblNotamLine2.Text = "NOTAM 2";
            // 
            // lblNotamLine4
            // 
            lblNotamLine4.DrawBorder = false;
            lblNotamLine4.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNotamLine4.Location = new Point(17, 112);
            lblNotamLine4.Name = "lblNotamLine4";
            lblNotamLine4.Size = new Size(500, 23);
            lblNotamLine4.TabIndex = 1;
            lblNotamLine4.Text = "NOTAM 4";
            // 
            // lblNotamLine1
            // 
            lblNotamLine1.DrawBorder = false;
            lblNotamLine1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNotamLine1.Location = new Point(17, 16);
            lblNotamLine1.Name = "lblNotamLine1";
            lblNotamLine1.Size = new Size(500, 23);
            lblNotamLine1.TabIndex = 0;
            lblNotamLine1.Text = "NOTAM 1";
            // 
            // tabRemarks
            // 
            tabRemarks.BackColor = Color.FromArgb(21, 21, 21);
            tabRemarks.Controls.Add(tboxRemarks);
            tabRemarks.Controls.Add(lblManualNotams);
            tabRemarks.ForeColor = Color.White;
            tabRemarks.Location = new Point(4, 25);
            tabRemarks.Name = "tabRemarks";
            tabRemarks.Size = new Size(552, 261);
            tabRemarks.TabIndex = 2;
            tabRemarks.Text = "Manual NOTAMs";
            // 
            // tboxRemarks
            // 
            tboxRemarks.BackColor = Color.FromArgb(32, 32, 32);
            tboxRemarks.Controls.Add(txtRemarks);
            tboxRemarks.Location = new Point(12, 33);
            tboxRemarks.Name = "tboxRemarks";
            tboxRemarks.Size = new Size(528, 213);
            tboxRemarks.TabIndex = 42;
            // 
            // txtRemarks
            // 
            txtRemarks.BackColor = Color.FromArgb(32, 32, 32);
            txtRemarks.BorderStyle = BorderStyle.None;
            txtRemarks.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtRemarks.ForeColor = Color.White;
            txtRemarks.Location = new Point(4, 4);
            txtRemarks.Name = "txtRemarks";
            txtRemarks.Size = new Size(520, 206);
            txtRemarks.TabIndex = 0;
            txtRemarks.Text = "";
            // 
            // lblManualNotams
            // 
            lblManualNotams.AutoSize = true;
            lblManualNotams.ImeMode = ImeMode.NoControl;
            lblManualNotams.Location = new Point(9, 11);
            lblManualNotams.Name = "lblManualNotams";
            lblManualNotams.Size = new Size(97, 13);
            lblManualNotams.TabIndex = 2;
            lblManualNotams.Text = "Use Manual NOTAM's Remarks";
            // 
            // MetroPanel2
            // 
            MetroPanel2.BackColor = Color.FromArgb(21, 21, 21);
            MetroPanel2.Controls.Add(pnlSetting3);
            MetroPanel2.Controls.Add(lblPresetNote);
            MetroPanel2.Controls.Add(pnlSetting2);
            MetroPanel2.Controls.Add(pnlSetting1);
            MetroPanel2.Controls.Add(lblPresetLine6);
            MetroPanel2.Controls.Add(lblPresetLine5);
            MetroPanel2.Controls.Add(lblPresetAltLine6);
            MetroPanel2.Controls.Add(lblPresetLine4);
            MetroPanel2.Controls.Add(lblPresetAltLine5);
            MetroPanel2.Controls.Add(lblPresetLine3);
            MetroPanel2.Controls.Add(lblPresetAltLine4);
            MetroPanel2.Controls.Add(lblPresetLine2);
            MetroPanel2.Controls.Add(lblPresetAltLine3);
            MetroPanel2.Controls.Add(lblPresetLine1);
            MetroPanel2.Controls.Add(lblPresetAltLine2);
            MetroPanel2.ForeColor = Color.White;
            MetroPanel2.Location = new Point(4, 25);
            MetroPanel2.Name = "MetroPanel2";
            MetroPanel2.Size = new Size(552, 261);
            MetroPanel2.TabIndex = 3;
            MetroPanel2.Text = "Presets";
            // 
            // pnlSetting3
            // 
            pnlSetting3.Controls.Add(txtSetting3);
            pnlSetting3.Location = new Point(399, 209);
            pnlSetting3.Name = "pnlSetting3";
            pnlSetting3.Size = new Size(141, 20);
            pnlSetting3.TabIndex = 9;
            // 
            // txtSetting3
            // 
            txtSetting3.BackColor = Color.FromArgb(21, 21, 21);
            txtSetting3.BorderStyle = BorderStyle.None;
            txtSetting3.CharacterCasing = CharacterCasing.Upper;
            txtSetting3.ForeColor = Color.White;
            txtSetting3.Location = new Point(3, 3);
            txtSetting3.Name = "txtSetting3";
            txtSetting3.Size = new Size(135, 13);
            txtSetting3.TabIndex = 10;
            // 
            // lblPresetNote
            // 
            lblPresetNote.DrawBorder = false;
            lblPresetNote.Location = new Point(17, 215);
            lblPresetNote.Name = "lblPresetNote";
            lblPresetNote.Size = new Size(511, 23);
            lblPresetNote.TabIndex = 8;
            lblPresetNote.Text = "Preset note";
            // 
            // pnlSetting2
            // 
            pnlSetting2.Controls.Add(txtSetting2);
            pnlSetting2.Location = new Point(340, 80);
            pnlSetting2.Name = "pnlSetting2";
            pnlSetting2.Size = new Size(55, 20);
            pnlSetting2.TabIndex = 7;
            // 
            // txtSetting2
            // 
            txtSetting2.BackColor = Color.FromArgb(21, 21, 21);
            txtSetting2.BorderStyle = BorderStyle.None;
            txtSetting2.CharacterCasing = CharacterCasing.Upper;
            txtSetting2.ForeColor = Color.White;
            txtSetting2.Location = new Point(3, 3);
            txtSetting2.MaxLength = 7;
            txtSetting2.Name = "txtSetting2";
            txtSetting2.Size = new Size(50, 13);
            txtSetting2.TabIndex = 10;
            // 
            // pnlSetting1
            // 
            pnlSetting1.Controls.Add(txtSetting1);
            pnlSetting1.Location = new Point(179, 80);
            pnlSetting1.Name = "pnlSetting1";
            pnlSetting1.Size = new Size(140, 20);
            pnlSetting1.TabIndex = 6;
            // 
            // txtSetting1
            // 
            txtSetting1.BackColor = Color.FromArgb(21, 21, 21);
            txtSetting1.BorderStyle = BorderStyle.None;
            txtSetting1.CharacterCasing = CharacterCasing.Upper;
            txtSetting1.ForeColor = Color.White;
            txtSetting1.Location = new Point(4, 3);
            txtSetting1.Name = "txtSetting1";
            txtSetting1.Size = new Size(133, 13);
            txtSetting1.TabIndex = 0;
            // 
            // lblPresetLine6
            // 
            lblPresetLine6.DrawBorder = false;
            lblPresetLine6.Location = new Point(17, 182);
            lblPresetLine6.Name = "lblPresetLine6";
            lblPresetLine6.Size = new Size(486, 23);
            lblPresetLine6.TabIndex = 5;
            lblPresetLine6.Text = "Preset line 6";
            // 
            // lblPresetLine5
            // 
            lblPresetLine5.DrawBorder = false;
            lblPresetLine5.Location = new Point(17, 148);
            lblPresetLine5.Name = "lblPresetLine5";
            lblPresetLine5.Size = new Size(511, 23);
            lblPresetLine5.TabIndex = 4;
            lblPresetLine5.Text = "Preset line 5";
            // 
            // lblPresetAltLine6
            // 
            lblPresetAltLine6.DrawBorder = false;
            lblPresetAltLine6.Location = new Point(17, 182);
            lblPresetAltLine6.Name = "lblPresetAltLine6";
            lblPresetAltLine6.Size = new Size(486, 23);
            lblPresetAltLine6.TabIndex = 5;
            lblPresetAltLine6.Text = "Preset option 6";
            // 
            // lblPresetLine4
            // 
            lblPresetLine4.DrawBorder = false;
            lblPresetLine4.Location = new Point(17, 114);
            lblPresetLine4.Name = "lblPresetLine4";
            lblPresetLine4.Size = new Size(511, 23);
            lblPresetLine4.TabIndex = 3;
            lblPresetLine4.Text = "Preset line 4";
            // 
            // lblPresetAltLine5
            // 
            lblPresetAltLine5.DrawBorder = false;
            lblPresetAltLine5.Location = new Point(17, 148);
            lblPresetAltLine5.Name = "lblPresetAltLine5";
            lblPresetAltLine5.Size = new Size(511, 23);
            lblPresetAltLine5.TabIndex = 4;
            lblPresetAltLine5.Text = "Preset line 5";
            // 
            // lblPresetLine3
            // 
            lblPresetLine3.DrawBorder = false;
            lblPresetLine3.Location = new Point(17, 80);
            lblPresetLine3.Name = "lblPresetLine3";
            lblPresetLine3.Size = new Size(486, 23);
            lblPresetLine3.TabIndex = 2;
            lblPresetLine3.Text = "Preset line 3";
            // 
            // lblPresetAltLine4
            // 
            lblPresetAltLine4.DrawBorder = false;
            lblPresetAltLine4.Location = new Point(17, 114);
            lblPresetAltLine4.Name = "lblPresetAltLine4";
            lblPresetAltLine4.Size = new Size(511, 23);
            lblPresetAltLine4.TabIndex = 3;
            lblPresetAltLine4.Text = "Preset line 4";
            // 
            // lblPresetLine2
            // 
            lblPresetLine2.DrawBorder = false;
            lblPresetLine2.Location = new Point(17, 47);
            lblPresetLine2.Name = "lblPresetLine2";
            lblPresetLine2.Size = new Size(486, 23);
            lblPresetLine2.TabIndex = 1;
            lblPresetLine2.Text = "Preset line 2";
            // 
            // lblPresetAltLine3
            // 
            lblPresetAltLine3.DrawBorder = false;
            lblPresetAltLine3.Location = new Point(17, 80);
            lblPresetAltLine3.Name = "lblPresetAltLine3";
            lblPresetAltLine3.Size = new Size(486, 23);
            lblPresetAltLine3.TabIndex = 2;
            lblPresetAltLine3.Text = "Preset option 3";
            // 
            // lblPresetLine1
            // 
            lblPresetLine1.DrawBorder = false;
            lblPresetLine1.Location = new Point(17, 16);
            lblPresetLine1.Name = "lblPresetLine1";
            lblPresetLine1.Size = new Size(486, 23);
            lblPresetLine1.TabIndex = 0;
            lblPresetLine1.Text = "Preset line 1";
            // 
            // lblPresetAltLine2
            // 
            lblPresetAltLine2.DrawBorder = false;
            lblPresetAltLine2.Location = new Point(17, 46);
            lblPresetAltLine2.Name = "lblPresetAltLine2";
            lblPresetAltLine2.Size = new Size(486, 23);
            lblPresetAltLine2.TabIndex = 1;
            lblPresetAltLine2.Text = "Preset option 2";
            // 
            // GroupBox3
            // 
            GroupBox3.BackColor = Color.FromArgb(21, 21, 21);
            GroupBox3.Controls.Add(Label8);
            GroupBox3.Controls.Add(btnPresetTest);
            GroupBox3.Controls.Add(btnPresetRemove);
            GroupBox3.Controls.Add(btnPresetInsert);
            GroupBox3.Controls.Add(lblPresetPreview);
            GroupBox3.Controls.Add(comboKeyWords);
            GroupBox3.Controls.Add(Label1);
            GroupBox3.Controls.Add(lblCloudsHeight3);
            GroupBox3.Controls.Add(pnlPositionWind);
            GroupBox3.Controls.Add(Label6);
            GroupBox3.Controls.Add(Label7);
            GroupBox3.Controls.Add(lblPositionWind);
            GroupBox3.Controls.Add(Label9);
            GroupBox3.Controls.Add(Label10);
            GroupBox3.Controls.Add(pnlFor);
            GroupBox3.Controls.Add(Label11);
            GroupBox3.ForeColor = Color.White;
            GroupBox3.Location = new Point(4, 25);
            GroupBox3.Name = "GroupBox3";
            GroupBox3.Size = new Size(552, 261);
            GroupBox3.TabIndex = 4;
            GroupBox3.Text = "ETC DATA";
            // 
            // Label8
            // 
            Label8.DrawBorder = false;
            Label8.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label8.Location = new Point(17, 89);
            Label8.Name = "Label8";
            Label8.Size = new Size(141, 23);
            Label8.TabIndex = 40;
            Label8.Text = "Add Wind Information :";
            // 
            // btnPresetTest
            // 
            btnPresetTest.CausesValidation = false;
            btnPresetTest.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnPresetTest.FlatAppearance.BorderSize = 0;
            btnPresetTest.FlatStyle = FlatStyle.Flat;
            btnPresetTest.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnPresetTest.ForeColor = Color.White;
            btnPresetTest.Location = new Point(401, 190);
            btnPresetTest.Margin = new Padding(5);
            btnPresetTest.Name = "btnPresetTest";
            btnPresetTest.Size = new Size(125, 22);
            btnPresetTest.TabIndex = 39;
            btnPresetTest.Text = "Test";
            btnPresetTest.UseVisualStyleBackColor = true;
            btnPresetTest.Click += new EventHandler(PresetTest);
            // 
            // btnPresetRemove
            // 
            btnPresetRemove.CausesValidation = false;
            btnPresetRemove.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnPresetRemove.FlatAppearance.BorderSize = 0;
            btnPresetRemove.FlatStyle = FlatStyle.Flat;
            btnPresetRemove.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnPresetRemove.ForeColor = Color.White;
            btnPresetRemove.Location = new Point(401, 222);
            btnPresetRemove.Margin = new Padding(5);
            btnPresetRemove.Name = "btnPresetRemove";
            btnPresetRemove.Size = new Size(125, 21);
            btnPresetRemove.TabIndex = 37;
            btnPresetRemove.Text = "Remove Preset Selected";
            btnPresetRemove.UseVisualStyleBackColor = true;
            btnPresetRemove.Click += new EventHandler(PresetRemove);
            // 
            // btnPresetInsert
            // 
            btnPresetInsert.CausesValidation = false;
            btnPresetInsert.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnPresetInsert.FlatAppearance.BorderSize = 0;
            btnPresetInsert.FlatStyle = FlatStyle.Flat;
            btnPresetInsert.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnPresetInsert.ForeColor = Color.White;
            btnPresetInsert.Location = new Point(401, 158);
            btnPresetInsert.Margin = new Padding(5);
            btnPresetInsert.Name = "btnPresetInsert";
            btnPresetInsert.Size = new Size(125, 22);
            btnPresetInsert.TabIndex = 36;
            btnPresetInsert.Text = "Insert Preset To Editor Box";
            btnPresetInsert.UseVisualStyleBackColor = true;
            btnPresetInsert.Click += new EventHandler(PresetInsert);
            // 
            // lblPresetPreview
            // 
            lblPresetPreview.AutoSize = true;
            lblPresetPreview.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPresetPreview.ForeColor = Color.Silver;
            lblPresetPreview.Location = new Point(17, 122);
            lblPresetPreview.Name = "lblPresetPreview";
            lblPresetPreview.Size = new Size(511, 15);
            lblPresetPreview.TabIndex = 11;
            lblPresetPreview.Text = "Preset Preview";
            // 
            // comboKeyWords
            // 
            comboKeyWords.BackColor = Color.FromArgb(32, 32, 32);
            comboKeyWords.FontWeight = MetroComboBoxWeight.Bold;
            comboKeyWords.ForeColor = Color.FromArgb(117, 197, 184);
            comboKeyWords.FormattingEnabled = true;
            comboKeyWords.ItemHeight = 21;
            comboKeyWords.Location = new Point(17, 171);
            comboKeyWords.Name = "comboKeyWords";
            comboKeyWords.Size = new Size(367, 27);
            comboKeyWords.Style = MetroColorStyle.Silver;
            comboKeyWords.TabIndex = 10;
            comboKeyWords.Theme = MetroThemeStyle.Dark;
            comboKeyWords.UseCustomBackColor = true;
            comboKeyWords.UseSelectable = true;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label1.Location = new Point(14, 150);
            Label1.Name = "Label1";
            Label1.Size = new Size(196, 15);
            Label1.TabIndex = 9;
            Label1.Text = "Search For These KeyWords In A Preset";
            // 
            // lblCloudsHeight3
            // 
            lblCloudsHeight3.AutoSize = true;
            lblCloudsHeight3.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCloudsHeight3.Location = new Point(279, 57);
            lblCloudsHeight3.Name = "lblCloudsHeight3";
            lblCloudsHeight3.Size = new Size(56, 14);
            lblCloudsHeight3.TabIndex = 8;
            lblCloudsHeight3.Text = "Height ( ft )";
            // 
            // pnlPositionWind
            // 
            pnlPositionWind.Controls.Add(txtPositionWind);
            pnlPositionWind.Location = new Point(241, 54);
            pnlPositionWind.Name = "pnlPositionWind";
            pnlPositionWind.Size = new Size(33, 20);
            pnlPositionWind.TabIndex = 7;
            // 
            // txtPositionWind
            // 
            txtPositionWind.BackColor = Color.FromArgb(21, 21, 21);
            txtPositionWind.BorderStyle = BorderStyle.None;
            txtPositionWind.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPositionWind.ForeColor = Color.White;
            txtPositionWind.Location = new Point(3, 2);
            txtPositionWind.MaxLength = 3;
            txtPositionWind.Name = "txtPositionWind";
            txtPositionWind.Size = new Size(29, 15);
            txtPositionWind.TabIndex = 0;
            // 
            // Label6
            // 
            Label6.DrawBorder = false;
            Label6.Location = new Point(164, 65);
            Label6.Name = "Label6";
            Label6.Size = new Size(74, 18);
            Label6.TabIndex = 6;
            Label6.Text = "End Of Line";
            // 
            // Label7
            // 
            Label7.DrawBorder = false;
            Label7.Location = new Point(164, 46);
            Label7.Name = "Label7";
            Label7.Size = new Size(74, 18);
            Label7.TabIndex = 5;
            Label7.Text = "Start Of Line";
            // 
            // lblPositionWind
            // 
            lblPositionWind.DrawBorder = false;
            lblPositionWind.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPositionWind.Location = new Point(17, 54);
            lblPositionWind.Name = "lblPositionWind";
            lblPositionWind.Size = new Size(141, 23);
            lblPositionWind.TabIndex = 4;
            lblPositionWind.Text = "Position Of Wind Information :";
            // 
            // Label9
            // 
            Label9.AutoSize = true;
            Label9.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label9.Location = new Point(251, 18);
            Label9.Name = "Label9";
            Label9.Size = new Size(35, 14);
            Label9.TabIndex = 3;
            Label9.Text = "Where";
            // 
            // Label10
            // 
            Label10.AutoSize = true;
            Label10.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label10.Location = new Point(204, 18);
            Label10.Name = "Label10";
            Label10.Size = new Size(21, 14);
            Label10.TabIndex = 2;
            Label10.Text = "For";
            // 
            // pnlFor
            // 
            pnlFor.Controls.Add(txtFor);
            pnlFor.Location = new Point(225, 14);
            pnlFor.Name = "pnlFor";
            pnlFor.Size = new Size(25, 20);
            pnlFor.TabIndex = 1;
            // 
            // txtFor
            // 
            txtFor.BackColor = Color.FromArgb(21, 21, 21);
            txtFor.BorderStyle = BorderStyle.None;
            txtFor.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtFor.ForeColor = Color.White;
            txtFor.Location = new Point(3, 3);
            txtFor.MaxLength = 2;
            txtFor.Name = "txtFor";
            txtFor.Size = new Size(19, 15);
            txtFor.TabIndex = 0;
            // 
            // Label11
            // 
            Label11.DrawBorder = false;
            Label11.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label11.Location = new Point(17, 16);
            Label11.Name = "Label11";
            Label11.Size = new Size(195, 23);
            Label11.TabIndex = 0;
            Label11.Text = "Prepend / Append / Replace Preset :";
            // 
            // groupAddPreset
            // 
            groupAddPreset.BackColor = Color.FromArgb(34, 34, 34);
            groupAddPreset.Controls.Add(txtAddPresetContent);
            groupAddPreset.Location = new Point(15, 494);
            groupAddPreset.Name = "groupAddPreset";
            groupAddPreset.Size = new Size(229, 24);
            groupAddPreset.TabIndex = 27;
            // 
            // txtAddPresetContent
            // 
            txtAddPresetContent.BackColor = Color.FromArgb(34, 34, 34);
            txtAddPresetContent.BorderStyle = BorderStyle.None;
            txtAddPresetContent.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAddPresetContent.ForeColor = Color.White;
            txtAddPresetContent.Location = new Point(3, 4);
            txtAddPresetContent.Name = "txtAddPresetContent";
            txtAddPresetContent.Size = new Size(223, 16);
            txtAddPresetContent.TabIndex = 0;
            txtAddPresetContent.Text = "Write the new preset to go in Editor";
            // 
            // lblPresetTitleCount
            // 
            lblPresetTitleCount.AutoSize = true;
            lblPresetTitleCount.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPresetTitleCount.ForeColor = Color.White;
            lblPresetTitleCount.ImeMode = ImeMode.NoControl;
            lblPresetTitleCount.Location = new Point(13, 473);
            lblPresetTitleCount.Name = "lblPresetTitleCount";
            lblPresetTitleCount.Size = new Size(112, 14);
            lblPresetTitleCount.TabIndex = 26;
            lblPresetTitleCount.Text = "Preset Name Length: ";
            // 
            // pnlAddPresetTitle
            // 
            pnlAddPresetTitle.BackColor = Color.FromArgb(34, 34, 34);
            pnlAddPresetTitle.Controls.Add(txtAddPresetTitle);
            pnlAddPresetTitle.Location = new Point(15, 438);
            pnlAddPresetTitle.Name = "pnlAddPresetTitle";
            pnlAddPresetTitle.Size = new Size(229, 24);
            pnlAddPresetTitle.TabIndex = 2;
            // 
            // txtAddPresetTitle
            // 
            txtAddPresetTitle.BackColor = Color.FromArgb(34, 34, 34);
            txtAddPresetTitle.BorderStyle = BorderStyle.None;
            txtAddPresetTitle.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAddPresetTitle.ForeColor = Color.White;
            txtAddPresetTitle.Location = new Point(3, 4);
            txtAddPresetTitle.Name = "txtAddPresetTitle";
            txtAddPresetTitle.Size = new Size(223, 16);
            txtAddPresetTitle.TabIndex = 0;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label2.ForeColor = Color.White;
            Label2.ImeMode = ImeMode.NoControl;
            Label2.Location = new Point(13, 417);
            Label2.Name = "Label2";
            Label2.Size = new Size(98, 14);
            Label2.TabIndex = 25;
            Label2.Text = "Preset Name Box: ";
            // 
            // btnCloseWindow
            // 
            btnCloseWindow.BackColor = Color.FromArgb(140, 152, 153);
            btnCloseWindow.FlatAppearance.BorderSize = 0;
            btnCloseWindow.FlatStyle = FlatStyle.Flat;
            btnCloseWindow.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCloseWindow.ForeColor = SystemColors.ControlLightLight;
            btnCloseWindow.Location = new Point(731, 14);
            btnCloseWindow.Margin = new Padding(5);
            btnCloseWindow.Name = "btnCloseWindow";
            btnCloseWindow.Size = new Size(19, 23);
            btnCloseWindow.TabIndex = 1;
            btnCloseWindow.Text = "X";
            btnCloseWindow.UseVisualStyleBackColor = false;
            btnCloseWindow.Click += new EventHandler(CloseWindow);
            // 
            // btnMinimizeWindow
            // 
            btnMinimizeWindow.BackColor = Color.FromArgb(185, 74, 72);
            btnMinimizeWindow.FlatAppearance.BorderSize = 0;
            btnMinimizeWindow.FlatStyle = FlatStyle.Flat;
            btnMinimizeWindow.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnMinimizeWindow.ForeColor = SystemColors.ControlLightLight;
            btnMinimizeWindow.Location = new Point(756, 14);
            btnMinimizeWindow.Margin = new Padding(5);
            btnMinimizeWindow.Name = "btnMinimizeWindow";
            btnMinimizeWindow.Size = new Size(19, 23);
            btnMinimizeWindow.TabIndex = 0;
            btnMinimizeWindow.Text = "_";
            btnMinimizeWindow.UseVisualStyleBackColor = false;
            btnMinimizeWindow.Click += new EventHandler(MinimizeWindow);
            // 
            // btnDisconnect
            // 
            btnDisconnect.BackColor = Color.FromArgb(0, 64, 64);
            btnDisconnect.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            btnDisconnect.FlatAppearance.BorderSize = 0;
            btnDisconnect.FlatStyle = FlatStyle.Flat;
            btnDisconnect.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnDisconnect.ForeColor = Color.White;
            btnDisconnect.Location = new Point(651, 535);
            btnDisconnect.Margin = new Padding(5);
            btnDisconnect.Name = "btnDisconnect";
            btnDisconnect.Size = new Size(127, 23);
            btnDisconnect.TabIndex = 37;
            btnDisconnect.Text = "Disconnect";
            btnDisconnect.UseVisualStyleBackColor = false;
            btnDisconnect.Click += new EventHandler(Disconnect);
            // 
            // frmMainForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(32, 32, 32);
            ClientSize = new Size(794, 572);
            Controls.Add(lblClock);
            Controls.Add(lblActTitle);
            Controls.Add(lblActAirport);
            Controls.Add(comboAtis);
            Controls.Add(pnlMain);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmMainForm";
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "vATIS by Alex Morgan and Chris Dale";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            GroupBox1.ResumeLayout(false);
            GroupBox2.ResumeLayout(false);
            pnlMetar.ResumeLayout(false);
            pnlMetar.PerformLayout();
            groupAtisText.ResumeLayout(false);
            tabMain.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            GroupBox5.ResumeLayout(false);
            pnlInformation.ResumeLayout(false);
            pnlInformation.PerformLayout();
            tabNotams.ResumeLayout(false);
            tabRemarks.ResumeLayout(false);
            tabRemarks.PerformLayout();
            tboxRemarks.ResumeLayout(false);
            MetroPanel2.ResumeLayout(false);
            pnlSetting3.ResumeLayout(false);
            pnlSetting3.PerformLayout();
            pnlSetting2.ResumeLayout(false);
            pnlSetting2.PerformLayout();
            pnlSetting1.ResumeLayout(false);
            pnlSetting1.PerformLayout();
            GroupBox3.ResumeLayout(false);
            GroupBox3.PerformLayout();
            pnlPositionWind.ResumeLayout(false);
            pnlPositionWind.PerformLayout();
            pnlFor.ResumeLayout(false);
            pnlFor.PerformLayout();
            groupAddPreset.ResumeLayout(false);
            groupAddPreset.PerformLayout();
            pnlAddPresetTitle.ResumeLayout(false);
            pnlAddPresetTitle.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;
        internal MetroComboBox comboAtis;
        internal System.Windows.Forms.Timer tmrListener;
        internal System.Windows.Forms.Timer tmrDisconnectDelay;
        internal System.Windows.Forms.Timer tmrATIS;
        internal FlatButton lblClock;
        internal FlatButton lblActTitle;
        internal FlatButton lblActAirport;
        internal BorderedPanel pnlMain;
        internal FlatButton btnShowErrorLog;
        internal Label lblConnectionInfo;
        internal BorderedPanel GroupBox1;
        internal ListBox lstAtisLayout;
        internal Label lblAtisLayoutLength;
        internal FlatButton btnPauseVoice;
        internal BorderedPanel GroupBox2;
        internal ListBox lstAtisPresets;
        internal BorderedPanel pnlMetar;
        internal TextBox boxMetar;
        internal Label lblAtisPresetLength;
        internal BorderedPanel groupAtisText;
        internal RichTextBox txtAtisText;
        internal FlatToggleButton btnConnect;
        internal FlatButton btnDeleteVatis;
        internal FlatButton btnUpdate;
        internal FlatToggleButton btnSaveVoice;
        internal FlatToggleButton btnSettings;
        internal FlatTabControl tabMain;
        internal TabPage Panel1;
        internal BorderedPanel GroupBox5;
        internal RichTextBox txtNotamManual;
        internal Panel pnlInformation;
        internal DarkCheckBox lblYourVersion;
        internal DarkCheckBox lblLastVersion;
        internal DarkCheckBox lblMinutes;
        internal DarkCheckBox lblHours;
        internal DarkCheckBox lblStatus;
        internal DarkCheckBox lblRefresh;
        internal Label MetroLabel3;
        internal Label MetroLabel4;
        internal Label lblMinutesValue;
        internal Label lblHoursValue;
        internal Label txtVatStatus;
        internal Label lblRefreshValue;
        internal Label MetroLabel2;
        internal TabPage tabNotams;
        internal DarkCheckBox lblNotamLine7;
        internal DarkCheckBox lblNotamLine6;
        internal DarkCheckBox lblNotamLine5;
        internal DarkCheckBox lblNotamLine3;
        internal DarkCheckBox lblNotamLine2;
        internal DarkCheckBox lblNotamLine4;
        internal DarkCheckBox lblNotamLine1;
        internal TabPage tabRemarks;
        internal BorderedPanel tboxRemarks;
        internal RichTextBox txtRemarks;
        internal Label lblManualNotams;
        internal TabPage MetroPanel2;
        internal BorderedPanel pnlSetting3;
        internal TextBox txtSetting3;
        internal DarkCheckBox lblPresetNote;
        internal BorderedPanel pnlSetting2;
        internal TextBox txtSetting2;
        internal BorderedPanel pnlSetting1;
        internal TextBox txtSetting1;
        internal DarkCheckBox lblPresetLine6;
        internal DarkCheckBox lblPresetLine5;
        internal DarkCheckBox lblPresetAltLine6;
        internal DarkCheckBox lblPresetLine4;
        internal DarkCheckBox lblPresetAltLine5;
        internal DarkCheckBox lblPresetLine3;
        internal DarkCheckBox lblPresetAltLine4;
        internal DarkCheckBox lblPresetLine2;
        internal DarkCheckBox lblPresetAltLine3;
        internal DarkCheckBox lblPresetLine1;
        internal DarkCheckBox lblPresetAltLine2;
        internal TabPage GroupBox3;
        internal DarkCheckBox Label8;
        internal FlatButton btnPresetTest;
        internal FlatButton btnPresetRemove;
        internal FlatButton btnPresetInsert;
        internal Label lblPresetPreview;
        internal MetroComboBox comboKeyWords;
        internal Label Label1;
        internal Label lblCloudsHeight3;
        internal BorderedPanel pnlPositionWind;
        internal TextBox txtPositionWind;
        internal DarkRadioButton Label6;
        internal DarkRadioButton Label7;
        internal DarkCheckBox lblPositionWind;
        internal Label Label9;
        internal Label Label10;
        internal BorderedPanel pnlFor;
        internal TextBox txtFor;
        internal DarkCheckBox Label11;
        internal BorderedPanel groupAddPreset;
        internal TextBox txtAddPresetContent;
        internal Label lblPresetTitleCount;
        internal BorderedPanel pnlAddPresetTitle;
        internal TextBox txtAddPresetTitle;
        internal Label Label2;
        internal FlatButton btnCloseWindow;
        internal FlatButton btnMinimizeWindow;
        internal FlatButton btnDisconnect;
    }
}
