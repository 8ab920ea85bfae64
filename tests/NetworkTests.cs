/*
 * Tests the FSD protocol layer in both directions. Received lines are split and parsed into PDU
 * objects that must serialize back to the exact line, parsers must reject too few fields with a
 * PduFormatException, and outgoing PDUs must produce fixed text. A live FsdSession runs over a
 * loopback TCP socket, and its events are queued so the test thread can wait for each in turn.
 * Other checks cover the query-type and flight-rule code lookups, the split parsing of the
 * callsign error messages, and that the client identity text leaves out its key.
 */
using A;
using Metacraft.Vatsim.Network;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using vATIS;
using Vatsim.FsdPrimaryInterface.Globals.Rx.Message;
using Xunit;

namespace Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// Each row holds a full line, the length of its command prefix and the parser for the
        /// rest. The colon inside the TextMessage text shows that the parser must rejoin the
        /// trailing fields. The last row builds its line with Serialize and takes its prefix length
        /// from a string-table entry.
        /// </summary>
        public static IEnumerable<object[]> ReceivedLines => new[]
        {
            new object[] { "$CQEGLL_ATIS:SERVER:" + ClientQueryType.Capabilities.A() + ":x", 3, (Func<string[], PduBase>)ClientQuery.Parse },
            new object[] { "$CQEGLL_ATIS:SERVER:" + ClientQueryType.PublicIP.A(), 3, (Func<string[], PduBase>)ClientQuery.Parse },
            new object[] { "$CRA:B:" + ClientQueryType.ATIS.A() + ":T:line one", 3, (Func<string[], PduBase>)ClientQueryResponse.Parse },
            new object[] { "%EGLL_ATIS:18300:4:0:5:51.4775:-0.46139:0", 1, (Func<string[], PduBase>)AtcPosition.Parse },
            new object[] { "#TMA:B:text: with a colon", 3, (Func<string[], PduBase>)TextMessage.Parse },
            new object[] { "$ARserver:A:METAR:EGLL 121250Z 24010KT", 3, (Func<string[], PduBase>)MetarResponse.Parse },
            new object[] { "$PISERVER:A:12345", 3, (Func<string[], PduBase>)Ping.Parse },
            new object[] { "$!!SERVER:A:reason", 3, (Func<string[], PduBase>)Kill.Parse },
            new object[] { "$ERserver:A:001:A:in use", 3, (Func<string[], PduBase>)ServerError.Parse },
            new object[] { "$DISERVER:CLIENT:FSD 3:abc", 3, (Func<string[], PduBase>)ServerIdentification.Parse },
            new object[] { new QueryPdu("A", "B").Serialize(), Strings.Get(9672).Length, (Func<string[], PduBase>)QueryPdu.Parse },
        };

        [Theory]
        [MemberData(nameof(ReceivedLines))]
        public void Received_line_parses_back_to_the_same_line(string line, int prefixLength, Func<string[], PduBase> parse)
        {
            // For example, "$PISERVER:A:12345" loses its three-character "$PI" and splits into
            // SERVER, A and 12345. Serialize must then restore the prefix to give back the
            // identical line.
            Assert.Equal(line, parse(line.Substring(prefixLength).Split(':')).Serialize());
        }

        /// <summary>
        /// Each count is a field count that the parser must reject. For example, ClientQuery
        /// accepts the three-field PublicIP line above but not two fields.
        /// </summary>
        public static IEnumerable<object[]> ShortFields => new[]
        {
            new object[] { (Func<string[], PduBase>)ClientQuery.Parse, 2 },
            new object[] { (Func<string[], PduBase>)ClientQueryResponse.Parse, 2 },
            new object[] { (Func<string[], PduBase>)AtcPosition.Parse, 6 },
            new object[] { (Func<string[], PduBase>)TextMessage.Parse, 2 },
            new object[] { (Func<string[], PduBase>)MetarResponse.Parse, 3 },
            new object[] { (Func<string[], PduBase>)Ping.Parse, 2 },
            new object[] { (Func<string[], PduBase>)Kill.Parse, 2 },
            new object[] { (Func<string[], PduBase>)ServerError.Parse, 4 },
            new object[] { (Func<string[], PduBase>)ServerIdentification.Parse, 3 },
            new object[] { (Func<string[], PduBase>)QueryPdu.Parse, 3 },
        };

        [Theory]
        [MemberData(nameof(ShortFields))]
        public void Too_few_fields_throw_a_format_error(Func<string[], PduBase> parse, int count)
        {
            PduFormatException error = Assert.Throws<PduFormatException>(() => parse(new string[count]));
            // The array holds count nulls, so the raw text is count minus one colons: 2 gives ":"
            // and 6 gives five colons.
            Assert.Equal(new string(':', count - 1), error.RawMessage);
        }

        [Fact]
        public void Sent_lines_follow_the_FSD_layout()
        {
            // 22431 is written as lowercase hex, 579f. An empty last argument ends the line after
            // "U", while a null seventh argument leaves an empty field before "ch".
            Assert.Equal("$IDX:SERVER:579f:N:1:2:123:U", new ClientIdentification("X", 22431, "N", 1, 2, "123", "U", "").Serialize());
            Assert.Equal("$IDX:SERVER:579f:N:1:2:123::ch", new ClientIdentification("X", 22431, "N", 1, 2, "123", null, "ch").Serialize());
            // The rating and protocol revision enums are written as the numbers 4 and 100.
            Assert.Equal("#AAX:SERVER:Name:123:pw:4:100", new AddAtc("X", "Name", "123", "pw", NetworkRating.C1, ProtocolRevision.D).Serialize());
            Assert.Equal("$AXX:SERVER:METAR:EGLL", new MetarRequest("X", "EGLL").Serialize());
            Assert.Equal("$POX:SERVER:77", new Pong("X", "SERVER", "77").Serialize());
            // A null payload adds no field after the query code.
            Assert.Equal("$CQX:SERVER:" + ClientQueryType.PublicIP.A(), new ClientQuery("X", "SERVER", ClientQueryType.PublicIP, null).Serialize());
        }

        [Fact]
        public void Session_sends_raises_each_received_line_and_reports_the_drop()
        {
            // Port 0 lets the OS pick a free port, and Connect reads that port back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            FsdSession session = new FsdSession(new BD("N", new Version(1, 0), 1, "k"));
            // Events may be raised off the test thread, so the handlers push into a thread-safe
            // queue that Next drains in order.
            BlockingCollection<object> got = new BlockingCollection<object>();
            session.Connected += (s, e) => got.Add(e);
            session.Disconnected += (s, e) => got.Add(e);
            session.PingReceived += (s, e) => got.Add(e.Value);
            session.ErrorReceived += (s, e) => got.Add(e.Value);
            session.VersionRequestReceived += (s, e) => got.Add(e.Value);
            session.TextMessageReceived += (s, e) => got.Add(e.Value);
            session.OtherLineReceived += (s, e) => got.Add(e.Value);
            session.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            using (TcpClient server = listener.AcceptTcpClient())
            {
                StreamReader reader = new StreamReader(server.GetStream());
                StreamWriter writer = new StreamWriter(server.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                Assert.True(session.IsConnected);
                Assert.IsType<ConnectedEventArgs>(Next(got));
                session.Send(new TextMessage("X", "Y", "hi"));
                Assert.Equal("#TMX:Y:hi", reader.ReadLine());
                // A bare "$PI" with no fields must raise none of the subscribed events, or Next
                // would return that event instead of the Ping from the next line.
                writer.WriteLine("$PI");
                writer.WriteLine("$PISERVER:X:77");
                Assert.Equal("77", Assert.IsType<Ping>(Next(got)).TimeStamp);
                writer.WriteLine("$ERserver:X:007:p:t");
                Assert.Equal(ServerErrorType.H, Assert.IsType<ServerError>(Next(got)).Type);
                writer.WriteLine(new QueryPdu("Y", "X").Serialize());
                Assert.Equal("Y", Assert.IsType<QueryPdu>(Next(got)).From);
                writer.WriteLine("#TMY:X:a:b");
                // Colons after the third field stay inside the message text.
                Assert.Equal("a:b", Assert.IsType<TextMessage>(Next(got)).Message);
                writer.WriteLine("$XXY:X");
                // An unrecognised command still raises an event, which carries an UnknownLine.
                Assert.IsType<UnknownLine>(Next(got));
            }
            // Disposing the server's TcpClient closes the socket, and the session must then raise
            // Disconnected.
            Assert.IsType<DisconnectedEventArgs>(Next(got));
            Assert.False(session.IsConnected);
            listener.Stop();
        }

        [Fact]
        public void Disconnect_raises_the_disconnected_event_once()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The constructor takes null here. The listener never accepts, so the connection stays
            // in its backlog.
            FsdSession session = new FsdSession(null);
            int count = 0;
            // The handler calls Disconnect again from inside the event, so a count of 1 shows that
            // neither the re-entrant call nor the repeated call raises the event again.
            session.Disconnected += (s, e) => { count++; session.Disconnect(); };
            session.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            session.Disconnect();
            session.Disconnect();
            Assert.Equal(1, count);
            Assert.False(session.IsConnected);
            listener.Stop();
        }

        [Theory]
        [InlineData(ClientQueryType.Capabilities)]
        [InlineData(ClientQueryType.SetBeaconCode)]
        public void Query_type_text_parses_back(ClientQueryType type)
        {
            // The text of each type must round-trip back to the same enum value.
            Assert.Equal(type, ClientQueryType.Unknown.A(type.A()));
        }

        [Fact]
        public void Unknown_codes_give_Unknown_or_throw()
        {
            // An unmatched code gives Unknown for client query types, and Unknown has empty text.
            // An unmatched flight-rules code throws ArgumentException instead.
            Assert.Equal(ClientQueryType.Unknown, ClientQueryType.IsValidATC.A("nonsense"));
            Assert.Equal(string.Empty, ClientQueryType.Unknown.A());
            Assert.Equal(FlightRules.DVFR, FlightRules.IFR.A(ZF.A(8997)));
            Assert.Throws<ArgumentException>(() => FlightRules.IFR.A("nonsense"));
        }

        /// <summary>
        /// Each row pairs a message with its static parser and a field count; one field fewer than
        /// that count must be rejected.
        /// </summary>
        public static IEnumerable<object[]> ClientMessages => new[]
        {
            new object[] { new CALUsageMessage("SERVER", "X"), (Func<string[], AtcAtcClientMessage>)CALUsageMessage.SerialiseSplit, 3 },
            new object[] { new CallsignInUse("SERVER", "X"), (Func<string[], AtcAtcClientMessage>)CallsignInUse.SerialiseSplit, 4 },
        };

        [Theory]
        [MemberData(nameof(ClientMessages))]
        public void Callsign_error_messages_read_back_their_own_text(AtcAtcClientMessage message, Func<string[], AtcAtcClientMessage> split, int count)
        {
            string text = message.ToMessageString();
            Assert.StartsWith("$ER", text);
            // Substring(3) drops "$ER", so the parser sees only the colon-separated fields.
            Assert.Equal(text, split(text.Substring(3).Split(':')).ToMessageString());
            Assert.Throws<SerialisationException>(() => split(new string[count - 1]));
        }

        [Fact]
        public void Client_identity_text_never_shows_the_private_key()
        {
            // The fourth constructor argument must not appear in the ToString text.
            Assert.DoesNotContain("secret", new BD("N", new Version(1, 2), 1, "secret").ToString());
        }

        /// <summary>
        /// Waits up to five seconds for the next queued item, so the test fails instead of hanging
        /// when nothing arrives.
        /// </summary>
        private static object Next(BlockingCollection<object> got)
        {
            Assert.True(got.TryTake(out object item, 5000));
            return item;
        }
    }
}
