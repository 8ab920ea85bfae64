using Metacraft.Vatsim.Network;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using vATIS;

namespace A
{
    // The FSD messages the session sends and reads. Each writes one text line without its line
    // end; Parse takes the fields of a received line, split at ':' after the line's prefix.

    /// <summary>
    /// $ID client identification, sent to the server right after its identification.
    /// </summary>
    public sealed class ClientIdentification : PduBase
    {
        private ushort clientId;

        private string clientName;

        private int major;

        private int minor;

        private string cid;

        private string systemUid;

        private string challenge;

        public ClientIdentification(string from, ushort clientId, string clientName, int major, int minor, string cid, string systemUid, string challenge) : base(from, "SERVER")
        {
            this.clientId = clientId;
            this.clientName = clientName;
            this.major = major;
            this.minor = minor;
            this.cid = cid;
            this.systemUid = systemUid;
            this.challenge = challenge;
        }

        public override string Serialize()
        {
            // The challenge field is written only when there is one.
            string line = string.Format("$ID{0}:{1}:{2:x4}:{3}:{4}:{5}:{6}:{7}", From, To, clientId, clientName, major, minor, cid, systemUid);
            return string.IsNullOrEmpty(challenge) ? line : line + ":" + challenge;
        }
    }

    /// <summary>
    /// #AA add ATC: the controller's login.
    /// </summary>
    public sealed class AddAtc : PduBase
    {
        private string realName;

        private string cid;

        private string password;

        private NetworkRating rating;

        private ProtocolRevision protocol;

        public AddAtc(string from, string realName, string cid, string password, NetworkRating rating, ProtocolRevision protocol) : base(from, "SERVER")
        {
            this.realName = realName;
            this.cid = cid;
            this.password = password;
            this.rating = rating;
            this.protocol = protocol;
        }

        public override string Serialize()
        {
            return string.Format("#AA{0}:{1}:{2}:{3}:{4}:{5}:{6}", From, To, realName, cid, password, (int)rating, (int)protocol);
        }
    }

    /// <summary>
    /// $CQ client query: the query code, then one field per payload item.
    /// </summary>
    public sealed class ClientQuery : PduBase
    {
        public ClientQuery(string from, string to, ClientQueryType queryType, List<string> payload) : base(from, to)
        {
            QueryType = queryType;
            Payload = payload;
        }

        public ClientQueryType QueryType { get; }

        public List<string> Payload { get; }

        public override string Serialize()
        {
            return ClientQueryResponse.Join("$CQ", this, QueryType, Payload);
        }

        public static ClientQuery Parse(string[] fields)
        {
            if (fields.Length < 3)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new ClientQuery(fields[0], fields[1], MD.A(ClientQueryType.Unknown, fields[2]), fields.Skip(3).ToList());
        }
    }

    /// <summary>
    /// $CR client query response, laid out like the query.
    /// </summary>
    public sealed class ClientQueryResponse : PduBase
    {
        public ClientQueryResponse(string from, string to, ClientQueryType queryType, List<string> payload) : base(from, to)
        {
            QueryType = queryType;
            Payload = payload;
        }

        public ClientQueryType QueryType { get; }

        public List<string> Payload { get; }

        public override string Serialize()
        {
            return Join("$CR", this, QueryType, Payload);
        }

        public static ClientQueryResponse Parse(string[] fields)
        {
            if (fields.Length < 3)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new ClientQueryResponse(fields[0], fields[1], MD.A(ClientQueryType.Unknown, fields[2]), fields.Skip(3).ToList());
        }

        /// <summary>
        /// Writes a query or response line. A null payload writes no payload fields.
        /// </summary>
        internal static string Join(string prefix, PduBase message, ClientQueryType queryType, List<string> payload)
        {
            string line = prefix + message.From + ":" + message.To + ":" + MD.A(queryType);
            return payload == null ? line : string.Concat(line, string.Concat(payload.Select(item => ":" + item)));
        }
    }

    /// <summary>
    /// % ATC position: frequency (kHz above 100 MHz), facility, visibility range, rating and
    /// position. The closing elevation field is always 0 for a controller.
    /// </summary>
    public sealed class AtcPosition : PduBase
    {
        private int frequency;

        private NetworkFacility facility;

        private int visibilityRange;

        private NetworkRating rating;

        private double latitude;

        private double longitude;

        public AtcPosition(string from, int frequency, NetworkFacility facility, int visibilityRange, NetworkRating rating, double latitude, double longitude) : base(from, null)
        {
            this.frequency = frequency;
            this.facility = facility;
            this.visibilityRange = visibilityRange;
            this.rating = rating;
            this.latitude = latitude;
            this.longitude = longitude;
        }

        public override string Serialize()
        {
            return string.Format(CultureInfo.InvariantCulture, "%{0}:{1}:{2}:{3}:{4}:{5}:{6}:0", From, frequency, (int)facility, visibilityRange, (int)rating, latitude, longitude);
        }

        public static AtcPosition Parse(string[] fields)
        {
            if (fields.Length < 7)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new AtcPosition(fields[0], int.Parse(fields[1]), (NetworkFacility)int.Parse(fields[2]), int.Parse(fields[3]), (NetworkRating)int.Parse(fields[4]), double.Parse(fields[5], CultureInfo.InvariantCulture), double.Parse(fields[6], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// #TM text message. The text is the last field and may itself hold ':'.
    /// </summary>
    public sealed class TextMessage : PduBase
    {
        public TextMessage(string from, string to, string message) : base(from, to)
        {
            Message = message;
        }

        public string Message { get; }

        public override string Serialize()
        {
            return "#TM" + From + ":" + To + ":" + Message;
        }

        public static TextMessage Parse(string[] fields)
        {
            if (fields.Length < 3)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new TextMessage(fields[0], fields[1], string.Join(":", fields, 2, fields.Length - 2));
        }
    }

    /// <summary>
    /// $AX weather request for one station's METAR.
    /// </summary>
    public sealed class MetarRequest : PduBase
    {
        private string station;

        public MetarRequest(string from, string station) : base(from, "SERVER")
        {
            this.station = station;
        }

        public override string Serialize()
        {
            return "$AX" + From + ":" + To + ":METAR:" + station;
        }
    }

    /// <summary>
    /// $AR weather response; Text is the METAR.
    /// </summary>
    public sealed class MetarResponse : PduBase
    {
        public MetarResponse(string from, string to, string text) : base(from, to)
        {
            Text = text;
        }

        public string Text { get; }

        public override string Serialize()
        {
            return "$AR" + From + ":" + To + ":METAR:" + Text;
        }

        public static MetarResponse Parse(string[] fields)
        {
            if (fields.Length < 4)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new MetarResponse(fields[0], fields[1], fields[3]);
        }
    }

    /// <summary>
    /// $PI ping; the answer echoes TimeStamp.
    /// </summary>
    public sealed class Ping : PduBase
    {
        public Ping(string from, string to, string timeStamp) : base(from, to)
        {
            TimeStamp = timeStamp;
        }

        public string TimeStamp { get; }

        public override string Serialize()
        {
            return "$PI" + From + ":" + To + ":" + TimeStamp;
        }

        public static Ping Parse(string[] fields)
        {
            if (fields.Length < 3)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new Ping(fields[0], fields[1], fields[2]);
        }
    }

    /// <summary>
    /// $PO pong, carrying the ping's timestamp.
    /// </summary>
    public sealed class Pong : PduBase
    {
        private string timeStamp;

        public Pong(string from, string to, string timeStamp) : base(from, to)
        {
            this.timeStamp = timeStamp;
        }

        public override string Serialize()
        {
            return "$PO" + From + ":" + To + ":" + timeStamp;
        }
    }

    /// <summary>
    /// $!! kill: the server removes the client, giving a reason.
    /// </summary>
    public sealed class Kill : PduBase
    {
        public Kill(string from, string to, string reason) : base(from, to)
        {
            Reason = reason;
        }

        public string Reason { get; }

        public override string Serialize()
        {
            return "$!!" + From + ":" + To + ":" + Reason;
        }

        public static Kill Parse(string[] fields)
        {
            if (fields.Length < 3)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new Kill(fields[0], fields[1], fields[2]);
        }
    }

    /// <summary>
    /// $ER server error: a three-digit code (Type), a parameter and a text.
    /// </summary>
    public sealed class ServerError : PduBase
    {
        private string parameter;

        private string text;

        public ServerError(string from, string to, ServerErrorType type, string parameter, string text) : base(from, to)
        {
            Type = type;
            this.parameter = parameter;
            this.text = text;
        }

        public ServerErrorType Type { get; }

        public override string Serialize()
        {
            return string.Format("$ER{0}:{1}:{2:000}:{3}:{4}", From, To, (int)Type, parameter, text);
        }

        public static ServerError Parse(string[] fields)
        {
            if (fields.Length < 5)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new ServerError(fields[0], fields[1], (ServerErrorType)int.Parse(fields[2]), fields[3], fields[4]);
        }
    }

    /// <summary>
    /// $DI server identification: the server's version text and its challenge. The client answers
    /// with its own identification and login.
    /// </summary>
    public sealed class ServerIdentification : PduBase
    {
        private string version;

        private string challenge;

        public ServerIdentification(string from, string to, string version, string challenge) : base(from, to)
        {
            this.version = version;
            this.challenge = challenge;
        }

        public override string Serialize()
        {
            return "$DI" + From + ":" + To + ":" + version + ":" + challenge;
        }

        public static ServerIdentification Parse(string[] fields)
        {
            if (fields.Length < 4)
            {
                throw new PduFormatException(ZF.A(10306), PduBase.Reassemble(fields));
            }
            return new ServerIdentification(fields[0], fields[1], fields[2], fields[3]);
        }
    }

    /// <summary>
    /// Any received line the session has no message for, kept as it came.
    /// </summary>
    public sealed class UnknownLine : PduBase
    {
        private string line;

        public UnknownLine(string line) : base(null, null)
        {
            this.line = line;
        }

        public override string Serialize()
        {
            return line;
        }
    }

    /// <summary>
    /// The session is connected.
    /// </summary>
    public sealed class ConnectedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The session is disconnected, by Disconnect() or because the link dropped.
    /// </summary>
    public sealed class DisconnectedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// $ER error codes, in FSD's numbering 0-17.
    /// </summary>
    public enum ServerErrorType
    {
        A, // 0 no error
        B, // 1 callsign in use
        C, // 2 callsign invalid
        D, // 3 already registered
        E, // 4 syntax error
        F, // 5 invalid source callsign
        G, // 6 invalid logon
        H, // 7 no such callsign
        I, // 8 no flight plan
        J, // 9 no weather profile
        K, // 10 invalid protocol revision
        L, // 11 requested level too high
        M, // 12 server full
        N, // 13 certificate suspended
        O, // 14 invalid control
        P, // 15 invalid position for rating
        Q, // 16 unauthorized software
        R, // 17 client authentication response timeout
    }
}
