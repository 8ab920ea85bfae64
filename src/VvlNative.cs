/*
 * Declares the managed entry points into the native VVL.dll library, all using the cdecl
 * convention, plus four delegate types that native code calls back through. Seven kinds of native
 * object come back as IntPtr handles from a Create call: UDP audio ports, local codecs, voice
 * channels, direct voice links, file-based recorders, audio mixers and concatenated file players.
 * Each kind has a matching Destroy call, and every other call named after a kind takes that handle
 * as its first argument. Startup, ExecuteTasks, GetTime and Connect take no handle of their own
 * kind. Every string parameter marked LPStr crosses as a null-terminated ANSI string.
 */
#pragma warning disable 1591

namespace vATIS
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// Holds no managed state, so the caller owns every handle returned here and must pass it back
	/// to the matching Destroy call.
	/// </summary>
	internal static class VvlNative
	{
		/// <summary>
		/// CreateLocalCodec takes this type with an IntPtr reference value. As with all four
		/// callback types, the caller must keep the delegate instance referenced while native code
		/// may call it, because the function pointer made for native code does not keep the
		/// delegate alive for the garbage collector.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void AudioPlayingCallback(int inIsAudioPlaying, IntPtr inRef);

		/// <summary>
		/// LocalCodecGetHardwareInfo takes two of these, one for input and one for output, each
		/// with its own reference value; the name arrives in a StringBuilder.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void HardwareNameCallback(StringBuilder inHardwareName, IntPtr inRef);

		/// <summary>
		/// VoiceChannelGetRoomInfo takes this type. inName is marshaled from an ANSI string because
		/// LPStr overrides CharSet.Auto. The address comes as a uint and the port as a ushort, so
		/// ports up to 65535 arrive unsigned.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Auto)]
		internal delegate void RoomMemberCallback(IntPtr inChannel, short inID, [MarshalAs(UnmanagedType.LPStr)] string inName, uint inIP, ushort inPort, int inReceivedUDP, float inLastReceiveTime, IntPtr inRef);

		/// <summary>
		/// CreateVoiceChannel takes this type; the message comes as a raw IntPtr, not as a
		/// marshaled string, so reading it is the handler's job.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void ChannelMessageCallback(IntPtr inChannel, IntPtr inMessage, IntPtr inRef);

		/// <summary>
		/// The bool result uses the default marshaling of a 4-byte Win32 BOOL, where any nonzero
		/// value maps to true.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLStartup", CallingConvention=CallingConvention.Cdecl)]
		internal static extern bool Startup();

		/// <summary>
		/// Takes no handle; it is one of only two entry points here that return a double.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLExecuteTasks", CallingConvention=CallingConvention.Cdecl)]
		internal static extern double ExecuteTasks();

		[DllImport("VVL.dll", EntryPoint="VVLGetTime", CallingConvention=CallingConvention.Cdecl)]
		internal static extern double GetTime();

		/// <summary>
		/// Links two handles at int port indices; no result is returned, so nothing here reports
		/// failure.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLConnect", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void Connect(IntPtr source, int sourcePort, IntPtr destination, int destinationPort);

		/// <summary>
		/// The port number is a ushort, so a value must lie between 0 and 65535;
		/// UDPAudioPortGetPortNumber reads it back from the handle. CreateDirectVoiceLink takes the
		/// handle returned here.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLCreateUDPAudioPort", CallingConvention=CallingConvention.Cdecl)]
		internal static extern IntPtr CreateUDPAudioPort(ushort port);

		[DllImport("VVL.dll", EntryPoint="VVLDestroyUDPAudioPort", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void DestroyUDPAudioPort(IntPtr audioPort);

		[DllImport("VVL.dll", EntryPoint="VVLUDPAudioPortGetPortNumber", CallingConvention=CallingConvention.Cdecl)]
		internal static extern ushort UDPAudioPortGetPortNumber(IntPtr audioPort);

		/// <summary>
		/// The callback passed here must stay referenced at least until DestroyLocalCodec is called
		/// on the returned handle. CreateVoiceChannel takes that handle, so a codec must exist
		/// before a channel is made.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLCreateLocalCodec", CallingConvention=CallingConvention.Cdecl)]
		internal static extern IntPtr CreateLocalCodec(int codecType, AudioPlayingCallback callback, IntPtr reference);

		[DllImport("VVL.dll", EntryPoint="VVLDestroyLocalCodec", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void DestroyLocalCodec(IntPtr codec);

		/// <summary>
		/// Both out indices are short values written by native code, the same type that
		/// LocalCodecSetInput and LocalCodecSetOutput take.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecGetHardwareInfo", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecGetHardwareInfo(IntPtr codec, HardwareNameCallback inputCallback, IntPtr inputReference, HardwareNameCallback outputCallback, IntPtr outputReference, out short inputIndex, out short outputIndex);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecSetInput", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecSetInput(IntPtr codec, short input);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecSetOutput", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecSetOutput(IntPtr codec, short output);

		/// <summary>
		/// Volume is passed as a float; no range check is made on the managed side.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecSetOutputVolume2", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecSetOutputVolume2(IntPtr codec, float volume);

		/// <summary>
		/// Returns an int rather than a bool, so callers test it against zero;
		/// LocalCodecIsPlaybackAlive follows the same pattern.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecIsRecordingAlive", CallingConvention=CallingConvention.Cdecl)]
		internal static extern int LocalCodecIsRecordingAlive(IntPtr codec);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecIsPlaybackAlive", CallingConvention=CallingConvention.Cdecl)]
		internal static extern int LocalCodecIsPlaybackAlive(IntPtr codec);

		/// <summary>
		/// The switch is a plain int, as is pressed in LocalCodecMicPressed, so callers convert
		/// their own bool before the call.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecEnableFilter", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecEnableFilter(IntPtr codec, int enable);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecMicPressed", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecMicPressed(IntPtr codec, int pressed);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecSetSideToneVolume2", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecSetSideToneVolume2(IntPtr codec, float volume);

		/// <summary>
		/// Begin and End entry points each take only the codec handle; of the four, only
		/// LocalCodecEndMicTest returns a value, an int.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecBeginFindSquelch", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecBeginFindSquelch(IntPtr codec);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecEndFindSquelch", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecEndFindSquelch(IntPtr codec);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecBeginMicTest", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecBeginMicTest(IntPtr codec);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecEndMicTest", CallingConvention=CallingConvention.Cdecl)]
		internal static extern int LocalCodecEndMicTest(IntPtr codec);

		/// <summary>
		/// Squelch is read and written as a float through this getter and
		/// LocalCodecSetInputSquelch.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecGetInputSquelch", CallingConvention=CallingConvention.Cdecl)]
		internal static extern float LocalCodecGetInputSquelch(IntPtr codec);

		[DllImport("VVL.dll", EntryPoint="VVLLocalCodecSetInputSquelch", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void LocalCodecSetInputSquelch(IntPtr codec, float squelch);

		/// <summary>
		/// All four strings are marked LPStr and cross as ANSI, so CharSet.Auto does not change
		/// them. The codec handle and the callback must stay valid while the returned channel
		/// exists.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLCreateVoiceChannel", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl)]
		internal static extern IntPtr CreateVoiceChannel([MarshalAs(UnmanagedType.LPStr)] string serverName, ushort serverPort, [MarshalAs(UnmanagedType.LPStr)] string roomName, [MarshalAs(UnmanagedType.LPStr)] string callsign, int firstOption, int secondOption, [MarshalAs(UnmanagedType.LPStr)] string extraInfo, IntPtr codec, ChannelMessageCallback callback, IntPtr reference);

		[DllImport("VVL.dll", EntryPoint="VVLDestroyVoiceChannel", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void DestroyVoiceChannel(IntPtr channel);

		/// <summary>
		/// The two StringBuilder buffers carry no MarshalAs, so they follow CharSet.Auto rather
		/// than LPStr, and the caller must give them enough capacity before the call. serverPort
		/// comes back as a short while VoiceChannelSetRoomInfo takes a ushort: a port of 50000
		/// reads back as 50000 - 65536 = -15536, and casting it to ushort gives 50000 again.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLVoiceChannelGetRoomInfo", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl)]
		internal static extern void VoiceChannelGetRoomInfo(IntPtr channel, RoomMemberCallback callback, StringBuilder serverName, out short serverPort, StringBuilder roomName, IntPtr reference);

		/// <summary>
		/// Takes the server port as a ushort and all three strings as ANSI. The call returns
		/// nothing, so the caller cannot see here whether the new room details took effect.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLVoiceChannelSetRoomInfo", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl)]
		internal static extern void VoiceChannelSetRoomInfo(IntPtr channel, [MarshalAs(UnmanagedType.LPStr)] string serverName, ushort serverPort, [MarshalAs(UnmanagedType.LPStr)] string roomName, [MarshalAs(UnmanagedType.LPStr)] string callsign);

		[DllImport("VVL.dll", EntryPoint="VVLVoiceChannelJoinRoom", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void VoiceChannelJoinRoom(IntPtr channel);

		[DllImport("VVL.dll", EntryPoint="VVLVoiceChannelDisconnectFromRoom", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void VoiceChannelDisconnectFromRoom(IntPtr channel);

		/// <summary>
		/// The audioPort argument is a handle from CreateUDPAudioPort, so that port has to be
		/// created first. The address is a uint and the port a ushort.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLCreateDirectVoiceLink", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl)]
		internal static extern IntPtr CreateDirectVoiceLink(uint ipAddress, ushort port, [MarshalAs(UnmanagedType.LPStr)] string firstName, [MarshalAs(UnmanagedType.LPStr)] string secondName, IntPtr audioPort);

		[DllImport("VVL.dll", EntryPoint="VVLDestroyDirectVoiceLink", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void DestroyDirectVoiceLink(IntPtr link);

		/// <summary>
		/// The recorder handle comes back with no file set; FileBasedRecorderSetFileName takes an
		/// ANSI path for it.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLCreateFileBasedRecorder", CallingConvention=CallingConvention.Cdecl)]
		internal static extern IntPtr CreateFileBasedRecorder();

		[DllImport("VVL.dll", EntryPoint="VVLDestroyFileBasedRecorder", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void DestroyFileBasedRecorder(IntPtr recorder);

		[DllImport("VVL.dll", EntryPoint="VVLFileBasedRecorderSetFileName", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl)]
		internal static extern void FileBasedRecorderSetFileName(IntPtr recorder, [MarshalAs(UnmanagedType.LPStr)] string fileName);

		[DllImport("VVL.dll", EntryPoint="VVLFileBasedRecorderStartRecording", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void FileBasedRecorderStartRecording(IntPtr recorder);

		[DllImport("VVL.dll", EntryPoint="VVLFileBasedRecorderStopRecording", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void FileBasedRecorderStopRecording(IntPtr recorder);

		[DllImport("VVL.dll", EntryPoint="VVLFileBasedRecorderIsRecording", CallingConvention=CallingConvention.Cdecl)]
		internal static extern int FileBasedRecorderIsRecording(IntPtr recorder);

		/// <summary>
		/// The loop flag is an int, and the IsRecording and IsPlaying queries return int values
		/// that are tested against zero.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLFileBasedRecorderStartPlaying", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void FileBasedRecorderStartPlaying(IntPtr recorder, int loop);

		[DllImport("VVL.dll", EntryPoint="VVLFileBasedRecorderStopPlaying", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void FileBasedRecorderStopPlaying(IntPtr recorder);

		[DllImport("VVL.dll", EntryPoint="VVLFileBasedRecorderIsPlaying", CallingConvention=CallingConvention.Cdecl)]
		internal static extern int FileBasedRecorderIsPlaying(IntPtr recorder);

		/// <summary>
		/// The mixer routes audio between int-numbered inputs and outputs.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLCreateAudioMixer", CallingConvention=CallingConvention.Cdecl)]
		internal static extern IntPtr CreateAudioMixer();

		[DllImport("VVL.dll", EntryPoint="VVLDestroyAudioMixer", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void DestroyAudioMixer(IntPtr mixer);

		/// <summary>
		/// connect is an int, and AudioMixerHasMixerConnection answers for the same input and
		/// output pair with an int.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLAudioMixerMakeMixerConnection", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void AudioMixerMakeMixerConnection(IntPtr mixer, int input, int output, int connect);

		[DllImport("VVL.dll", EntryPoint="VVLAudioMixerHasMixerConnection", CallingConvention=CallingConvention.Cdecl)]
		internal static extern int AudioMixerHasMixerConnection(IntPtr mixer, int input, int output);

		/// <summary>
		/// The last input and output times come back as float, while GetTime returns a double.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLAudioMixerGetLastInputTime", CallingConvention=CallingConvention.Cdecl)]
		internal static extern float AudioMixerGetLastInputTime(IntPtr mixer, int input);

		[DllImport("VVL.dll", EntryPoint="VVLAudioMixerGetLastOutputTime", CallingConvention=CallingConvention.Cdecl)]
		internal static extern float AudioMixerGetLastOutputTime(IntPtr mixer, int output);

		[DllImport("VVL.dll", EntryPoint="VVLCreateConcatenatedFilePlayer", CallingConvention=CallingConvention.Cdecl)]
		internal static extern IntPtr CreateConcatenatedFilePlayer();

		[DllImport("VVL.dll", EntryPoint="VVLDestroyConcatenatedFilePlayer", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void DestroyConcatenatedFilePlayer(IntPtr player);

		/// <summary>
		/// Returns an int, unlike the other player calls that return nothing. The file name crosses
		/// as ANSI.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLConcatenatedFilePlayerConcatenateFile", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl)]
		internal static extern int ConcatenatedFilePlayerConcatenateFile(IntPtr player, [MarshalAs(UnmanagedType.LPStr)] string fileName);

		[DllImport("VVL.dll", EntryPoint="VVLConcatenatedFilePlayerStartPlaying", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void ConcatenatedFilePlayerStartPlaying(IntPtr player, int loop);

		[DllImport("VVL.dll", EntryPoint="VVLConcatenatedFilePlayerStopPlaying", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void ConcatenatedFilePlayerStopPlaying(IntPtr player);

		[DllImport("VVL.dll", EntryPoint="VVLConcatenatedFilePlayerIsPlaying", CallingConvention=CallingConvention.Cdecl)]
		internal static extern int ConcatenatedFilePlayerIsPlaying(IntPtr player);

		/// <summary>
		/// Takes only the player handle and returns nothing.
		/// </summary>
		[DllImport("VVL.dll", EntryPoint="VVLConcatenatedFilePlayerResetContent", CallingConvention=CallingConvention.Cdecl)]
		internal static extern void ConcatenatedFilePlayerResetContent(IntPtr player);
	}
}
