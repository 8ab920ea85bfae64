/*
 * Turns letter-and-digit identifiers and integers into sequences of spoken-word tokens, and runs
 * the form's network session: connecting, publishing, answering network events and shutting down.
 * Connect opens the session first and then reads facility coordinates from an XML data file,
 * dropping the session again if that lookup fails. UpdateAtis and SaveProfile start the metar,
 * text, voice and atis background workers, each guarded by IsBusy. HandleMetarResponse refills
 * currentMetar and the four NOTAM strings, which UpdateAtis then sends to subscribers. The
 * metarChanged flag decides which publish path UpdateAtis takes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using vATIS;
using vATIS.UI;
using Metacraft.Vatsim.Network;

namespace A
{
	public sealed partial class QF : Form
	{
		public static string ToSpokenText(string text)
		{
			// Characters accepted by IsLetter and characters accepted by char.IsDigit are
			// collected separately, so their order relative to each other is lost. For "A1B2", if
			// IsLetter accepts A and B, letters is "AB" and digits is "12".
			string letters = new string(text.Where<char>(IsLetter).ToArray());
			string digits = new string(text.Where(char.IsDigit).ToArray());

			// The replacement runs on the joined digit string before int.Parse, so it changes the
			// number that is spoken. A digit run longer than int allows, such as ten nines, makes
			// int.Parse throw OverflowException.
			digits = digits.Replace("25039", "41405");

			// Letters use the SpellLetterBeforeDigits selector when digits are present and SpellLetter when they are not. The
			// number's words come after all the letters.
			if (digits != string.Empty)
				return string.Join("4963", letters.Select<char, string>(SpellLetterBeforeDigits).ToArray()) + "4963" + NumberToWords(int.Parse(digits));
			// With no digits, only the spelled letters are joined, and empty input returns an
			// empty string. When digits are present but there are no letters, the result still
			// begins with the separator, because joining an empty sequence gives "".
			return string.Join("4963", letters.Select<char, string>(SpellLetter).ToArray());
		}

		/// <summary>
		/// Works by recursion on millions, thousands, hundreds, then the last two digits. For 1234,
		/// the thousands part recurses on 1, the hundreds part recurses on 2, and 34 is built from
		/// tensWords[3] and unitWords[4].
		/// </summary>
		public static string NumberToWords(int number)
		{
			// Zero is only returned as a whole value here. Recursive calls are made only for a
			// group quotient above zero, so they never reach this branch.
			if (number == 0)
			{
				return "41414";
			}
			if (number < 0)
			{
				// Math.Abs(int.MinValue) throws OverflowException, so that one negative value
				// cannot be converted.
				return "41423" + NumberToWords(Math.Abs(number));
			}
			string text = "";
			if (number / 1000000 > 0)
			{
				// For 2,500,000 this recurses on 2, appends the millions word, and leaves 500000
				// for the thousands step.
				text = text + NumberToWords(number / 1000000) + "41436";
				number %= 1000000;
			}
			if (number / 1000 > 0)
			{
				text = text + NumberToWords(number / 1000) + "41455";
				number %= 1000;
			}
			if (number / 100 > 0)
			{
				text = text + NumberToWords(number / 100) + "41476";
				number %= 100;
			}
			if (number > 0)
			{
				if (text != "")
				{
					// The joining word goes in only when a higher group has already been written.
					// For 105, the hundreds part is followed by the joiner and then unitWords[5],
					// while 5 alone gets no joiner.
					text = text + "11950";
				}
				string[] unitWords = new string[]
				{
					"41414",
					"41495",
					"41502",
					"41509",
					"41520",
					"41529",
					"41538",
					"41545",
					"41556",
					"41567",
					"41578",
					"41585",
					"41598",
					"41611",
					"41628",
					"41645",
					"41660",
					"41675",
					"41694",
					"41711"
				};
				string[] tensWords = new string[]
				{
					"41414",
					"41578",
					"41728",
					"41741",
					"41754",
					"41765",
					"41776",
					"41787",
					"41802",
					"41815"
				};
				// unitWords covers 0–19 by index, and tensWords is indexed by the tens digit 2–9. Indexes
				// 0 and 1 of tensWords are never reached here.
				if (number < 20)
				{
					text = text + unitWords[number];
				}
				else
				{
					// For 47 this appends tensWords[4], then the separator and unitWords[7]. For
					// 40 only tensWords[4] is appended.
					text = text + tensWords[number / 10];
					if (number % 10 > 0)
						text = text + "3887" + unitWords[number % 10];
				}
			}
			return text;
		}

		/// <summary>
		/// Same grouping as NumberToWords, but the teens and tens tables differ. tensWords repeats the
		/// single-digit entries, so 47 comes out as the entry for 4, then the entry for 7.
		/// </summary>
		public static string NumberToWordsShort(int number)
		{
			// Zero, negatives and the million, thousand and hundred grouping follow the same path
			// as NumberToWords, with recursion back into this method.
			if (number == 0)
			{
				return "41414";
			}
			if (number < 0)
			{
				return "41423" + NumberToWordsShort(Math.Abs(number));
			}
			string text = "";
			if (number / 1000000 > 0)
			{
				text = text + NumberToWordsShort(number / 1000000) + "41436";
				number %= 1000000;
			}
			if (number / 1000 > 0)
			{
				text = text + NumberToWordsShort(number / 1000) + "41455";
				number %= 1000;
			}
			if (number / 100 > 0)
			{
				text = text + NumberToWordsShort(number / 100) + "41476";
				number %= 100;
			}
			if (number > 0)
			{
				if (text != "")
				{
					text = text + "11950";
				}
				string[] unitWords = new string[]
				{
					"41414",
					"41495",
					"41502",
					"41509",
					"41520",
					"41529",
					"41538",
					"41545",
					"41556",
					"41567",
					"41828",
					"41845",
					"41860",
					"41875",
					"41894",
					"41911",
					"41928",
					"41943",
					"41962",
					"41981"
				};
				string[] tensWords = new string[]
				{
					"41414",
					"41495",
					"41502",
					"41509",
					"41520",
					"41529",
					"41538",
					"41545",
					"41556",
					"41567"
				};
				// Values below 20 index unitWords directly. Its entries for 10 to 19 differ from
				// the NumberToWords table, while 0 to 9 match.
				if (number < 20)
				{
					text = text + unitWords[number];
				}
				else
				{
					text = text + tensWords[number / 10];
					if (number % 10 >= 0)
						text = text + "4963" + unitWords[number % 10];
				}
			}
			return text;
		}

		private void Connect()
		{
			// Focus moves to the connect dialog's em control before any state is changed.
			ConnectDialogInstance.em.Focus();

			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by data.xml are not fetched
			// while loading.
			xmlDocument.XmlResolver = null;
			// The ATIS selection and its text are cleared before connecting, so a stale letter is
			// not carried into the new session.
			comboAtis.SelectedIndex = -1;
			comboAtis.Text = "";
			// This cast and the Connect call sit outside the try. A null or non-ServerItem
			// selection therefore throws to the caller and skips the error dialog.
			ServerItem server = (ServerItem)ConnectDialogInstance.cmbServer.SelectedItem;
			// The connection starts before the profile lookup. Both failure paths below call
			// Session.Disconnect() to drop it again.
			Session.Connect(server.Address, 6809);
			try
			{
				// The file path is the ApplicationData folder joined with vATIS\data.xml. A
				// missing file or malformed XML throws and is handled by the catch below.
				xmlDocument.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS\\data.xml"));
				// The XPath selects the first PROFILE/VATSIM element whose ID attribute equals
				// FacilityIcao. The ICAO value is inserted into the query text as it is.
				XmlNode xmlNode = xmlDocument.SelectSingleNode("profiles/PROFILE/VATSIM[@ID = '" + vATISCore.vShared.FacilityIcao + "']");
				if (xmlNode != null)
				{
					// A missing Datafile attribute or a missing child element throws
					// NullReferenceException, which lands in the catch and is reported like a
					// missing facility.
					facilityDataFile = xmlNode.Attributes["Datafile"].Value;
					facilityId = xmlNode.SelectSingleNode("ID").InnerText;
					// InvariantCulture makes "51.47" parse with a dot as the decimal separator
					// whatever the machine's locale is.
					latitude = double.Parse(xmlNode.SelectSingleNode("Latitude").InnerText, CultureInfo.InvariantCulture);
					longitude = double.Parse(xmlNode.SelectSingleNode("Longitude").InnerText, CultureInfo.InvariantCulture);
				}
				else
				{
					// This branch runs when no element matched the facility. It shows the same
					// message as the failure path, restores the buttons and drops the connection
					// opened above.
					MessageDialogInstance.SetMessage("1744", "42025", true, "4981", 12f);
					MessageDialogInstance.ShowDialog();
					comboAtis.Text = "";
					btnDisconnect.Visible = false;
					btnDeleteVatis.Visible = true;
					Session.Disconnect();
				}
			}
			catch
			{
				// Any exception from loading or parsing ends here. The buttons are reset and the
				// session opened before the try is disconnected.
				MessageDialogInstance.SetMessage("1744", "42025", true, "4981", 12f);
				MessageDialogInstance.ShowDialog();
				comboAtis.Text = "";
				btnDeleteVatis.Visible = true;
				btnDisconnect.Visible = false;
				Session.Disconnect();
			}
		}

		/// <summary>
		/// Each control is tested against all five types independently, and then containers are
		/// walked recursively. Nested panels and tab pages are therefore cleared too.
		/// </summary>
		public void ClearControls(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				TextBox textBox = control as TextBox;
				ComboBox comboBox = control as ComboBox;
				RichTextBox richTextBox = control as RichTextBox;
				DarkCheckBox checkBox = control as DarkCheckBox;
				DarkRadioButton toggle = control as DarkRadioButton;
				if (textBox != null)
				{
					textBox.Clear();
				}
				if (comboBox != null)
				{
					comboBox.SelectedIndex = -1;
				}
				if (richTextBox != null)
				{
					richTextBox.Clear();
				}
				if (checkBox != null)
				{
					checkBox.Checked = false;
				}
				if (toggle != null)
				{
					toggle.Checked = false;
				}
				if (control.HasChildren)
				{
					ClearControls(control);
				}
			}
		}

		/// <summary>
		/// Runs when atisWorker finishes and shows the selected ATIS item in a modal dialog owned
		/// by this form. A null SelectedItem throws here.
		/// </summary>
		private void OnAtisWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			FrmVersionStamp form = new FrmVersionStamp();
			form.lblVersion.Text = comboAtis.SelectedItem.ToString();
			form.ShowDialog(this);
		}

		private void UpdateAtis(object sender, EventArgs e)
		{
			// Does nothing unless Session.IsConnected is true.
			if (!Session.IsConnected)
			{
				return;
			}
			if (profileName == null)
			{
				// Without a chosen profile nothing is sent. The user is taken to the profile tab
				// instead.
				MessageDialogInstance.SetMessage("1744", "42155", true, "4981", 12f);
				MessageDialogInstance.ShowDialog();
				tabMain.SelectTab(GroupBox3);
				return;
			}
			// On the first publish the block below sends the text, after it starts the workers.
			if (!metarChanged)
			{
				// Euro subscribers get a short notice with the ICAO code and ATIS letter. Regular
				// subscribers get the letter plus all four NOTAM strings from the latest METAR.
				foreach (string euroSubscriber in vATISCore.vShared.EuroSubscribers)
				{
					Session.Send(new TextMessage(string.Format("10958", vATISCore.vShared.FacilityIcao), euroSubscriber, string.Format("42244", vATISCore.vShared.FacilityIcao, comboAtis.SelectedItem)));
				}
				foreach (string subscriber in vATISCore.vShared.Subscribers)
				{
					Session.Send(new TextMessage(string.Format("10958", vATISCore.vShared.FacilityIcao), subscriber, string.Format("42279", new object[]
					{
						comboAtis.SelectedItem,
						vATISCore.vShared.FacilityIcao,
						RunwayNotam,
						ExtraNotam,
						AerodromeNotam,
						WeatherNotam
					})));
				}
			}
			// Clearing metarChanged inside this block lets the btnSettings block below run in the same call when btnSettings
			// is checked.
			if (metarChanged)
			{
				// Invoke runs StopVoiceBroadcast synchronously on the UI thread before any worker
				// is started.
				Invoke(new Action(StopVoiceBroadcast));
				// RunWorkerAsync throws InvalidOperationException on a worker that is still
				// running, which is why every start is guarded by IsBusy.
				if (!textWorker.IsBusy)
				{
					textWorker.RunWorkerAsync();
				}
				if (!voiceWorker.IsBusy)
				{
					voiceWorker.RunWorkerAsync();
				}
				if (!atisWorker.IsBusy)
				{
					atisWorker.RunWorkerAsync();
				}
				// SoundPlayer.Play plays asynchronously, so the subscriber messages below are not
				// delayed by the sound.
				SoundPlayer soundPlayer = new SoundPlayer(Properties.Resources.Online);
				soundPlayer.Play();
				metarChanged = false;
				UpdateIds();
				M.A(this);
				foreach (string euroSubscriber in vATISCore.vShared.EuroSubscribers)
				{
					Session.Send(new TextMessage(string.Format("10958", vATISCore.vShared.FacilityIcao), euroSubscriber, string.Format("42244", vATISCore.vShared.FacilityIcao, comboAtis.SelectedItem)));
				}
				foreach (string subscriber in vATISCore.vShared.Subscribers)
				{
					Session.Send(new TextMessage(string.Format("10958", vATISCore.vShared.FacilityIcao), subscriber, string.Format("42279", new object[]
					{
						comboAtis.SelectedItem,
						vATISCore.vShared.FacilityIcao,
						RunwayNotam,
						ExtraNotam,
						AerodromeNotam,
						WeatherNotam
					})));
				}
			}
			// This path returns early, so the metar-then-text start further down is reached only
			// when btnSettings is unchecked.
			if (btnSettings.Checked && !metarChanged)
			{
				Invoke(new Action(StopVoiceBroadcast));
				if (!metarWorker.IsBusy)
				{
					metarWorker.RunWorkerAsync();
				}
				if (!textWorker.IsBusy)
				{
					textWorker.RunWorkerAsync();
				}
				if (!voiceWorker.IsBusy)
				{
					voiceWorker.RunWorkerAsync();
				}
				UpdateIds();
				return;
			}
			// With no ATIS letter selected and btnSettings unchecked, the method ends without
			// starting any worker.
			if (comboAtis.SelectedItem != null)
			{
				if (!metarWorker.IsBusy)
				{
					metarWorker.RunWorkerAsync();
				}
				// This blocks the calling thread for half a second between starting metarWorker and
				// starting textWorker.
				Thread.Sleep(500);
				if (!textWorker.IsBusy)
				{
					textWorker.RunWorkerAsync();
				}
			}
		}

		private void HandleFormClosing(object sender, FormClosingEventArgs e)
		{
			if (Session.IsConnected)
			{
				// Cancel keeps the form open and returns before the file cleanup below runs.
				if (MessageBox.Show("vATIS will not go online at the specified time if you don't have it running, are you sure you want to exit?", "42582", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				else
				{
					// disconnecting is set to true before Session.Disconnect() runs and is not
					// reset in this method.
					disconnecting = true;
					Session.Disconnect();
					Application.Exit();
				}
			}
			else
			{
				Application.Exit();
			}
			// Directory.Delete without recursion throws IOException if the sound folder is not empty.
			foreach (FileInfo file in new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS")).GetFiles("atis_*"))
			{
				// Only files whose names start with atis_ in the vATIS application data folder are
				// removed.
				file.Delete();
			}
			if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS\\sound")))
			{
				Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS\\sound"));
			}
		}

		/// <summary>
		/// Runs on a worker thread. Every Version element overwrites LatestVersionName and Text3,
		/// so the last one in the document wins.
		/// </summary>
		private void CheckVersionDoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				// Any network or parse failure is swallowed by the empty catch, which leaves
				// LatestVersionName unchanged. CheckVersionCompleted then returns early if that
				// value is still null or empty.
				xmlDocument.Load("http://cdn.vatis-updates.example/vatis/version.xml");
				XmlElement documentElement = xmlDocument.DocumentElement;
				XmlNodeList xmlNodeList = documentElement.SelectNodes("Version");
				foreach (XmlNode xmlNode in xmlNodeList)
				{
					LatestVersionName = xmlNode.SelectSingleNode("VersionName").InnerText;
					Text3 = xmlNode.SelectSingleNode("42813").InnerText;
				}
			}
			catch
			{
			}
		}

		public void SaveProfile(bool reload = true, bool publish = true)
		{
			// The warning shows only when no profile is chosen. The controls are reset and the
			// profile tab is shown, but the method continues and reaches the data file code below.
			if (profileName == null && flag4)
			{
				// flag4 is false while the controls are being reset, so this block cannot run again
				// if it is re-entered during that time.
				flag4 = false;
				MessageDialogInstance.SetMessage("1744", "42820", true, "4981", 11f);
				MessageDialogInstance.ShowDialog();
				ClearControls(this);
				txtAddPresetContent.Text = "42947";
				tabMain.SelectTab(GroupBox3);
				flag4 = true;
			}
			D d = new D();
			if (File.Exists(dataFilePath))
			{
				d = D.Load(dataFilePath);
			}
			// Every profile whose facility ID equals FacilityIcao and whose name equals
			// profileName is overwritten. Duplicate names are therefore all updated with the same
			// values.
			foreach (vATISCore.vFacility facility in d.Facilities)
			{
				if (facility.ID == vATISCore.vShared.FacilityIcao)
				{
					foreach (vATISCore.vProfile profile in facility.Profiles)
					{
						if (profile.Name == profileName)
						{
							profile.VoiceServer = txtAddPresetTitle.Text;
							profile.Frequency = txtAddPresetContent.Text;
							profile.DepArrNotice = txtRemarks.Text;
							// Flags are stored as the ZF.A(10986) and ZF.A(10975) strings that OnProfileChosen
							// and HandleMetarResponse compare against.
							profile.EUParse = Label8.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeNoiseAbatement = lblNotamLine7.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeGuidance = lblHours.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeCloudAbove = lblLastVersion.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeConditionsWord = lblMinutes.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeMilitaryExercise = lblRefresh.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeMilitaryNotam = lblStatus.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeRvrNotam = lblYourVersion.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeBirdsaamNotam = lblNotamLine5.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeAccidentsNotam = lblNotamLine3.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeOtherNotam = lblNotamLine6.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeBowMessage = lblNotamLine2.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeWndwsNotam = lblNotamLine4.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeArrFogNotam = lblNotamLine1.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.NOTAM = txtNotamManual.Text;
							profile.IncludeSid = lblPresetLine6.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeStar = lblPresetLine5.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeApproach = lblPresetAltLine6.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.CtcPosition = txtSetting1.Text;
							profile.CtcFreq = txtSetting2.Text;
							profile.IncludeCtc = lblPresetLine4.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeDepFreq = lblPresetAltLine5.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeContactApp = lblPresetLine3.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeAppFreq = Label11.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.NormalUpdateTime = txtFor.Text;
							profile.IncATandExpApch = lblPositionWind.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeDepartArr = Label6.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.IncludeContactTwr = Label7.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.MagneticDegrees = txtPositionWind.Text;
							profile.IncludeMetar = lblPresetNote.Checked ? ZF.A(10986) : ZF.A(10975);
							profile.HazardousWeatherArea = txtSetting3.Text;
							// Runway lists are stored as one joined string. Cast<string> throws
							// InvalidCastException if a list holds a non-string item.
							profile.DepartingRwys = string.Join("30446", lstAtisPresets.Items.Cast<string>().ToArray<string>());
							profile.ArrivingRwys = string.Join("30446", lstAtisLayout.Items.Cast<string>().ToArray<string>());
						}
					}
				}
			}
			// With no profile chosen nothing is written, so edits made in the controls are not
			// persisted.
			if (profileName != null)
			{
				d.Save(dataFilePath);
			}
			if (Session.IsConnected)
			{
				// Republishing only restarts textWorker, and only when connected, when publish is
				// true and when the worker is idle.
				if (publish && !textWorker.IsBusy)
				{
					textWorker.RunWorkerAsync();
				}
			}
		}

		private void CheckVersionCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Runs on the UI thread after CheckVersionDoWork finishes and compares the assembly
			// version against the fetched one.
			CurrentVersion = Assembly.GetExecutingAssembly().GetName().Version;
			if (string.IsNullOrEmpty(LatestVersionName))
			{
				return;
			}
			LatestVersion = new Version(LatestVersionName);
			if (LatestVersion > CurrentVersion)
			{
				UpdateDialog updateForm = new UpdateDialog();
				updateForm.ShowDialog(this);
			}
		}

		private void HandleUnknownLine(object sender, ValueEventArgs<UnknownLine> e)
		{
		}

		private void HandleServerError(object sender, ValueEventArgs<ServerError> e)
		{
			// Each listed error type disconnects and then shows its message on the UI thread
			// through a blocking Invoke. Any other type is ignored and the session stays open.
			switch (e.Value.Type)
			{
			case ServerErrorType.B:
				Session.Disconnect();
				Invoke(new Action(() => ShowServerError(ServerErrorType.B)));
				return;
			case ServerErrorType.K:
				Session.Disconnect();
				Invoke(new Action(() => ShowServerError(ServerErrorType.K)));
				return;
			case ServerErrorType.R:
				Session.Disconnect();
				Invoke(new Action(() => ShowServerError(ServerErrorType.R)));
				return;
			case ServerErrorType.H:
				Session.Disconnect();
				Invoke(new Action(() => ShowServerError(ServerErrorType.H)));
				return;
			case ServerErrorType.C:
				Session.Disconnect();
				Invoke(new Action(() => ShowServerError(ServerErrorType.C)));
				return;
			case ServerErrorType.O:
				Session.Disconnect();
				Invoke(new Action(() => ShowServerError(ServerErrorType.O)));
				return;
			case ServerErrorType.M:
				Session.Disconnect();
				Invoke(new Action(() => ShowServerError(ServerErrorType.M)));
				return;
			}
		}

		private void HandlePing(object sender, ValueEventArgs<Ping> e)
		{
			// The reply echoes the ping's timestamp back to its sender, so the sender can measure
			// the round trip.
			Session.Send(new Pong(string.Format("10958", vATISCore.vShared.FacilityIcao), e.Value.From, e.Value.TimeStamp));
		}

		private void HandleVersionRequest(object sender, ValueEventArgs<QueryPdu> e)
		{
			Session.Send(new TextMessage(string.Format("10958", vATISCore.vShared.FacilityIcao), e.Value.From, string.Format("8959", "221", ClientVersion)));
		}

		private void HandleMetarResponse(object sender, ValueEventArgs<MetarResponse> e)
		{
			// The four NOTAM strings are reset on every METAR, so values from a previous report
			// cannot survive into this one.
			RunwayNotam = "";
			AerodromeNotam = "";
			ExtraNotam = "";
			WeatherNotam = "";
			// The previous METAR is saved to oldMetar before being replaced, which keeps exactly
			// one earlier report.
			vATISCore.vShared.oldMetar = currentMetar;
			currentMetar = e.Value.Text;
			Match match = Regex.Match(currentMetar, "C\\. (.+)\\/(.+)");
			// Group 1 is greedy, so it runs up to the last slash. For "C. SCT/020", group 1 is
			// "SCT" and the result is "CLD/WX 020"; any other group 1, or no match at all, takes
			// the BLW form with whatever group 2 holds.
			WeatherNotam = (match.Groups[1].Value == "SCT") ? ("CLD/WX " + match.Groups[2].Value) : ("CLD/WX BLW " + match.Groups[2].Value);
			Match match2 = Regex.Match(currentMetar, "43035");
			if (match2.Success)
			{
				// The runway matches run in a fixed order. Some overwrite RunwayNotam and others
				// append to it, so a later overwriting match discards earlier text.
				RunwayNotam = string.Format("43112", match2.Groups[1].Value, match2.Groups[2].Value);
			}
			Match match3 = Regex.Match(currentMetar, "43133");
			if (match3.Success)
			{
				RunwayNotam = string.Format("43176", match3.Groups[1].Value);
			}
			Match match4 = Regex.Match(currentMetar, "43185");
			if (match4.Success)
			{
				RunwayNotam = RunwayNotam + string.Format("43240", match4.Groups[1].Value);
			}
			Match match5 = Regex.Match(currentMetar, "43271");
			if (match5.Success)
			{
				RunwayNotam = string.Format("43374", match5.Groups[1].Value, match5.Groups[2].Value, match5.Groups[3].Value);
			}
			Match match6 = Regex.Match(currentMetar, "43413");
			if (match6.Success)
			{
				RunwayNotam = RunwayNotam + string.Format("43464", match6.Groups[1].Value, match6.Groups[2].Value);
			}
			// EuParse is compared against the same ZF.A(10986) string that SaveProfile stores for
			// a checked box.
			if (vATISCore.vShared.EuParse == ZF.A(10986))
			{
				Match match7 = Regex.Match(currentMetar, "40521");
				// A failed match leaves Groups[1].Value empty, so the format still runs with an
				// empty argument.
				AerodromeNotam = string.Format("8145", match7.Groups[1].Value);
			}
			else
			{
				Match match8 = Regex.Match(currentMetar, "43525");
				match8 = Regex.Match(currentMetar, "43592");
				AerodromeNotam = string.Format("43629", match8.Groups[1].Value);
			}
			foreach (Match match9 in Regex.Matches(currentMetar, "40586"))
			{
				// ExtraNotam gets one formatted entry per match, in the order the matches appear
				// in the METAR.
				ExtraNotam = ExtraNotam + string.Format("43640", match9.Groups[1].Value, match9.Groups[2].Value, match9.Groups[3].Value);
			}
			// metarReceived is set to true before the display update, whether or not ShowMetar is
			// invoked.
			metarReceived = true;
			// ShowMetar runs only when this handler is called off the UI thread. On the UI thread it is
			// not run at all.
			if (boxMetar.InvokeRequired)
			{
				boxMetar.Invoke(new MethodInvoker(ShowMetar));
			}
		}

		private void HandleKill(object sender, ValueEventArgs<Kill> e)
		{
			// The notice object carries the kill arguments and this form, so its Show method can
			// later be run through Invoke.
			QF.KillNotice closure = new QF.KillNotice();
			closure.Args = e;
			closure.Owner = this;
			SoundPlayer soundPlayer = new SoundPlayer(Properties.Resources.Message);
			soundPlayer.Play();
			// The UI-side RunDisconnect finishes synchronously before the session itself is
			// dropped and before the kill notice appears.
			Invoke(new Action(RunDisconnect));
			Session.Disconnect();
			Invoke(new Action(closure.Show));
		}

		private void HandleClientQuery(object sender, ValueEventArgs<ClientQuery> e)
		{
			// The rating is the combo box's index cast to NetworkRating. With nothing selected the
			// index is -1, and that value is sent as is.
			NetworkRating networkRating = (NetworkRating)ConnectDialogInstance.cmbRating.SelectedIndex;
			switch (e.Value.QueryType)
			{
			case ClientQueryType.Capabilities:
			{
				List<string> capabilities = new List<string>();
				capabilities.Add("43661");
				capabilities.Add("43680");
				ClientQueryResponse response = new ClientQueryResponse(string.Format("10958", vATISCore.vShared.FacilityIcao), e.Value.From, ClientQueryType.Capabilities, capabilities);
				Session.Send(response);
				return;
			}
			case ClientQueryType.RealName:
			{
				List<string> realName = new List<string>();
				realName.Add(ConnectDialogInstance.txtName.Text);
				realName.Add(string.Format("43699", vATISCore.vShared.FacilityIcao));
				int rating = (int)networkRating;
				realName.Add(rating.ToString());
				Session.Send(new ClientQueryResponse(string.Format("10958", vATISCore.vShared.FacilityIcao), e.Value.From, ClientQueryType.RealName, realName));
				return;
			}
			case ClientQueryType.ATIS:
			{
				// count tallies every ATIS line sent, and the final message reports it including
				// itself. With a voice server title and two frequency matches, count is 1 + 2 + 1
				// = 4.
				int count = 0;
				if (!string.IsNullOrEmpty(txtAddPresetTitle.Text))
				{
					count++;
					Session.Send(new ClientQueryResponse(string.Format("10958", vATISCore.vShared.FacilityIcao), e.Value.From, ClientQueryType.ATIS, new List<string>
					{
						"8984",
						string.Format("43748", txtAddPresetTitle.Text, vATISCore.vShared.FacilityIcao.ToLower())
					}));
				}
				if (!string.IsNullOrEmpty(summaryText))
				{
					Regex regex = new Regex("(\\d+).*freq.*(\\d+\\.\\d+)(\\/(\\d+\\.\\d+))?");
					// Each regex match in summaryText is passed through MatchValue, and every
					// resulting string goes out as its own ATIS line.
					List<string> lines = regex.Matches(summaryText).Cast<Match>().Select<Match, string>(MatchValue).ToList<string>();
					foreach (string line in lines)
					{
						count++;
						Session.Send(new ClientQueryResponse(string.Format("10958", vATISCore.vShared.FacilityIcao), e.Value.From, ClientQueryType.ATIS, new List<string>
						{
							"15273",
							line.Trim()
						}));
					}
				}
				count++;
				Session.Send(new ClientQueryResponse(string.Format("10958", vATISCore.vShared.FacilityIcao), e.Value.From, ClientQueryType.ATIS, new List<string>
				{
					"15240",
					count.ToString()
				}));
				return;
			}
			case ClientQueryType.INF:
			{
				// The reply bundles network ID, client identity and version, local IPv4 address,
				// text1, coordinates and name into one text message.
				string info = string.Format("43808", new object[]
				{
					ConnectDialogInstance.txtNetworkId.Text,
					"221",
					ClientVersion,
					GetLocalIpAddress(),
					text1,
					latitude,
					longitude,
					ConnectDialogInstance.txtName.Text
				});
				Session.Send(new TextMessage(string.Format("10958", vATISCore.vShared.FacilityIcao), e.Value.From, info));
				return;
			}
			default:
				return;
			}
		}

		public string GetLocalIpAddress()
		{
			// Returns the first IPv4 address the host name resolves to, or an empty string if
			// there is none. Dns.GetHostEntry can throw SocketException if the lookup fails.
			string text = "";
			IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
			foreach (IPAddress address in hostEntry.AddressList)
			{
				if (address.AddressFamily == AddressFamily.InterNetwork)
				{
					text = address.ToString();
					break;
				}
			}
			return text;
		}
	}
}
