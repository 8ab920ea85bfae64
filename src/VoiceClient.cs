/*
 * Drives a native audio library through VvlNative. It owns handles for a mixer, headset and
 * speaker codecs, a UDP transport, a file recorder and a broadcast file player, and wires voice
 * channels and direct voice links into the mixer by number. Channels are kept in channels by id,
 * and native status callbacks carry that id back as user data so the stored status is updated and
 * the matching event is raised. Lines live in lines under ids from the same counter, and the
 * speaker and isolation properties and every line change call UpdateRouting, which recomputes
 * where mixer ports 2 to 6 go. Poll calls VvlNative.ExecuteTasks only while initialized is true,
 * and the channel and line connect methods throw until it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using vATIS;

namespace A
{
	public sealed partial class VoiceClient : IDisposable
	{
		/// <summary>
		/// Managed layout for a native player record. Each ByValTStr string is marshaled inline as
		/// a fixed buffer whose SizeConst includes the terminating null, so Nickname holds at most
		/// 256 characters and ClientName at most 128.
		/// </summary>
		internal struct PlayerInfo
		{
			public short Index;

			public short Flags;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			public string Nickname;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			public string ClientName;

			public short Version;

			public short Reserved;

			public int Address;
		}

		/// <summary>
		/// Called once for each non-empty player name while EnumeratePlayers lists a channel's
		/// room.
		/// </summary>
		public delegate void PlayerListCallback(string playerName);

		private const int DefaultFlags = 0;

		private const short DefaultChannelFormat = 2;

		private const ushort AlternatePort = 3293;

		/// <summary>
		/// Used when a ConnectChannel or ConnectChannelByUrl overload takes no port, and when
		/// ConnectChannel is given port 0.
		/// </summary>
		private const ushort DefaultPort = 3782;

		private const int Bus1 = 1;

		private const int Bus2 = 2;

		private const int Bus3 = 3;

		private const int Bus4 = 4;

		private const int Bus5 = 5;

		private const int Bus6 = 6;

		private const int Bus7 = 7;

		private const int Bus8 = 8;

		private const int Bus9 = 9;

		private const int Bus10 = 10;

		private const float QualityThreshold = 0.6f;

		/// <summary>
		/// Shared id counter for both channels and lines. Starting at 1 lets 0 serve as the failure
		/// result of the connect methods.
		/// </summary>
		private int nextId = 1;

		private EventHandler<ChannelEventArgs> channelConnected;

		private EventHandler<ChannelEventArgs> channelDisconnected;

		private EventHandler<ChannelEventArgs> channelEventC;

		private EventHandler<ChannelEventArgs> channelEventD;

		private nint broadcastPlayer;

		/// <summary>
		/// Mixer ports are plain numbers: the constants 1 to 10 in the routing calls, and the other
		/// components' handles cast to int.
		/// </summary>
		private nint mixer;

		private nint headset;

		private nint speaker;

		private nint transport;

		private nint recorder;

		private List<string> inputDeviceNames;

		private List<string> outputDeviceNames;

		/// <summary>
		/// Keyed by channel id. Entries are added by ConnectChannel, and no method here removes
		/// them.
		/// </summary>
		private Dictionary<int, VoiceChannelInfo> channels;

		/// <summary>
		/// Holds each channel's native status callback under the channel id, so the delegate stays
		/// referenced while native code may still call it. A delegate passed only to native code
		/// could otherwise be collected by the garbage collector.
		/// </summary>
		private Dictionary<int, VvlNative.ChannelMessageCallback> channelCallbacks;

		private bool initialized;

		private int pttKey;

		private bool receiveOnSpeaker;

		private bool linesOnSpeaker;

		private bool sharedLineOnSpeaker;

		private bool receiveLineOnSpeaker;

		private bool allOnSpeaker;

		private bool listenLineOnSpeaker;

		private bool conditionalSpeaker;

		/// <summary>
		/// Guards channels and lines in ConnectChannel, GetChannelStatus, Dispose and the line
		/// methods.
		/// </summary>
		private object syncRoot = new object();

		/// <summary>
		/// Maps each line id to its native direct voice link handle.
		/// </summary>
		private Dictionary<int, nint> lines;

		private bool broadcastIsolated;

		private bool receiveLineMuted;

		public bool IsInitialized
		{
			get
			{
				return initialized;
			}
		}

		public bool ReceiveOnSpeaker
		{
			get
			{
				return receiveOnSpeaker;
			}
			set
			{
				// This setter and each speaker or isolation setter below call UpdateRouting only
				// when the value changes, so setting the same value twice makes no native calls.
				if (receiveOnSpeaker != value)
				{
					receiveOnSpeaker = value;
					UpdateRouting();
				}
			}
		}

		public bool LinesOnSpeaker
		{
			get
			{
				return linesOnSpeaker;
			}
			set
			{
				if (linesOnSpeaker != value)
				{
					linesOnSpeaker = value;
					UpdateRouting();
				}
			}
		}

		public bool SharedLineOnSpeaker
		{
			get
			{
				return sharedLineOnSpeaker;
			}
			set
			{
				if (sharedLineOnSpeaker != value)
				{
					sharedLineOnSpeaker = value;
					UpdateRouting();
				}
			}
		}

		public bool ReceiveLineOnSpeaker
		{
			get
			{
				return receiveLineOnSpeaker;
			}
			set
			{
				if (receiveLineOnSpeaker != value)
				{
					receiveLineOnSpeaker = value;
					UpdateRouting();
				}
			}
		}

		public bool AllOnSpeaker
		{
			get
			{
				return allOnSpeaker;
			}
			set
			{
				if (allOnSpeaker != value)
				{
					allOnSpeaker = value;
					UpdateRouting();
				}
			}
		}

		public bool ListenLineOnSpeaker
		{
			get
			{
				return listenLineOnSpeaker;
			}
			set
			{
				if (listenLineOnSpeaker != value)
				{
					listenLineOnSpeaker = value;
					UpdateRouting();
				}
			}
		}

		public bool ConditionalSpeaker
		{
			get
			{
				return conditionalSpeaker;
			}
			set
			{
				if (conditionalSpeaker != value)
				{
					conditionalSpeaker = value;
					UpdateRouting();
				}
			}
		}

		public bool BroadcastIsolated
		{
			get
			{
				return broadcastIsolated;
			}
			set
			{
				if (broadcastIsolated != value)
				{
					broadcastIsolated = value;
					UpdateRouting();
				}
			}
		}

		public bool ReceiveLineMuted
		{
			get
			{
				return receiveLineMuted;
			}
			set
			{
				if (receiveLineMuted != value)
				{
					receiveLineMuted = value;
					UpdateRouting();
				}
			}
		}

		public event EventHandler<ChannelEventArgs> ChannelConnected
		{
			add
			{
				EventHandler<ChannelEventArgs> eventHandler = channelConnected;
				EventHandler<ChannelEventArgs> eventHandler2;
				// Builds a combined delegate and swaps it in with Interlocked.CompareExchange,
				// retrying if another thread changed the field between the read and the swap, so
				// concurrent adds and removes are not lost. The other event accessors use the same
				// loop.
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<ChannelEventArgs> value2 = (EventHandler<ChannelEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref channelConnected, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<ChannelEventArgs> eventHandler = channelConnected;
				EventHandler<ChannelEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<ChannelEventArgs> value2 = (EventHandler<ChannelEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref channelConnected, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler<ChannelEventArgs> ChannelDisconnected
		{
			add
			{
				EventHandler<ChannelEventArgs> eventHandler = channelDisconnected;
				EventHandler<ChannelEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<ChannelEventArgs> value2 = (EventHandler<ChannelEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref channelDisconnected, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<ChannelEventArgs> eventHandler = channelDisconnected;
				EventHandler<ChannelEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<ChannelEventArgs> value2 = (EventHandler<ChannelEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref channelDisconnected, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler<ChannelEventArgs> ChannelEventC
		{
			add
			{
				EventHandler<ChannelEventArgs> eventHandler = channelEventC;
				EventHandler<ChannelEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<ChannelEventArgs> value2 = (EventHandler<ChannelEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref channelEventC, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<ChannelEventArgs> eventHandler = channelEventC;
				EventHandler<ChannelEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<ChannelEventArgs> value2 = (EventHandler<ChannelEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref channelEventC, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler<ChannelEventArgs> ChannelEventD
		{
			add
			{
				EventHandler<ChannelEventArgs> eventHandler = channelEventD;
				EventHandler<ChannelEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<ChannelEventArgs> value2 = (EventHandler<ChannelEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref channelEventD, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<ChannelEventArgs> eventHandler = channelEventD;
				EventHandler<ChannelEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<ChannelEventArgs> value2 = (EventHandler<ChannelEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref channelEventD, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Only allocates the dictionaries. No native object is created here, and initialized stays
		/// false.
		/// </summary>
		public VoiceClient()
		{
			initialized = false;
			channels = new Dictionary<int, VoiceChannelInfo>();
			channelCallbacks = new Dictionary<int, VvlNative.ChannelMessageCallback>();
			lines = new Dictionary<int, nint>();
		}

		public void Poll()
		{
			BeforePoll();
			if (initialized)
			{
				VvlNative.ExecuteTasks();
			}
		}

		public void Close()
		{
			Shutdown();
		}

		/// <summary>
		/// Post-increment returns the current value, so the first call yields 1 and the next 2.
		/// </summary>
		private int NextId()
		{
			return nextId++;
		}

		public double GetVersion()
		{
			return VvlNative.GetTime();
		}

		private void AddInputDevice(StringBuilder name, nint userData)
		{
			inputDeviceNames.Add(name.ToString());
		}

		private void AddOutputDevice(StringBuilder name, nint userData)
		{
			outputDeviceNames.Add(name.ToString());
		}

		public void GetAudioDevices(out string[] inputDevices, out string[] outputDevices)
		{
			// Both lists are replaced on every call and then filled by AddInputDevice and
			// AddOutputDevice through LocalCodecGetHardwareInfo on the speaker codec. The returned
			// arrays are copies taken after that native call returns.
			inputDeviceNames = new List<string>();
			outputDeviceNames = new List<string>();
			VvlNative.HardwareNameCallback a = new VvlNative.HardwareNameCallback(AddInputDevice);
			VvlNative.HardwareNameCallback b = new VvlNative.HardwareNameCallback(AddOutputDevice);
			VvlNative.LocalCodecGetHardwareInfo(speaker, a, IntPtr.Zero, b, IntPtr.Zero, out var _, out var _);
			inputDevices = inputDeviceNames.ToArray();
			outputDevices = outputDeviceNames.ToArray();
		}

		public bool SetHeadsetInputDevice(int deviceIndex)
		{
			// Returns false and leaves the device unchanged when the headset codec reports that
			// recording is not alive. The index is cast to short before it is passed on.
			int alive = VvlNative.LocalCodecIsRecordingAlive(headset);
			if (alive == 0)
			{
				return false;
			}
			VvlNative.LocalCodecSetInput(headset, (short)deviceIndex);
			return true;
		}

		public bool SetHeadsetOutputDevice(int deviceIndex)
		{
			int alive = VvlNative.LocalCodecIsPlaybackAlive(headset);
			if (alive == 0)
			{
				return false;
			}
			VvlNative.LocalCodecSetOutput(headset, (short)deviceIndex);
			return true;
		}

		public bool SetSpeakerOutputDevice(int deviceIndex)
		{
			// Same check as the headset methods, made against playback on the speaker codec.
			int alive = VvlNative.LocalCodecIsPlaybackAlive(speaker);
			if (alive == 0)
			{
				return false;
			}
			VvlNative.LocalCodecSetOutput(speaker, (short)deviceIndex);
			return true;
		}

		public void SetHeadsetVolume(float volume)
		{
			VvlNative.LocalCodecSetOutputVolume2(headset, volume);
		}

		public void SetSpeakerVolume(float volume)
		{
			VvlNative.LocalCodecSetOutputVolume2(speaker, volume);
		}

		public void SetMicrophoneGain(float gain)
		{
			// The gain goes to the headset codec's input squelch setter, and GetInputLevel reads
			// that same setting back.
			VvlNative.LocalCodecSetInputSquelch(headset, gain);
		}

		public void SetDeviceOptions(bool headsetEnabled, bool speakerEnabled)
		{
			// Turns the filter on each codec on or off, passing 1 or 0 from the matching flag.
			VvlNative.LocalCodecEnableFilter(headset, headsetEnabled ? 1 : 0);
			nint handle = speaker;
			int format;
			if (!speakerEnabled)
			{
				format = 0;
			}
			else
			{
				format = 1;
			}
			VvlNative.LocalCodecEnableFilter(handle, format);
		}

		public int ConnectChannelByUrl(string url, string callsign)
		{
			return ConnectChannelByUrl(url, DefaultPort, callsign);
		}

		public int ConnectChannelByUrl(string url, int port, string callsign)
		{
			// URLs that fail the pattern check are rewritten with a format string before parsing.
			// Text that still is not an absolute URI makes the Uri constructor throw
			// UriFormatException.
			if (!Regex.IsMatch(url, ZF.A(8667)))
			{
				url = string.Format(ZF.A(8684), url);
			}
			Uri uri = new Uri(url);
			string @do = uri.AbsolutePath;
			char[] separator = new char[1] { '/' };
			// The path with leading and trailing slashes removed becomes the room name; for
			// example, "/ROOM/" gives "ROOM".
			string credPath = @do.Trim(separator);
			// An explicit port in the URL wins unless it equals the scheme's default, in which
			// case IsDefaultPort is true and the port argument is used instead.
			int resolvedPort = ((!uri.IsDefaultPort) ? uri.Port : port);
			return ConnectChannel(uri.Host, resolvedPort, credPath, callsign);
		}

		public int ConnectChannel(string host, string roomName, string callsign)
		{
			return ConnectChannel(host, DefaultPort, roomName, callsign);
		}

		public int ConnectChannel(string host, int port, string roomName, string callsign)
		{
			if (!initialized)
			{
				throw new InvalidOperationException(ZF.A(8701));
			}
			IPAddress serverIp;
			// A DNS failure of any kind returns 0 without creating a channel. Otherwise the first
			// resolved address is used, whatever its family.
			try
			{
				IPHostEntry iPHostEntry = Dns.GetHostEntry(host);
				serverIp = iPHostEntry.AddressList[0];
			}
			catch
			{
				return 0;
			}
			VoiceChannelInfo channel = new VoiceChannelInfo();
			channel.ServerHostname = host;
			channel.ServerIP = serverIp;
			channel.ServerPort = (port == 0) ? DefaultPort : port;
			channel.RoomName = roomName;
			channel.Callsign = callsign;
			// Lookup and insertion happen under the lock, so two calls for the same server, port
			// and room cannot both add an entry.
			lock (syncRoot)
			{
				// ContainsValue uses VoiceChannelInfo.Equals, so a request matching an existing
				// address, port and room returns that channel's id even if the callsign or
				// hostname differ, and nothing new is created.
				if (channels.ContainsValue(channel))
				{
					return Enumerable.First(Enumerable.Select(Enumerable.Where(channels.Values, (VoiceChannelInfo p) => p.Equals(channel)), GetChannelId));
				}
				channel.ChannelID = NextId();
				channels.Add(channel.ChannelID, channel);
				// The stored callback, together with the channel id passed as user data, lets
				// OnChannelStatus find this entry when a native status arrives.
				channelCallbacks.Add(channel.ChannelID, new VvlNative.ChannelMessageCallback(OnChannelStatus));
				channel.VoiceChannel = VvlNative.CreateVoiceChannel(channel.ServerIP.ToString(), (ushort)channel.ServerPort, channel.RoomName, channel.Callsign, 0, 0, "", transport, channelCallbacks[channel.ChannelID], (IntPtr)channel.ChannelID);
			}
			// Outside the lock, the channel's output is fed into the mixer, and the mixer port
			// numbered by the channel handle is fed back to the channel. LeaveChannel,
			// SetChannelRouting and GetChannelStatus use that same handle-as-port number.
			VvlNative.Connect(channel.VoiceChannel, 0, mixer, (int)channel.VoiceChannel);
			VvlNative.Connect(mixer, (int)channel.VoiceChannel, channel.VoiceChannel, 0);
			return channel.ChannelID;
		}

		public void JoinChannel(int channelId)
		{
			if (!channels.ContainsKey(channelId))
			{
				throw new ArgumentException(ZF.A(8742));
			}
			nint handle = channels[channelId].VoiceChannel;
			// Throws ArgumentException for an unknown id. The status is set to ChannelMode.B
			// before the native join call, and GetChannelStatus reports that status as
			// FeatureFlags.D.
			channels[channelId].Status = ChannelMode.B;
			VvlNative.VoiceChannelJoinRoom(handle);
		}

		public void LeaveChannel(int channelId)
		{
			if (!channels.ContainsKey(channelId))
			{
				throw new ArgumentException(ZF.A(8742));
			}
			nint handle = channels[channelId].VoiceChannel;
			// Drops the channel's links to mixer ports 2 and 1 and the link from port 8 before
			// disconnecting. The entry stays in channels, so a later ConnectChannel to the same
			// server, port and room returns this id.
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)handle, 2, 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)handle, 1, 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, 8, (int)handle, 0);
			channels[channelId].Status = ChannelMode.C;
			VvlNative.VoiceChannelDisconnectFromRoom(handle);
		}

		public void SetChannelRouting(int channelId, bool transmit, bool receivePrimary, bool receiveSecondary)
		{
			if (!channels.ContainsKey(channelId))
			{
				throw new ArgumentException(ZF.A(8742));
			}
			// Transmitting with no receive path is refused. Any other combination, including all
			// false, is accepted.
			if (transmit && !receivePrimary && !receiveSecondary)
			{
				throw new ArgumentException(ZF.A(8821));
			}
			nint handle = channels[channelId].VoiceChannel;
			// Port 8 feeds the channel when transmitting, and the channel feeds port 2 for primary
			// and port 1 for secondary receive, each link set to 1 or 0.
			VvlNative.AudioMixerMakeMixerConnection(mixer, 8, (int)handle, transmit ? 1 : 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)handle, 2, receivePrimary ? 1 : 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)handle, 1, receiveSecondary ? 1 : 0);
		}

		private void OnChannelStatus(nint channel, nint statusCode, nint userData)
		{
			// userData is the channel id given to CreateVoiceChannel. Priority.A marks the channel
			// ChannelMode.D and raises ChannelConnected, Priority.B marks it ChannelMode.A and
			// raises ChannelDisconnected, C and D only raise their events, and any other code is
			// ignored.
			int channelId = (int)userData;
			switch ((Priority)(int)statusCode)
			{
			default:
				return;
			case Priority.A:
				channels[channelId].Status = ChannelMode.D;
				OnChannelConnected(channelId);
				return;
			case Priority.B:
				channels[channelId].Status = ChannelMode.A;
				OnChannelDisconnected(channelId);
				return;
			case Priority.C:
				OnChannelEventC(channelId);
				return;
			case Priority.D:
				OnChannelEventD(channelId);
				return;
			}
		}

		public void StartBroadcast(string filePath)
		{
			// A null or empty path returns at once without stopping a broadcast already playing.
			// Otherwise the player is stopped and emptied before the new file is queued, so only
			// that file plays, and it is linked into port 8, the port SetChannelRouting feeds to
			// transmitting channels.
			if (!string.IsNullOrEmpty(filePath))
			{
				VvlNative.ConcatenatedFilePlayerStopPlaying(broadcastPlayer);
				VvlNative.ConcatenatedFilePlayerResetContent(broadcastPlayer);
				VvlNative.ConcatenatedFilePlayerConcatenateFile(broadcastPlayer, filePath);
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)broadcastPlayer, 8, 1);
				VvlNative.ConcatenatedFilePlayerStartPlaying(broadcastPlayer, 1);
			}
		}

		public void StopBroadcast()
		{
			VvlNative.ConcatenatedFilePlayerStopPlaying(broadcastPlayer);
		}

		private void OnChannelConnected(int channelId)
		{
			// Handlers run synchronously inside OnChannelStatus, on whatever thread makes that
			// native callback.
			if (channelConnected != null)
			{
				EventHandler<ChannelEventArgs> eventHandler = channelConnected;
				ChannelEventArgs args = new ChannelEventArgs();
				args.ChannelID = channelId;
				eventHandler(this, args);
			}
		}

		private void OnChannelDisconnected(int channelId)
		{
			if (channelDisconnected != null)
			{
				EventHandler<ChannelEventArgs> eventHandler = channelDisconnected;
				ChannelEventArgs args = new ChannelEventArgs();
				args.ChannelID = channelId;
				eventHandler(this, args);
			}
		}

		private void OnChannelEventC(int channelId)
		{
			if (channelEventC != null)
			{
				EventHandler<ChannelEventArgs> eventHandler = channelEventC;
				ChannelEventArgs args = new ChannelEventArgs();
				args.ChannelID = channelId;
				eventHandler(this, args);
			}
		}

		private void OnChannelEventD(int channelId)
		{
			if (channelEventD != null)
			{
				EventHandler<ChannelEventArgs> eventHandler = channelEventD;
				ChannelEventArgs args = new ChannelEventArgs();
				args.ChannelID = channelId;
				eventHandler(this, args);
			}
		}

		[Obsolete("This method is deprecated. Use ConfigurePTT() instead.")]
		public void SetPttKey(int key)
		{
			pttKey = key;
		}

		public void LegacyConfigure(int value, string text, int option)
		{
		}

		private void BeforePoll()
		{
		}

		public void SetMicrophoneMuted(bool muted)
		{
			// Muting clears the headset's link to port 9, which ConnectTalkLine feeds into each
			// talk line, so the microphone stops reaching talk lines.
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)headset, 9, (!muted) ? 1 : 0);
		}

		public FeatureFlags GetChannelStatus(int channelId)
		{
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				// Unknown ids return FeatureFlags.A instead of throwing, unlike the other channel
				// methods.
				if (!channels.ContainsKey(channelId))
				{
					return FeatureFlags.A;
				}
				nint handle = channels[channelId].VoiceChannel;
				FeatureFlags status = FeatureFlags.A;
				bool receivingSecondary = VvlNative.AudioMixerHasMixerConnection(mixer, (int)handle, 1) != 0;
				bool receivingPrimary = VvlNative.AudioMixerHasMixerConnection(mixer, (int)handle, 2) != 0;
				bool transmitting = VvlNative.AudioMixerHasMixerConnection(mixer, 8, (int)handle) != 0;
				// Adds FeatureFlags.B when either receive link exists, and C when the transmit
				// link from port 8 exists.
				if (receivingSecondary || receivingPrimary)
				{
					status |= FeatureFlags.B;
				}
				if (transmitting)
				{
					status |= FeatureFlags.C;
				}
				float lastInput = VvlNative.AudioMixerGetLastInputTime(mixer, (int)handle);
				float lastOutput = VvlNative.AudioMixerGetLastOutputTime(mixer, (int)handle);
				// A time of -1 is excluded. Otherwise a value below 0.6 sets the flag; for
				// example, 0.2 sets it, while 0.6 and 1.5 do not.
				if (lastInput < QualityThreshold && lastInput != -1.0)
				{
					status |= FeatureFlags.H;
				}
				if (lastOutput < QualityThreshold && lastOutput != -1.0)
				{
					status |= FeatureFlags.I;
				}
				// ChannelMode B, D and C map to FeatureFlags D, F and E, and ChannelMode.A adds
				// nothing.
				switch (channels[channelId].Status)
				{
				case ChannelMode.A:
					break;
				case ChannelMode.B:
					status |= FeatureFlags.D;
					break;
				case ChannelMode.D:
					status |= FeatureFlags.F;
					break;
				case ChannelMode.C:
					status |= FeatureFlags.E;
					break;
				}
				return status;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public ushort GetLocalPort()
		{
			// Returns 0 when no transport handle exists.
			if (!(transport == IntPtr.Zero))
			{
				return VvlNative.UDPAudioPortGetPortNumber(transport);
			}
			return 0;
		}

		public void StartHeadset()
		{
			VvlNative.LocalCodecBeginFindSquelch(headset);
		}

		public void StopHeadset()
		{
			VvlNative.LocalCodecEndFindSquelch(headset);
		}

		public void StartRecording(string filePath)
		{
			// The headset mic test always begins. The headset is linked to the recorder and
			// recording starts only when a path is given.
			VvlNative.LocalCodecBeginMicTest(headset);
			if (!string.IsNullOrEmpty(filePath))
			{
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)headset, (int)recorder, 1);
				VvlNative.FileBasedRecorderSetFileName(recorder, filePath);
				VvlNative.FileBasedRecorderStartRecording(recorder);
			}
		}

		public StatusLevel StopRecording()
		{
			// Undoes StartRecording in reverse: unlinks the headset from the recorder, stops it,
			// and returns the value from ending the mic test cast to StatusLevel.
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)headset, (int)recorder, 0);
			VvlNative.FileBasedRecorderStopRecording(recorder);
			return (StatusLevel)VvlNative.LocalCodecEndMicTest(headset);
		}

		public void StartPlayback()
		{
			// Plays the recording to the headset only. The speaker link is cleared explicitly
			// before playing starts.
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)recorder, (int)headset, 1);
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)recorder, (int)speaker, 0);
			VvlNative.FileBasedRecorderStartPlaying(recorder, 0);
		}

		public void StopPlayback()
		{
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)recorder, (int)headset, 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, (int)recorder, (int)speaker, 0);
			VvlNative.FileBasedRecorderStopPlaying(recorder);
		}

		public float GetInputLevel()
		{
			return VvlNative.LocalCodecGetInputSquelch(headset);
		}

		public void EnumeratePlayers(int channelId, PlayerListCallback callback)
		{
			if (!channels.ContainsKey(channelId))
			{
				throw new ArgumentException(ZF.A(8742));
			}
			// The callback is stored on the channel because the native callback receives only the
			// channel id as user data, and OnPlayerEnumerated uses that id to find it. A second
			// call replaces the stored callback.
			channels[channelId].EnumeratePlayerListCallback = callback;
			nint handle = channels[channelId].VoiceChannel;
			StringBuilder sbNick = new StringBuilder();
			short pflags;
			StringBuilder sbClientName = new StringBuilder();
			VvlNative.VoiceChannelGetRoomInfo(handle, new VvlNative.RoomMemberCallback(OnPlayerEnumerated), sbNick, out pflags, sbClientName, (IntPtr)channelId);
		}

		private void OnPlayerEnumerated(nint channel, short playerId, string playerName, uint address, ushort port, int flags, float quality, nint userData)
		{
			if (!string.IsNullOrEmpty(playerName))
			{
				int channelId = (int)userData;
				channels[channelId].EnumeratePlayerListCallback(playerName);
			}
		}

		/// <summary>
		/// 0 for text that is no address; the line methods then return 0 and create no line.
		/// </summary>
		private static uint IpToUInt32(string address)
		{
			try
			{
				IPAddress iPAddress = IPAddress.Parse(address);
				byte[] bytes = iPAddress.GetAddressBytes();
				return (uint)((bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3]);
			}
			catch (System.Exception)
			{
				return 0u;
			}
		}

		public void Dispose()
		{
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				// Under the lock, every channel's and line's native object is destroyed first,
				// then the player, recorder, both codecs, the mixer and finally the transport.
				Dictionary<int, VoiceChannelInfo>.ValueCollection.Enumerator enumerator = channels.Values.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						VoiceChannelInfo channel = enumerator.Current;
						VvlNative.DestroyVoiceChannel(channel.VoiceChannel);
					}
				}
				finally
				{
					enumerator.Dispose();
				}
				foreach (nint line in lines.Values)
				{
					VvlNative.DestroyDirectVoiceLink(line);
				}
				// Zeroed so that D, which destroys the player after Dispose, has nothing left to destroy.
				VvlNative.DestroyConcatenatedFilePlayer(broadcastPlayer);
				broadcastPlayer = IntPtr.Zero;
				VvlNative.DestroyFileBasedRecorder(recorder);
				VvlNative.DestroyLocalCodec(speaker);
				VvlNative.DestroyLocalCodec(headset);
				VvlNative.DestroyAudioMixer(mixer);
				VvlNative.DestroyUDPAudioPort(transport);
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		private void UpdateRouting()
		{
			// Port 2 goes to the speaker when receiveOnSpeaker or allOnSpeaker is set, or when
			// conditionalSpeaker and broadcastIsolated are both set; for example,
			// conditionalSpeaker alone keeps it on the headset.
			bool primaryToSpeaker = (conditionalSpeaker && broadcastIsolated) || receiveOnSpeaker || allOnSpeaker;
			// linesOnSpeaker and allOnSpeaker move ports 3, 4 and 5 together, and each of those
			// ports also has its own flag.
			bool listenToSpeaker = linesOnSpeaker || listenLineOnSpeaker || allOnSpeaker;
			bool sharedToSpeaker = linesOnSpeaker || sharedLineOnSpeaker || allOnSpeaker;
			bool receiveLineToSpeaker = linesOnSpeaker || receiveLineOnSpeaker || allOnSpeaker;
			// Each of ports 2, 3 and 4 is linked to exactly one of headset and speaker, because
			// each pair is written with opposite values.
			VvlNative.AudioMixerMakeMixerConnection(mixer, 2, (int)headset, (!primaryToSpeaker) ? 1 : 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, 2, (int)speaker, primaryToSpeaker ? 1 : 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, 3, (int)headset, (!listenToSpeaker) ? 1 : 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, 3, (int)speaker, listenToSpeaker ? 1 : 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, 4, (int)headset, (!sharedToSpeaker) ? 1 : 0);
			VvlNative.AudioMixerMakeMixerConnection(mixer, 4, (int)speaker, sharedToSpeaker ? 1 : 0);
			// Port 5 follows the same rule unless receiveLineMuted is set, which clears both of
			// its links; for example, allOnSpeaker with receiveLineMuted sends it nowhere.
			VvlNative.AudioMixerMakeMixerConnection(mixer, 5, (int)headset, (!receiveLineToSpeaker && !receiveLineMuted) ? 1 : 0);
			nint handle = mixer;
			int a = 5;
			int handle2 = (int)speaker;
			int format;
			if (!receiveLineToSpeaker || receiveLineMuted)
			{
				format = 0;
			}
			else
			{
				format = 1;
			}
			VvlNative.AudioMixerMakeMixerConnection(handle, a, handle2, format);
			// Port 6 feeds port 8 unless broadcastIsolated is set.
			VvlNative.AudioMixerMakeMixerConnection(mixer, 6, 8, broadcastIsolated ? 0 : 1);
		}

		public int ConnectSharedLine(string host, int port, string selfName, string airportName)
		{
			if (!initialized)
			{
				throw new InvalidOperationException(ZF.A(8701));
			}
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				// Returns 0 without creating a line when there is no transport or IpToUInt32 gives
				// 0 for the host. Unlike ConnectChannel, no DNS lookup is done.
				if (transport == IntPtr.Zero || IpToUInt32(host) == 0)
				{
					return 0;
				}
				// Both account names go through the same format string. Listen and talk lines
				// share a second format string, and send and receive lines a third.
				string selfAccount = string.Format(ZF.A(8926), selfName);
				string airportAccount = string.Format(ZF.A(8926), airportName);
				nint num = VvlNative.CreateDirectVoiceLink(IpToUInt32(host), (ushort)port, selfAccount, airportAccount, transport);
				// Ids come from the channel counter, so line ids and channel ids do not overlap.
				int num2 = NextId();
				lines.Add(num2, num);
				VvlNative.Connect(num, 0, mixer, (int)num);
				VvlNative.Connect(mixer, (int)num, num, 0);
				// Same two-way wiring as a channel, with the link handle as the mixer port number.
				// Port 7 feeds the line and the line feeds port 4, whose headset or speaker
				// destination UpdateRouting then sets.
				VvlNative.AudioMixerMakeMixerConnection(mixer, 7, (int)num, 1);
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)num, 4, 1);
				UpdateRouting();
				return num2;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public int ConnectListenLine(string host, int port, string selfName, string airportName)
		{
			if (!initialized)
			{
				throw new InvalidOperationException(ZF.A(8701));
			}
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				if (transport == IntPtr.Zero || IpToUInt32(host) == 0)
				{
					return 0;
				}
				string selfAccount = string.Format(ZF.A(8937), selfName);
				string airportAccount = string.Format(ZF.A(8937), airportName);
				nint num = VvlNative.CreateDirectVoiceLink(IpToUInt32(host), (ushort)port, selfAccount, airportAccount, transport);
				int num2 = NextId();
				lines.Add(num2, num);
				VvlNative.Connect(num, 0, mixer, (int)num);
				VvlNative.Connect(mixer, (int)num, num, 0);
				// The line feeds port 3, and port 7 feeds the line.
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)num, 3, 1);
				VvlNative.AudioMixerMakeMixerConnection(mixer, 7, (int)num, 1);
				UpdateRouting();
				return num2;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public int ConnectTalkLine(string host, int port, string selfName, string airportName)
		{
			if (!initialized)
			{
				throw new InvalidOperationException(ZF.A(8701));
			}
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				if (transport == IntPtr.Zero || IpToUInt32(host) == 0)
				{
					return 0;
				}
				string selfAccount = string.Format(ZF.A(8937), selfName);
				string airportAccount = string.Format(ZF.A(8937), airportName);
				nint num = VvlNative.CreateDirectVoiceLink(IpToUInt32(host), (ushort)port, selfAccount, airportAccount, transport);
				int num2 = NextId();
				lines.Add(num2, num);
				VvlNative.Connect(num, 0, mixer, (int)num);
				VvlNative.Connect(mixer, (int)num, num, 0);
				// Ports 9, 1 and 2 all feed the line, so it carries the headset audio that
				// SetMicrophoneMuted links to port 9 plus both channel receive ports. The line's
				// own audio goes to port 3, as a listen line's does.
				VvlNative.AudioMixerMakeMixerConnection(mixer, 9, (int)num, 1);
				VvlNative.AudioMixerMakeMixerConnection(mixer, 1, (int)num, 1);
				VvlNative.AudioMixerMakeMixerConnection(mixer, 2, (int)num, 1);
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)num, 3, 1);
				UpdateRouting();
				return num2;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public int ConnectSendLine(string host, int port, string selfName, string airportName)
		{
			if (!initialized)
			{
				throw new InvalidOperationException(ZF.A(8701));
			}
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				if (transport == IntPtr.Zero || IpToUInt32(host) == 0)
				{
					return 0;
				}
				string selfAccount = string.Format(ZF.A(8948), selfName);
				string airportAccount = string.Format(ZF.A(8948), airportName);
				nint num = VvlNative.CreateDirectVoiceLink(IpToUInt32(host), (ushort)port, selfAccount, airportAccount, transport);
				int num2 = NextId();
				lines.Add(num2, num);
				VvlNative.Connect(num, 0, mixer, (int)num);
				VvlNative.Connect(mixer, (int)num, num, 0);
				// Only port 10 feeds the line, and no mixer port receives from it.
				VvlNative.AudioMixerMakeMixerConnection(mixer, 10, (int)num, 1);
				UpdateRouting();
				return num2;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public int ConnectReceiveLine(string host, int port, string selfName, string airportName)
		{
			if (!initialized)
			{
				throw new InvalidOperationException(ZF.A(8701));
			}
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				if (transport == IntPtr.Zero || IpToUInt32(host) == 0)
				{
					return 0;
				}
				string selfAccount = string.Format(ZF.A(8948), selfName);
				string airportAccount = string.Format(ZF.A(8948), airportName);
				nint num = VvlNative.CreateDirectVoiceLink(IpToUInt32(host), (ushort)port, selfAccount, airportAccount, transport);
				int num2 = NextId();
				lines.Add(num2, num);
				VvlNative.Connect(num, 0, mixer, (int)num);
				VvlNative.Connect(mixer, (int)num, num, 0);
				// The line only feeds port 5, which UpdateRouting sends to headset or speaker, or
				// to neither when receiveLineMuted is set.
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)num, 5, 1);
				UpdateRouting();
				return num2;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public void DisconnectTalkLine(int lineId)
		{
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				// Unknown ids return silently, as in the other disconnect, suspend and resume
				// methods.
				if (!lines.ContainsKey(lineId))
				{
					return;
				}
				nint num = lines[lineId];
				// Mixer links are cleared and both Connect directions are pointed at IntPtr.Zero
				// before the link is destroyed. Only then is the id dropped from lines and routing
				// recomputed.
				VvlNative.AudioMixerMakeMixerConnection(mixer, 9, (int)num, 0);
				VvlNative.AudioMixerMakeMixerConnection(mixer, 1, (int)num, 0);
				VvlNative.AudioMixerMakeMixerConnection(mixer, 2, (int)num, 0);
				VvlNative.AudioMixerMakeMixerConnection(mixer, 7, (int)num, 0);
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)num, 3, 0);
				VvlNative.Connect(mixer, (int)num, IntPtr.Zero, 0);
				VvlNative.Connect(num, 0, IntPtr.Zero, 0);
				VvlNative.DestroyDirectVoiceLink(num);
				bool flag = lines.Remove(lineId);
				UpdateRouting();
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public void DisconnectSharedLine(int lineId)
		{
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				if (!lines.ContainsKey(lineId))
				{
					return;
				}
				nint num = lines[lineId];
				// Reverses the two links ConnectSharedLine made before the same teardown steps.
				VvlNative.AudioMixerMakeMixerConnection(mixer, 7, (int)num, 0);
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)num, 4, 0);
				VvlNative.Connect(mixer, (int)num, IntPtr.Zero, 0);
				VvlNative.Connect(num, 0, IntPtr.Zero, 0);
				VvlNative.DestroyDirectVoiceLink(num);
				bool flag = lines.Remove(lineId);
				UpdateRouting();
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public void DisconnectSendLine(int lineId)
		{
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				if (!lines.ContainsKey(lineId))
				{
					return;
				}
				nint num = lines[lineId];
				// Clears both the port-10 link set by ConnectSendLine and the line-to-port-5 link
				// set by ConnectReceiveLine.
				VvlNative.AudioMixerMakeMixerConnection(mixer, 10, (int)num, 0);
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)num, 5, 0);
				VvlNative.Connect(mixer, (int)num, IntPtr.Zero, 0);
				VvlNative.Connect(num, 0, IntPtr.Zero, 0);
				VvlNative.DestroyDirectVoiceLink(num);
				bool flag = lines.Remove(lineId);
				UpdateRouting();
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public void SuspendSharedLine(int lineId)
		{
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				if (!lines.ContainsKey(lineId))
				{
					return;
				}
				// Only the two mixer links change; the native link stays alive and keeps its id in
				// lines, so ResumeSharedLine can restore the same links.
				VvlNative.AudioMixerMakeMixerConnection(mixer, 7, (int)lines[lineId], 0);
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)lines[lineId], 4, 0);
				UpdateRouting();
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public void ResumeSharedLine(int lineId)
		{
			object obj;
			Monitor.Enter(obj = syncRoot);
			try
			{
				if (!lines.ContainsKey(lineId))
				{
					return;
				}
				VvlNative.AudioMixerMakeMixerConnection(mixer, 7, (int)lines[lineId], 1);
				VvlNative.AudioMixerMakeMixerConnection(mixer, (int)lines[lineId], 4, 1);
				UpdateRouting();
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		/// <summary>
		/// Selector used by ConnectChannel to turn a matching channel into its id.
		/// </summary>
		private static int GetChannelId(VoiceChannelInfo channel)
		{
			return channel.ChannelID;
		}
	}
}
