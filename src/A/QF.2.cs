using System;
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
using Metacraft.Vatsim.Network;

namespace A
{
	public sealed partial class QF : Form
	{
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		public static string ToSpokenText(string text)
		{
			// Letters and digits are split apart, so all digits anywhere in the text form one
			// number: "A1B2" gives 12. int.Parse throws OverflowException once that run exceeds
			// int.MaxValue.
			string letters = new string(text.Where<char>(A).ToArray());
			string digits = new string(text.Where(char.IsDigit).ToArray());

			digits = digits.Replace("25039", "41405");

			// Letters use the btt selector when digits are present and B when they are not. The
			// number's words come after all the letters.
			if (digits != string.Empty)
				return string.Join("4963", letters.Select<char, string>(btt).ToArray()) + "4963" + NumberToWords(int.Parse(digits));
			return string.Join("4963", letters.Select<char, string>(B).ToArray());
		}

		/// <summary>
		/// Works by recursion on millions, thousands, hundreds, then the last two digits. For 1234,
		/// the thousands part recurses on 1, the hundreds part recurses on 2, and 34 is built from
		/// array2[3] and array[4].
		/// </summary>
		public static string NumberToWords(int number)
		{
			if (number == 0)
			{
				return "41414";
			}
			if (number < 0)
			{
				// Math.Abs(int.MinValue) throws OverflowException, so int.MinValue cannot be
				// converted.
				return "41423" + NumberToWords(Math.Abs(number));
			}
			string text = "";
			if (number / 1000000 > 0)
			{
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
				// The separator is added only when a higher group has already been written, so 34
				// alone has no leading separator.
				if (text != "")
				{
					text = text + "11950";
				}
				string[] array = new string[]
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
				string[] array2 = new string[]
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
				// array covers 0–19 by index, and array2 is indexed by the tens digit 2–9. Indexes
				// 0 and 1 of array2 are never reached here.
				if (number < 20)
				{
					text = text + array[number];
				}
				else
				{
					text = text + array2[number / 10];
					if (number % 10 > 0)
						text = text + "3887" + array[number % 10];
				}
			}
			return text;
		}

		/// <summary>
		/// Same grouping as NumberToWords, but the teens and tens tables differ. array2 repeats the
		/// single-digit entries, so 47 comes out as the entry for 4, then the entry for 7.
		/// </summary>
		public static string NumberToWordsShort(int number)
		{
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
				string[] array = new string[]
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
				string[] array2 = new string[]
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
				if (number < 20)
				{
					text = text + array[number];
				}
				else
				{
					text = text + array2[number / 10];
					// This test is always true, so the units entry is always appended, including
					// index 0 for round tens such as 40.
					if (number % 10 >= 0)
						text = text + "4963" + array[number % 10];
				}
			}
			return text;
		}

		private void Connect()
		{
			nx.em.Focus();

			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, loading the file never fetches external DTDs or entities.
			xmlDocument.XmlResolver = null;
			ta.SelectedIndex = -1;
			ta.Text = "";
			SD server = (SD)nx.fe.SelectedItem;
			// The connection starts before the profile lookup. Both failure paths below call
			// oz.C() to drop it again.
			oz.A(server.Address, 6809);
			try
			{
				xmlDocument.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS\\data.xml"));
				XmlNode xmlNode = xmlDocument.SelectSingleNode("profiles/PROFILE/VATSIM[@ID = '" + Icao + "']");
				if (xmlNode != null)
				{
					ok = xmlNode.Attributes["Datafile"].Value;
					oh = xmlNode.SelectSingleNode("ID").InnerText;
					// Invariant culture parses coordinates with a dot as the decimal point
					// whatever the system locale is.
					oi = double.Parse(xmlNode.SelectSingleNode("Latitude").InnerText, CultureInfo.InvariantCulture);
					oj = double.Parse(xmlNode.SelectSingleNode("Longitude").InnerText, CultureInfo.InvariantCulture);
				}
				else
				{
					ny.A("1744", "42025", true, "4981", 12f);
					ny.ShowDialog();
					ta.Text = "";
					ss.Checked = false;
					qh.Checked = true;
					oz.C();
				}
			}
			catch
			{
				ny.A("1744", "42025", true, "4981", 12f);
				ny.ShowDialog();
				ta.Text = "";
				qh.Checked = true;
				ss.Checked = false;
				oz.C();
			}
		}

		public void ClearControls(Control parent)
		{
			// Each type test is independent, and containers are cleared recursively.
			foreach (Control control in parent.Controls)
			{
				TextBox textBox = control as TextBox;
				ComboBox comboBox = control as ComboBox;
				RichTextBox richTextBox = control as RichTextBox;
				XB checkBox = control as XB;
				BC toggle = control as BC;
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
					checkBox.A = false;
				}
				if (toggle != null)
				{
					toggle.A = false;
				}
				if (control.HasChildren)
				{
					ClearControls(control);
				}
			}
		}

		private void OnAtisWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			V form = new V();
			form.bo.Text = ta.SelectedItem.ToString();
			form.ShowDialog(this);
		}

		private void OnPublishAtis(object sender, EventArgs e)
		{
			// Does nothing unless oz.A is true.
			if (!oz.A)
			{
				return;
			}
			if (ow == null)
			{
				ny.A("1744", "42155", true, "4981", 12f);
				ny.ShowDialog();
				pp.SelectTab(ql);
				return;
			}
			foreach (string current in vATISCore.vShared.EuroSubscribers)
			{
				oz.A(new IF(string.Format("10958", Icao), current, string.Format("42244", Icao, ta.SelectedItem)));
			}
			foreach (string current2 in vATISCore.vShared.Subscribers)
			{
				oz.A(new IF(string.Format("10958", Icao), current2, string.Format("42279", new object[]
				{
					ta.SelectedItem,
					Icao,
					RunwayNotam,
					ExtraNotam,
					AerodromeNotam,
					WeatherNotam
				})));
			}
			// Clearing ou inside this block lets the qe block below run in the same call when qe
			// is checked.
			if (ou)
			{
				Invoke(new Action(H));
				// The IsBusy checks are needed because RunWorkerAsync throws
				// InvalidOperationException if the worker is already running.
				if (!pc.IsBusy)
				{
					pc.RunWorkerAsync();
				}
				if (!pe.IsBusy)
				{
					pe.RunWorkerAsync();
				}
				if (!pf.IsBusy)
				{
					pf.RunWorkerAsync();
				}
				SoundPlayer soundPlayer = new SoundPlayer(Properties.Resources.Online);
				soundPlayer.Play();
				ou = false;
				E();
				global::A.M.A(this);
				foreach (string current in vATISCore.vShared.EuroSubscribers)
				{
					oz.A(new IF(string.Format("10958", Icao), current, string.Format("42244", Icao, ta.SelectedItem)));
				}
				foreach (string current2 in vATISCore.vShared.Subscribers)
				{
					oz.A(new IF(string.Format("10958", Icao), current2, string.Format("42279", new object[]
					{
						ta.SelectedItem,
						Icao,
						RunwayNotam,
						ExtraNotam,
						AerodromeNotam,
						WeatherNotam
					})));
				}
			}
			if (qe.Checked && !ou)
			{
				Invoke(new Action(I));
				if (!pd.IsBusy)
				{
					pd.RunWorkerAsync();
				}
				if (!pc.IsBusy)
				{
					pc.RunWorkerAsync();
				}
				if (!pe.IsBusy)
				{
					pe.RunWorkerAsync();
				}
				E();
				return;
			}
			if (ta.SelectedItem != null)
			{
				if (!pd.IsBusy)
				{
					pd.RunWorkerAsync();
				}
				// This blocks the calling thread for half a second between starting pd and
				// starting pc.
				Thread.Sleep(500);
				if (!pc.IsBusy)
				{
					pc.RunWorkerAsync();
				}
			}
		}

		private void HandleFormClosing(object sender, FormClosingEventArgs e)
		{
			if (oz.A)
			{
				if (MessageBox.Show("vATIS will not go online at the specified time if you don't have it running, are you sure you want to exit?", "42582", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				else
				{
					ox = true;
					oz.C();
					Application.Exit();
				}
			}
			else
			{
				Application.Exit();
			}
			// This cleanup runs even when the user cancelled the close above. Directory.Delete
			// without recursion throws IOException if the sound folder is not empty.
			foreach (FileInfo current in new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS")).GetFiles("atis_*"))
			{
				current.Delete();
			}
			if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS\\sound")))
			{
				Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS\\sound"));
			}
		}

		private void CheckVersionDoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load("http://cdn.vatis-updates.example/vatis/version.xml");
				XmlElement documentElement = xmlDocument.DocumentElement;
				XmlNodeList xmlNodeList = documentElement.SelectNodes("Version");
				// When several Version nodes exist, the values from the last one are kept.
				foreach (XmlNode xmlNode in xmlNodeList)
				{
					oe = xmlNode.SelectSingleNode("VersionName").InnerText;
					of = xmlNode.SelectSingleNode("42813").InnerText;
				}
			}
			catch
			{
			}
		}

		public void SaveProfile(bool reload = true, bool publish = true)
		{
			if (ow == null && pj)
			{
				// pj is false while the controls are being reset, so this block cannot run again
				// if it is re-entered during that time.
				pj = false;
				ny.A("1744", "42820", true, "4981", 11f);
				ny.ShowDialog();
				ClearControls(this);
				qr.Text = "42947";
				pp.SelectTab(ql);
				pj = true;
			}
			global::A.D d = new global::A.D();
			// Starts from an empty D when no file exists yet, so the loop below finds no facility
			// to update.
			if (File.Exists(oa))
			{
				d = global::A.D.A(oa);
			}
			foreach (vATISCore.vFacility current in d.Facilities)
			{
				if (current.ID == Icao)
				{
					foreach (vATISCore.vProfile current2 in current.Profiles)
					{
						if (current2.Name == ow)
						{
							current2.VoiceServer = qc.Text;
							current2.Frequency = qr.Text;
							current2.DepArrNotice = rr.Text;
							// Flags are stored as the strings "True" and "False". HandleNotam
							// compares EuParse against "True".
							current2.EUParse = tk.A ? "True" : "False";
							current2.IncludeNoiseAbatement = tb.A ? "True" : "False";
							current2.IncludeGuidance = rf.A ? "True" : "False";
							current2.IncludeCloudAbove = rh.A ? "True" : "False";
							current2.IncludeConditionsWord = rg.A ? "True" : "False";
							current2.IncludeMilitaryExercise = rd.A ? "True" : "False";
							current2.IncludeMilitaryNotam = re.A ? "True" : "False";
							current2.IncludeRvrNotam = ri.A ? "True" : "False";
							current2.IncludeBirdsaamNotam = rn.A ? "True" : "False";
							current2.IncludeAccidentsNotam = rm.A ? "True" : "False";
							current2.IncludeOtherNotam = ro.A ? "True" : "False";
							current2.IncludeBowMessage = rl.A ? "True" : "False";
							current2.IncludeWndwsNotam = rk.A ? "True" : "False";
							current2.IncludeArrFogNotam = rj.A ? "True" : "False";
							current2.NOTAM = rt.Text;
							current2.IncludeSid = se.A ? "True" : "False";
							current2.IncludeStar = sd.A ? "True" : "False";
							current2.IncludeApproach = sc.A ? "True" : "False";
							current2.CtcPosition = sl.Text;
							current2.CtcFreq = sk.Text;
							current2.IncludeCtc = sb.A ? "True" : "False";
							current2.IncludeDepFreq = sa.A ? "True" : "False";
							current2.IncludeContactApp = rz.A ? "True" : "False";
							current2.IncludeAppFreq = sm.A ? "True" : "False";
							current2.NormalUpdateTime = sq.Text;
							current2.IncATandExpApch = sr.A ? "True" : "False";
							current2.IncludeDepartArr = su.A ? "True" : "False";
							current2.IncludeContactTwr = st.A ? "True" : "False";
							current2.MagneticDegrees = sx.Text;
							current2.IncludeMetar = sh.A ? "True" : "False";
							current2.HazardousWeatherArea = sj.Text;
							current2.DepartingRwys = string.Join("30446", qt.Items.Cast<string>().ToArray<string>());
							current2.ArrivingRwys = string.Join("30446", qq.Items.Cast<string>().ToArray<string>());
						}
					}
				}
			}
			// The file is written only when a profile name is set, even if no profile matched.
			if (ow != null)
			{
				d.bru(oa);
			}
			if (oz.A)
			{
				if (publish && !pc.IsBusy)
				{
					pc.RunWorkerAsync();
				}
			}
		}

		private void CheckVersionCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			od = Assembly.GetExecutingAssembly().GetName().Version;
			if (string.IsNullOrEmpty(oe))
			{
				return;
			}
			// new Version throws on a malformed string. The comparison is by component, so 1.10 is
			// newer than 1.9.
			oc = new Version(oe);
			if (oc > od)
			{
				KC updateForm = new KC();
				updateForm.ShowDialog(this);
			}
		}

		private void HandleQEReceived(object sender, CD<QE> e)
		{
		}

		private void HandleServerCommand(object sender, CD<BF> e)
		{
			switch (e.A.Type)
			{
			// Each of these commands disconnects first, then shows its UI on the form's thread.
			// Other command types are ignored.
			case FD.B:
				oz.C();
				Invoke(new Action(J));
				return;
			case FD.K:
				oz.C();
				Invoke(new Action(K));
				return;
			case FD.R:
				oz.C();
				Invoke(new Action(L));
				return;
			case FD.H:
				oz.C();
				Invoke(new Action(M));
				return;
			case FD.C:
				oz.C();
				Invoke(new Action(N));
				return;
			case FD.O:
				oz.C();
				Invoke(new Action(O));
				return;
			case FD.M:
				oz.C();
				Invoke(new Action(P));
				return;
			}
		}

		private void HandlePing(object sender, CD<WE> e)
		{
			// The sender's timestamp is echoed back unchanged.
			oz.A(new AF(string.Format("10958", Icao), e.A.From, e.A.TimeStamp));
		}

		private void HandleVersionRequest(object sender, CD<JF> e)
		{
			oz.A(new IF(string.Format("10958", Icao), e.A.From, string.Format("8959", "221", oy)));
		}

		private void HandleNotam(object sender, CD<TE> e)
		{
			RunwayNotam = "";
			AerodromeNotam = "";
			ExtraNotam = "";
			WeatherNotam = "";
			// Each NOTAM replaces all four lines, and the previous text is kept in PreviousNotam.
			PreviousNotam = om;
			om = e.A.Text;
			Match match = Regex.Match(om, "C\\. (.+)\\/(.+)");
			// When the pattern does not match, group 1 is empty, so the BLW form is used with
			// empty text.
			WeatherNotam = (match.Groups[1].Value == "SCT") ? ("CLD/WX " + match.Groups[2].Value) : ("CLD/WX BLW " + match.Groups[2].Value);
			Match match2 = Regex.Match(om, "43035");
			if (match2.Success)
			{
				RunwayNotam = string.Format("43112", match2.Groups[1].Value, match2.Groups[2].Value);
			}
			// The matches run in order: match3 and match5 overwrite RunwayNotam, while match4 and
			// match6 append to it.
			Match match3 = Regex.Match(om, "43133");
			if (match3.Success)
			{
				RunwayNotam = string.Format("43176", match3.Groups[1].Value);
			}
			Match match4 = Regex.Match(om, "43185");
			if (match4.Success)
			{
				RunwayNotam = RunwayNotam + string.Format("43240", match4.Groups[1].Value);
			}
			Match match5 = Regex.Match(om, "43271");
			if (match5.Success)
			{
				RunwayNotam = string.Format("43374", match5.Groups[1].Value, match5.Groups[2].Value, match5.Groups[3].Value);
			}
			Match match6 = Regex.Match(om, "43413");
			if (match6.Success)
			{
				RunwayNotam = RunwayNotam + string.Format("43464", match6.Groups[1].Value, match6.Groups[2].Value);
			}
			if (EuParse == "True")
			{
				Match match7 = Regex.Match(om, "40521");
				AerodromeNotam = string.Format("8145", match7.Groups[1].Value);
			}
			else
			{
				Match match8 = Regex.Match(om, "43525");
				match8 = Regex.Match(om, "43592");
				AerodromeNotam = string.Format("43629", match8.Groups[1].Value);
			}
			foreach (Match match9 in Regex.Matches(om, "40586"))
			{
				ExtraNotam = ExtraNotam + string.Format("43640", match9.Groups[1].Value, match9.Groups[2].Value, match9.Groups[3].Value);
			}
			oo = true;
			// Q runs only when this handler is called off the UI thread. On the UI thread it is
			// not run at all.
			if (qp.InvokeRequired)
			{
				qp.Invoke(new MethodInvoker(Q));
			}
		}

		private void HandleServerNotice(object sender, CD<PE> e)
		{
			QF.OF closure = new QF.OF();
			closure.vb = e;
			closure.va = this;
			SoundPlayer soundPlayer = new SoundPlayer(Properties.Resources.Message);
			soundPlayer.Play();
			Invoke(new Action(R));
			oz.C();
			Invoke(new Action(closure.A));
		}

		private void HandleClientQuery(object sender, CD<CE> e)
		{
			// The rating combo's item order must match the NetworkRating values. With no
			// selection, the index is -1.
			NetworkRating networkRating = (NetworkRating)nx.fa.SelectedIndex;
			switch (e.A.QueryType)
			{
			case ClientQueryType.Capabilities:
			{
				List<string> list = new List<string>();
				list.Add("43661");
				list.Add("43680");
				DE dE = new DE(string.Format("10958", Icao), e.A.From, ClientQueryType.Capabilities, list);
				oz.A(dE);
				return;
			}
			case ClientQueryType.RealName:
			{
				List<string> list2 = new List<string>();
				list2.Add(nx.fc.Text);
				list2.Add(string.Format("43699", Icao));
				int rating = (int)networkRating;
				list2.Add(rating.ToString());
				oz.A(new DE(string.Format("10958", Icao), e.A.From, ClientQueryType.RealName, list2));
				return;
			}
			case ClientQueryType.ATIS:
			{
				int num = 0;
				if (!string.IsNullOrEmpty(qc.Text))
				{
					num++;
					oz.A(new DE(string.Format("10958", Icao), e.A.From, ClientQueryType.ATIS, new List<string>
					{
						"8984",
						string.Format("43748", qc.Text, Icao.ToLower())
					}));
				}
				if (!string.IsNullOrEmpty(ol))
				{
					Regex regex = new Regex("(\\d+).*freq.*(\\d+\\.\\d+)(\\/(\\d+\\.\\d+))?");
					List<string> lines = regex.Matches(ol).Cast<Match>().Select<Match, string>(K).ToList<string>();
					foreach (string current in lines)
					{
						num++;
						oz.A(new DE(string.Format("10958", Icao), e.A.From, ClientQueryType.ATIS, new List<string>
						{
							"15273",
							current.Trim()
						}));
					}
				}
				// The final message carries the total count, including itself. For example, a
				// voice line plus two frequency lines gives 4.
				num++;
				oz.A(new DE(string.Format("10958", Icao), e.A.From, ClientQueryType.ATIS, new List<string>
				{
					"15240",
					num.ToString()
				}));
				return;
			}
			case ClientQueryType.INF:
			{
				string info = string.Format("43808", new object[]
				{
					nx.fb.Text,
					"221",
					oy,
					GetLocalIpAddress(),
					ob,
					oi,
					oj,
					nx.fc.Text
				});
				oz.A(new IF(string.Format("10958", Icao), e.A.From, info));
				return;
			}
			default:
				return;
			}
		}

		public string GetLocalIpAddress()
		{
			string text = "";
			IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
			foreach (IPAddress current in hostEntry.AddressList)
			{
				// Returns the first IPv4 address, or an empty string if the host has none.
				if (current.AddressFamily == AddressFamily.InterNetwork)
				{
					text = current.ToString();
					break;
				}
			}
			return text;
		}
	}
}
