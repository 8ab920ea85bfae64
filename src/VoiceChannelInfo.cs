/*
 * Holds the state of one voice channel: its id and native handle, server hostname, address and
 * port, room name, callsign, status and the callback used when listing players. Equality and
 * hashing look only at server address, port and room name, so requests that differ only in
 * hostname, callsign, id or status count as the same channel. VoiceClient relies on this to return
 * an existing channel's id instead of creating a second one.
 */
using System;
using System.Net;
using vATIS;

namespace A
{
	internal sealed class VoiceChannelInfo
	{
		private int channelId;
		private nint voiceChannel;
		private string serverHostname;
		private IPAddress serverIp;
		private int serverPort;
		private string roomName;
		private string callsign;
		private ChannelMode status;
		private VoiceClient.PlayerListCallback enumeratePlayerListCallback;

		internal int ChannelID
		{
			get
			{
				return channelId;
			}
			set
			{
				channelId = value;
			}
		}

		internal nint VoiceChannel
		{
			get
			{
				return voiceChannel;
			}
			set
			{
				voiceChannel = value;
			}
		}

		internal string ServerHostname
		{
			get
			{
				return serverHostname;
			}
			set
			{
				serverHostname = value;
			}
		}

		internal IPAddress ServerIP
		{
			get
			{
				return serverIp;
			}
			set
			{
				serverIp = value;
			}
		}

		internal int ServerPort
		{
			get
			{
				return serverPort;
			}
			set
			{
				serverPort = value;
			}
		}

		internal string RoomName
		{
			get
			{
				return roomName;
			}
			set
			{
				roomName = value;
			}
		}

		internal string Callsign
		{
			get
			{
				return callsign;
			}
			set
			{
				callsign = value;
			}
		}

		internal ChannelMode Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		internal VoiceClient.PlayerListCallback EnumeratePlayerListCallback
		{
			get
			{
				return enumeratePlayerListCallback;
			}
			set
			{
				enumeratePlayerListCallback = value;
			}
		}

		public override bool Equals(object obj)
		{
			// Anything that is not a VoiceChannelInfo, including null, is unequal. Address, port
			// and room are then compared in turn, with room names matched ignoring case under the
			// current culture, so "Room" and "ROOM" match.
			VoiceChannelInfo other = obj as VoiceChannelInfo;
			if (other == null)
			{
				return false;
			}
			if (!other.ServerIP.Equals(this.ServerIP))
			{
				return false;
			}
			int otherPort = other.ServerPort;
			if (!otherPort.Equals(this.ServerPort))
			{
				return false;
			}
			if (!string.Equals(other.RoomName, this.RoomName, StringComparison.CurrentCultureIgnoreCase))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Passes the address text, port and room name to string.Format, lowercases the result
			// and hashes that string.
			return string.Format(ZF.A(8423), this.ServerIP.ToString(), this.ServerPort, this.RoomName).ToLower().GetHashCode();
		}
	}
}
