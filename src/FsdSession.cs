// The version request is the one line an existing class already reads: vATIS.QueryPdu.

using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using vATIS;

namespace A
{
    /// <summary>
    /// The link to the network's FSD server: one text line per message, each ended by "\r\n".
    /// A reader thread parses every received line into its message and raises the matching event
    /// on that thread.
    /// </summary>
    public sealed class FsdSession
    {
        private TcpClient client;

        /// <summary>
        /// The identity is not read here: the login handler writes the identification itself.
        /// </summary>
        public FsdSession(BD identity)
        {
        }

        public event EventHandler<ValueEventArgs<ServerIdentification>> ServerIdentificationReceived;

        public event EventHandler<ConnectedEventArgs> Connected;

        public event EventHandler<DisconnectedEventArgs> Disconnected;

        public event EventHandler<ValueEventArgs<ServerError>> ErrorReceived;

        public event EventHandler<ValueEventArgs<Ping>> PingReceived;

        public event EventHandler<ValueEventArgs<QueryPdu>> VersionRequestReceived;

        public event EventHandler<ValueEventArgs<MetarResponse>> MetarResponseReceived;

        public event EventHandler<ValueEventArgs<Kill>> KillRequestReceived;

        public event EventHandler<ValueEventArgs<ClientQuery>> ClientQueryReceived;

        public event EventHandler<ValueEventArgs<ClientQueryResponse>> ClientQueryResponseReceived;

        public event EventHandler<ValueEventArgs<AtcPosition>> AtcPositionReceived;

        public event EventHandler<ValueEventArgs<TextMessage>> TextMessageReceived;

        public event EventHandler<ValueEventArgs<UnknownLine>> OtherLineReceived;

        public bool IsConnected
        {
            get
            {
                return client != null;
            }
        }

        public void Connect(string host, int port)
        {
            TcpClient link = new TcpClient(host, port);
            // The reader takes the stream here: once Disconnect() has closed the link, a new reader would throw.
            StreamReader reader = new StreamReader(link.GetStream(), Encoding.UTF8);
            client = link;
            Connected?.Invoke(this, new ConnectedEventArgs());
            new Thread(() => Read(link, reader)) { IsBackground = true }.Start();
        }

        public void Send(PduBase message)
        {
            // Without a link (the position timer also runs offline) there is nowhere to send to.
            if (!IsConnected)
            {
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(message.Serialize() + "\r\n");
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        public void Disconnect()
        {
            Close(client);
        }

        /// <summary>
        /// Only the first close of a link raises Disconnected, so the handler may call Disconnect() again.
        /// </summary>
        private void Close(TcpClient link)
        {
            if (link == null || Interlocked.CompareExchange(ref client, null, link) != link)
            {
                return;
            }
            link.Close();
            Disconnected?.Invoke(this, new DisconnectedEventArgs());
        }

        private void Read(TcpClient link, StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    try
                    {
                        Dispatch(line);
                    }
                    catch (FormatException)
                    {
                        // A line that does not fit its layout is dropped.
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            // The server closed the link, or Disconnect() did; in the latter case this does nothing.
            Close(link);
        }

        private void Dispatch(string line)
        {
            string versionRequest = Strings.Get(9672);
            if (line.StartsWith(versionRequest))
            {
                Raise(VersionRequestReceived, QueryPdu.Parse(Fields(line, versionRequest.Length)));
                return;
            }
            if (line.StartsWith("%"))
            {
                Raise(AtcPositionReceived, AtcPosition.Parse(Fields(line, 1)));
                return;
            }
            switch (line.Length < 3 ? line : line.Substring(0, 3))
            {
            case "$DI":
                Raise(ServerIdentificationReceived, ServerIdentification.Parse(Fields(line, 3)));
                break;
            case "$ER":
                Raise(ErrorReceived, ServerError.Parse(Fields(line, 3)));
                break;
            case "$PI":
                Raise(PingReceived, Ping.Parse(Fields(line, 3)));
                break;
            case "$AR":
                Raise(MetarResponseReceived, MetarResponse.Parse(Fields(line, 3)));
                break;
            case "$!!":
                Raise(KillRequestReceived, Kill.Parse(Fields(line, 3)));
                break;
            case "$CQ":
                Raise(ClientQueryReceived, ClientQuery.Parse(Fields(line, 3)));
                break;
            case "$CR":
                Raise(ClientQueryResponseReceived, ClientQueryResponse.Parse(Fields(line, 3)));
                break;
            case "#TM":
                Raise(TextMessageReceived, TextMessage.Parse(Fields(line, 3)));
                break;
            default:
                Raise(OtherLineReceived, new UnknownLine(line));
                break;
            }
        }

        private static string[] Fields(string line, int prefixLength)
        {
            return line.Substring(prefixLength).Split(':');
        }

        private void Raise<T>(EventHandler<ValueEventArgs<T>> handler, T message)
        {
            handler?.Invoke(this, new ValueEventArgs<T>(message, null));
        }
    }
}
