/*
 * Drives the real main window, QF, through its private handlers, reached by reflection, with a
 * loopback TcpListener standing in as the server for the shared session. The shared session is the
 * static QF.Session. A WinForms timer closes the modal dialogs the handlers open and records each
 * dialog's type and texts in shown, so assertions can check what was asked. OffTheWindowThread
 * runs work on another thread while pumping this thread's messages, so work sent back to the
 * window can run. Dispose detaches this window's handlers from the shared session, so later
 * windows do not reach a disposed form.
 */
using A;
using Metacraft.Vatsim.Network;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using vATISCore;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window as the program builds it, driven through its own handlers.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so each test gets its own
        /// window.
        /// </summary>
        private readonly QF form = new QF();

        /// <summary>
        /// Ticks on the UI thread, including inside a dialog's ShowDialog loop, which is where it
        /// finds and answers open dialogs.
        /// </summary>
        private readonly Timer closer = new Timer { Interval = 200 };

        /// <summary>
        /// Holds one entry per dialog showing, in the order seen, so tests can check the first,
        /// last or only one.
        /// </summary>
        private readonly List<string> shown = new List<string>();

        /// <summary>
        /// Collects text depth first: the control's own text, then its children's. For a form "Msg"
        /// holding one label "Hi", the label gives "Hi " and the form gives "Msg Hi ".
        /// </summary>
        private static string Texts(Control control)
        {
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(Texts));
        }

        public MainWindowTests()
        {
            // Reading Handle creates the window's handle without showing the window, and the
            // assert fails early if it could not be made.
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            // Message dialogs the handlers open are closed again, as a user would.
            HashSet<Form> handled = new HashSet<Form>();
            closer.Tick += delegate
            {
                // Modal and Visible pick dialogs that are open under ShowDialog. HashSet.Add
                // returns false for one already answered, so each showing is recorded once across
                // ticks.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible && handled.Add(open)).ToArray())
                {
                    // Forgetting the dialog when it hides lets a second showing of the same
                    // instance, such as the shared connect dialog, be recorded and answered again.
                    open.VisibleChanged += delegate { handled.Remove(open); };
                    shown.Add(open.GetType().Name + " " + Texts(open));
                    // Setting DialogResult ends the dialog's ShowDialog loop. The connect and
                    // facility dialogs are accepted so their handlers go on, and all others are
                    // cancelled.
                    open.DialogResult = open is ConnectDialog || open is FacilityDialog ? DialogResult.OK : DialogResult.Cancel;
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            // The session is shared by every window, so this window's handlers leave it with the window.
            foreach (FieldInfo field in typeof(FsdSession).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                // Each delegate-valued private field of FsdSession holds one event's handlers;
                // fields of other types are passed over.
                if (field.GetValue(QF.Session) is Delegate handlers)
                {
                    foreach (Delegate handler in handlers.GetInvocationList())
                    {
                        // Only handlers bound to this test's window are removed; those of other QF
                        // instances stay.
                        if (handler.Target == form)
                        {
                            // The field is read again for each removal, because Delegate.Remove
                            // returns a new delegate and the earlier removal already replaced the
                            // field.
                            field.SetValue(QF.Session, Delegate.Remove((Delegate)field.GetValue(QF.Session), handler));
                        }
                    }
                }
            }
            // Work the handlers queued for the window runs before it goes.
            OffTheWindowThread(() => System.Threading.Thread.Sleep(300));
            // The closer timer stops before the form is disposed, so it can no longer tick over a
            // window that is being torn down.
            closer.Dispose();
            form.Dispose();
        }

        /// <summary>
        /// Chooses the first method with the given name and argument count whose last parameter
        /// accepts the last argument. A null last argument matches any type. For example,
        /// Call("SaveProfile", false, false) takes a two-parameter SaveProfile whose second
        /// parameter accepts a bool. MethodInfo.Invoke wraps any exception the method throws in a
        /// TargetInvocationException.
        /// </summary>
        private object Call(string name, params object[] args)
        {
            foreach (MethodInfo method in typeof(QF).GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name == name && parameters.Length == args.Length && (args.Length == 0 || args[args.Length - 1] == null || parameters[args.Length - 1].ParameterType.IsInstanceOfType(args[args.Length - 1])))
                {
                    // A static method is invoked without a target; all others are invoked on this
                    // test's window.
                    return method.Invoke(method.IsStatic ? null : form, args);
                }
            }
            throw new MissingMethodException(name);
        }

        private object Field(string name)
        {
            // A field name that does not exist makes GetField return null, so this fails with a
            // NullReferenceException. For a static field the form argument is ignored.
            return typeof(QF).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(form);
        }

        private void Field(string name, object value)
        {
            typeof(QF).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).SetValue(form, value);
        }

        /// <summary>
        /// Sets the facility, the report and the received flag, then calls the completion handler
        /// directly. The text is therefore built on this thread with no worker, and the box can be
        /// read at once.
        /// </summary>
        private string Build(string metar)
        {
            vShared.FacilityIcao = "KBOS";
            Field("currentMetar", metar);
            Field("metarReceived", true);
            Call("OnTextWorkerCompleted", null, null);
            return form.txtAtisText.Text;
        }

        [Fact]
        public void Builder_fills_preview_spoken_text_and_summary_from_the_report()
        {
            vShared.FacilityIcao = "KBOS";
            vShared.EuParse = ZF.A(10986);
            form.comboAtis.SelectedIndex = 0;
            string preview = Build("KBOS 141254Z 27015KT 10SM");
            Assert.Equal("KBOS 141254Z 27015KT 10SM", form.boxMetar.Text);
            Assert.Equal("15587 141254Z 27015KT 10SM" + "32344" + "32867" + "32940", preview);
            Assert.Contains("141254Z 27015KT 10SM", (string)Field("spokenText"));
            Assert.StartsWith("41006", (string)Field("summaryText"));
            vShared.EuParse = ZF.A(10975);
            // Only EuParse changes from the build above, so the different ending comes from that
            // setting alone.
            Assert.EndsWith("32993" + "4971", Build("KBOS 141254Z 27015KT 10SM"));
        }

        [Fact]
        public void Each_option_adds_its_text_only_when_ticked()
        {
            // Built with nothing ticked, the text lacks the first option's string, so finding it
            // after the ticks shows the ticks added it.
            string plain = Build("KBOS 27015KT");
            Assert.DoesNotContain("31003", plain);
            form.lblNotamLine1.Checked = true;
            form.lblPresetLine6.Checked = true;
            form.lblPresetNote.Checked = true;
            form.txtSetting3.Text = "area";
            form.lblPresetLine4.Checked = true;
            form.txtSetting1.Text = "TWR";
            form.txtNotamManual.Text = "notam";
            string ticked = Build("KBOS 27015KT");
            Assert.Contains("31003", ticked);
            Assert.Contains("31952", ticked);
            Assert.Contains("32051", ticked);
            Assert.Contains("25066", ticked);
            // This string stays out while txtSetting2 is empty even with its option ticked. It
            // appears once a frequency is typed, so it needs both the tick and the text.
            Assert.DoesNotContain("32188", ticked);
            form.txtSetting2.Text = "118.3";
            Assert.Contains("32188", Build("KBOS 27015KT"));
        }

        [Fact]
        public void Runway_phrase_is_joined_for_equal_sets_and_split_for_different_ones()
        {
            // Both lists get the same items with only 27 selected, so the two runway sets start
            // equal.
            foreach (ListBox list in new[] { form.lstAtisLayout, form.lstAtisPresets })
            {
                list.Items.AddRange(new object[] { "27", "33L" });
                list.SetSelected(0, true);
            }
            string equal = Build("KBOS 27015KT");
            Assert.Contains("30449", equal);
            Assert.DoesNotContain("30945", equal);
            // Also selecting 33L in the presets list alone is what makes the two sets differ.
            form.lstAtisPresets.SetSelected(1, true);
            string different = Build("KBOS 27015KT");
            Assert.Contains("30945", different);
            Assert.Contains("30976", different);
        }

        [Fact]
        public void Remarks_toggles_give_one_wrapped_text_or_a_joined_list_with_the_last_marked()
        {
            Field("dataFilePath", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
            Field("profileName", "DAY");
            form.lblRefresh.Checked = true;
            Call("RemarksPanel_MouseUp", null, null);
            // One ticked toggle gives its name between the same opening and closing strings.
            Assert.Equal("4963" + "Refresh" + "11911", (string)Field("remarksText"));
            form.lblStatus.Checked = true;
            Call("RemarksPanel_MouseUp", null, null);
            // Two ticked toggles give both names, with an added marker before the last name,
            // inside that one wrapping.
            Assert.Equal("4963" + "Refresh" + "4966" + "11950" + "Status" + "11911", (string)Field("remarksText"));
            form.lblRefresh.Checked = form.lblStatus.Checked = false;
            Call("RemarksPanel_MouseUp", null, null);
            // With no toggle ticked the remarks text is empty, not just the wrapping.
            Assert.Equal("", (string)Field("remarksText"));
        }

        [Fact]
        public void Profile_saved_from_the_form_loads_back_into_its_controls()
        {
            string path = Path.GetTempFileName();
            D settings = new D();
            // The file must already hold the KBOS facility and a DAY profile for SaveProfile to
            // write into.
            settings.Facilities.Add(new vFacility { ID = "KBOS", Profiles = new List<vProfile> { new vProfile { Name = "DAY" } } });
            settings.Save(path);
            Field("dataFilePath", path);
            vShared.FacilityIcao = "KBOS";
            form.lstAtisLayout.Items.Add("27");
            form.lstAtisPresets.Items.Add("33L");
            Field("profileName", "DAY");
            form.lblNotamLine2.Checked = form.Label8.Checked = true;
            form.txtRemarks.Text = "remark";
            form.txtAddPresetContent.Text = "118.300";
            Call("SaveProfile", false, false);
            // Clearing the controls first means the checks after loading can only pass if the
            // values came back from the file.
            Call("ClearControls", form);
            Assert.False(form.lblNotamLine2.Checked);
            // The item is added by hand so the profile handler has a selected entry to read.
            form.comboKeyWords.Items.Add(new ComboItem("DAY", "DAY"));
            form.comboKeyWords.SelectedIndex = 0;
            Call("OnProfileChosen", form.comboKeyWords, EventArgs.Empty);
            Assert.True(form.lblNotamLine2.Checked);
            Assert.True(form.Label8.Checked);
            // An option that was never ticked stays unticked, so loading does not tick every box.
            Assert.False(form.lblNotamLine1.Checked);
            Assert.Equal("remark", form.txtRemarks.Text);
            Assert.Equal("118.300", form.txtAddPresetContent.Text);
            Assert.Equal(ZF.A(10986), vShared.EuParse);
            Assert.True(form.lstAtisLayout.GetSelected(0));
            File.Delete(path);
        }

        [Fact]
        public void Facility_dialog_resets_the_window_then_stops_at_the_hidden_profile_path()
        {
            string path = Path.GetTempFileName();
            new D().Save(path);
            Field("dataFilePath", path);
            vShared.FacilityIcao = "KBOS";
            vShared.Subscribers.Add("PILOT");
            Field("profileName", "DAY");
            form.lstAtisLayout.Items.Add("27");
            // The handler's XPathException reaches the test wrapped in TargetInvocationException
            // by the reflected call, yet the facility dialog has already been answered and the
            // window already reset.
            TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => Call("ShowErrorLogForm", null, EventArgs.Empty));
            Assert.IsType<System.Xml.XPath.XPathException>(error.InnerException);
            Assert.StartsWith("FacilityDialog", shown.Single());
            Assert.Empty(vShared.Subscribers);
            Assert.Null(Field("profileName"));
            Assert.Empty(form.lstAtisLayout.Items);
            Assert.Equal("11818", form.btnShowErrorLog.Text);
            File.Delete(path);
        }

        /// <summary>
        /// Each missing profile, server or frequency gives its own message. Even with all three
        /// present the toggle ends unchecked, with a different message.
        /// </summary>
        [Theory]
        [InlineData(null, "host", "118.300", "45068")]
        [InlineData("DAY", "", "118.300", "45145")]
        [InlineData("DAY", "host", "", "45145")]
        [InlineData("DAY", "host", "118.300", "45316")]
        public void Voice_toggle_refuses_a_missing_profile_server_or_frequency(string profile, string server, string frequency, string message)
        {
            // The session must be connected for the toggle to get that far; Listen also starts the
            // connection.
            TcpListener listener = Listen();
            vShared.FacilityIcao = "KBOS";
            form.comboAtis.SelectedIndex = 0;
            Field("profileName", profile);
            form.txtAddPresetTitle.Text = server;
            form.txtAddPresetContent.Text = frequency;
            // TCP completes the session's connection into the listener's backlog, so accepting it
            // after Connect has returned still works.
            using (listener.AcceptTcpClient())
            {
                // Setting Checked runs the toggle's handler at once, and that handler has already
                // unchecked the button again by the next line.
                form.btnSettings.Checked = true;
                Assert.False(form.btnSettings.Checked);
                Assert.Contains(message, shown.Last());
                QF.Session.Disconnect();
            }
            listener.Stop();
        }

        private static TcpListener Listen()
        {
            // Port 0 lets the system choose a free port, which LocalEndpoint then reports so the
            // session can connect to it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            QF.Session.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            return listener;
        }

        [Fact]
        public void Handlers_answer_pings_queries_and_text_commands()
        {
            TcpListener listener = Listen();
            vShared.FacilityIcao = "KBOS";
            using (TcpClient server = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(server.GetStream()))
            {
                Call("HandlePing", null, new ValueEventArgs<Ping>(new Ping("SERVER", "X", "99"), null));
                // The reply returns the ping's sender and its payload, here 99, unchanged.
                Assert.Equal("$PO10958:SERVER:99", reader.ReadLine());
                Call("HandleClientQuery", null, new ValueEventArgs<ClientQuery>(new ClientQuery("PILOT", "X", ClientQueryType.Capabilities, null), null));
                Assert.StartsWith("$CR10958:PILOT:" + ClientQueryType.Capabilities.A() + ":43661:43680", reader.ReadLine());
                // The real-name reply takes its text from the shared connect dialog, not from this
                // window.
                QF.ConnectDialogInstance.txtName.Text = "Real Name";
                Call("HandleClientQuery", null, new ValueEventArgs<ClientQuery>(new ClientQuery("PILOT", "X", ClientQueryType.RealName, null), null));
                Assert.StartsWith("$CR10958:PILOT:" + ClientQueryType.RealName.A() + ":Real Name:43699", reader.ReadLine());
                form.txtAddPresetTitle.Text = "voice.example";
                Call("HandleClientQuery", null, new ValueEventArgs<ClientQuery>(new ClientQuery("PILOT", "X", ClientQueryType.ATIS, null), null));
                // One ATIS query is answered with two lines, read here in order.
                Assert.StartsWith("$CR10958:PILOT:" + ClientQueryType.ATIS.A() + ":8984:43748", reader.ReadLine());
                Assert.StartsWith("$CR10958:PILOT:" + ClientQueryType.ATIS.A() + ":15240:2", reader.ReadLine());
                Call("HandleClientQuery", null, new ValueEventArgs<ClientQuery>(new ClientQuery("PILOT", "X", ClientQueryType.INF, null), null));
                Assert.StartsWith("#TM10958:PILOT:43808", reader.ReadLine());
                // Clearing first leaves PILOT as the only subscriber the next message can add.
                vShared.Subscribers.Clear();
                Call("OnTextMessageReceived", null, new ValueEventArgs<TextMessage>(new TextMessage("PILOT", "X", "10995"), null));
                Assert.Equal("#TM10958:PILOT:11096", reader.ReadLine());
                Assert.Equal(new[] { "PILOT" }, vShared.Subscribers);
                Call("OnTextMessageReceived", null, new ValueEventArgs<TextMessage>(new TextMessage("OTHER", "X", "11071"), null));
                // A different sender's message is answered with the subscriber list, here only
                // PILOT.
                Assert.Equal("#TM10958:OTHER:PILOT", reader.ReadLine());
                Call("OnTextMessageReceived", null, new ValueEventArgs<TextMessage>(new TextMessage("PILOT", "X", "11014"), null));
                Assert.Equal("#TM10958:PILOT:11464", reader.ReadLine());
                // This message from PILOT takes it off the list again.
                Assert.Empty(vShared.Subscribers);
                Call("OnTextMessageReceived", null, new ValueEventArgs<TextMessage>(new TextMessage("PILOT", "X", "unknown"), null));
                Call("HandlePing", null, new ValueEventArgs<Ping>(new Ping("SERVER", "X", "1"), null));
                // Text that is not recognised sends nothing, which is shown by the next line read
                // being the ping reply.
                Assert.Equal("$PO10958:SERVER:1", reader.ReadLine());
                QF.Session.Disconnect();
            }
            listener.Stop();
        }

        [Fact]
        public void Login_sends_identification_login_queries_and_position()
        {
            TcpListener listener = Listen();
            vShared.FacilityIcao = "KBOS";
            QF.ConnectDialogInstance.txtNetworkId.Text = "1444280";
            using (TcpClient server = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(server.GetStream()))
            {
                Call("OnServerIdentification", null, new ValueEventArgs<ServerIdentification>(new ServerIdentification("SERVER", "CLIENT", "FSD", "abc"), null));
                // The identification reply carries the network ID typed into the shared connect
                // dialog.
                Assert.StartsWith("$ID10958:SERVER:579f:221:53423:0:1444280", reader.ReadLine());
                Assert.StartsWith("#AA10958:SERVER:", reader.ReadLine());
                Assert.Equal("$CQ10958:10565:" + ClientQueryType.IsValidATC.A() + ":10958", reader.ReadLine());
                Assert.Equal("$CQ10958:10565:" + ClientQueryType.PublicIP.A(), reader.ReadLine());
                Assert.StartsWith("%10958:99998:4:0:", reader.ReadLine());
                // The ATIS timer sends the position line again in the same form as the login did.
                Call("TimerATIS", null, EventArgs.Empty);
                Assert.StartsWith("%10958:99998:4:0:", reader.ReadLine());
                QF.Session.Disconnect();
            }
            listener.Stop();
        }

        [Theory]
        [InlineData("", "1444280", "pw", "44288")]
        [InlineData("Name", "", "pw", "44476")]
        [InlineData("Name", "123", "pw", "44476")]
        [InlineData("Name", "1444280", "", "44647")]
        public void Connect_dialog_refuses_each_empty_or_bad_field(string name, string id, string password, string message)
        {
            QF.ConnectDialogInstance.txtName.Text = name;
            QF.ConnectDialogInstance.txtNetworkId.Text = id;
            QF.ConnectDialogInstance.txtPassword.Text = password;
            // This handler opens the connect dialog, which the closer accepts. Its check of the
            // fields then shows a message dialog, which must be the last one recorded.
            Call("DeleteVatis", null, EventArgs.Empty);
            Assert.StartsWith("ConnectDialog", shown.First());
            Assert.StartsWith("MessageDialog", shown.Last());
            Assert.Contains(message, shown.Last());
        }

        [Fact]
        public void Update_sends_the_text_to_every_subscriber()
        {
            TcpListener listener = Listen();
            vShared.FacilityIcao = "KBOS";
            vShared.Subscribers.Clear();
            vShared.Subscribers.Add("PILOT");
            Field("metarChanged", false);
            Field("profileName", "DAY");
            form.comboAtis.SelectedIndex = 0;
            using (TcpClient server = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(server.GetStream()))
            {
                // With a receive timeout, ReadLine throws after five seconds instead of waiting
                // forever when nothing is sent.
                server.ReceiveTimeout = 5000;
                Call("UpdateAtis", null, EventArgs.Empty);
                // The text goes to the subscriber at once, ahead of the weather request.
                Assert.Equal("#TM10958:PILOT:42279", reader.ReadLine());
                // The weather request goes out when its worker completes on the window's thread.
                OffTheWindowThread(() => System.Threading.Thread.Sleep(1000));
                Assert.Equal("$AX10958:SERVER:METAR:KBOS", reader.ReadLine());
                QF.Session.Disconnect();
            }
            vShared.Subscribers.Clear();
            listener.Stop();
        }

        private void Tick()
        {
            // Passing the exact parameter types selects the System.Timers overload of this handler
            // by signature; it is invoked with null arguments.
            typeof(QF).GetMethod("OnAutoUpdateElapsed", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(System.Timers.ElapsedEventArgs) }, null).Invoke(form, new object[] { null, null });
        }

        private static void OffTheWindowThread(Action action)
        {
            Exception error = null;
            // An exception on the worker thread is kept and reported by the assert below instead
            // of ending the process.
            System.Threading.Thread thread = new System.Threading.Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            thread.Start();
            while (thread.IsAlive)
            {
                // Pumping this thread's messages while the worker runs lets work sent to the
                // window, such as Invoke calls or worker completions, run here.
                Application.DoEvents();
            }
            Assert.Null(error);
        }

        [Fact]
        public void Metar_response_fills_the_box_and_a_changed_one_advances_the_letter_and_publishes()
        {
            TcpListener listener = Listen();
            vShared.FacilityIcao = "KBOS";
            vShared.Subscribers.Clear();
            vShared.Subscribers.Add("PILOT");
            Field("currentMetar", "KBOS 00000KT");
            Field("profileName", "DAY");
            // The box's handle is created here on the window thread, before the response arrives
            // from another thread.
            Assert.NotEqual(IntPtr.Zero, form.boxMetar.Handle);
            using (TcpClient server = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(server.GetStream()))
            {
                server.ReceiveTimeout = 5000;
                // The handler runs off the window thread, as a network event would.
                OffTheWindowThread(() => Call("HandleMetarResponse", null, new ValueEventArgs<MetarResponse>(new MetarResponse("SERVER", "X", "KBOS 27015KT"), null)));
                Assert.Equal("KBOS 27015KT", form.boxMetar.Text);
                Assert.True((bool)Field("metarReceived"));
                form.comboAtis.SelectedIndex = 0;
                // A first tick with a changed report moves the letter from index 0 to 1 and clears
                // metarChanged.
                OffTheWindowThread(Tick);
                Assert.Equal(1, form.comboAtis.SelectedIndex);
                Assert.False((bool)Field("metarChanged"));
                // The weather request may go out first; the publish line follows.
                string line;
                // Lines are skipped until the publish line is found. A null line means the stream
                // ended first, and the assert below then fails.
                do
                {
                    line = reader.ReadLine();
                }
                while (line != null && line != "#TM10958:PILOT:42279");
                Assert.NotNull(line);
                // The new-letter window opens when its worker completes on the window's thread.
                OffTheWindowThread(() => System.Threading.Thread.Sleep(1000));
                Assert.Contains(shown, text => text.StartsWith("FrmVersionStamp"));
                // Once the stored report matches the current one, a further tick leaves the letter
                // at index 1.
                vShared.oldMetar = "KBOS 27015KT";
                OffTheWindowThread(Tick);
                Assert.Equal(1, form.comboAtis.SelectedIndex);
                QF.Session.Disconnect();
                // The first publish sends the text once.
                Assert.DoesNotContain("#TM10958:PILOT:42279", reader.ReadToEnd());
            }
            vShared.Subscribers.Clear();
            listener.Stop();
        }

        [Fact]
        public void Each_toggle_of_auto_update_leaves_one_minute_handler()
        {
            Call("UserServer", null, EventArgs.Empty);
            Call("UserServer", null, EventArgs.Empty);
            System.Timers.Timer timer = (System.Timers.Timer)Field("systemTimer");
            // The timer keeps its Elapsed handlers in its single private field of type
            // ElapsedEventHandler, found here by type.
            FieldInfo handlers = typeof(System.Timers.Timer).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Single(field => field.FieldType == typeof(System.Timers.ElapsedEventHandler));
            // After two toggles one handler remains, so turning auto update off and on does not
            // stack minute handlers.
            Assert.Single(((Delegate)handlers.GetValue(timer)).GetInvocationList());
        }

        [Fact]
        public void Close_asks_when_logged_in_and_cancel_keeps_the_window_files()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "vATIS");
            // The file sits in the application folder under a unique name, so the check below
            // shows closing did not delete it.
            string file = Path.Combine(Directory.CreateDirectory(folder).FullName, "atis_" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(file, "");
            TcpListener listener = Listen();
            using (listener.AcceptTcpClient())
            {
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // While connected, closing asks first. The closer cancels that question, so the
                // close is called off, the file stays and the session stays connected.
                Call("HandleFormClosing", null, closing);
                Assert.True(closing.Cancel);
                Assert.True(File.Exists(file));
                Assert.True(QF.Session.IsConnected);
                QF.Session.Disconnect();
            }
            listener.Stop();
            File.Delete(file);
        }

        [Fact]
        public void A_newer_published_version_shows_the_update_dialog()
        {
            try
            {
                // A version older than the running one shows nothing; 99.0 is newer and shows only
                // the update dialog.
                QF.LatestVersionName = "0.1";
                Call("CheckVersionCompleted", null, null);
                Assert.Empty(shown);
                QF.LatestVersionName = "99.0";
                Call("CheckVersionCompleted", null, null);
                Assert.NotEmpty(shown);
                Assert.All(shown, text => Assert.StartsWith("UpdateDialog", text));
            }
            finally
            {
                // The published version is static and shared, so it is reset for the tests that
                // follow.
                QF.LatestVersionName = null;
            }
        }

        [Fact]
        public void Server_error_and_kill_lines_disconnect()
        {
            TcpListener listener = Listen();
            using (TcpClient server = listener.AcceptTcpClient())
            {
                Call("HandleServerError", null, new ValueEventArgs<ServerError>(ServerError.Parse("SERVER:X:001:X:in use".Split(':')), null));
                Assert.False(QF.Session.IsConnected);
                // The listener still has its port open, so the session can reconnect to it for the
                // kill check.
                QF.Session.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                using (listener.AcceptTcpClient())
                {
                    Call("HandleKill", null, new ValueEventArgs<Kill>(new Kill("SERVER", "X", "reason"), null));
                    Assert.False(QF.Session.IsConnected);
                    // The kill message's reason appears in the last dialog shown.
                    Assert.Contains("reason", shown.Last());
                }
            }
            listener.Stop();
        }
    }
}
