global using VvlNative = vATIS.VvlNative;

using System;

namespace A
{
	public sealed partial class VoiceClient
	{
		/// <summary>
		/// Creates the transport, the two local codecs, the mixer, the recorder and the broadcast
		/// player, and plugs each of the last four into the mixer under its own handle.
		/// </summary>
		public void Initialize()
		{
			VvlNative.Startup();
			transport = VvlNative.CreateUDPAudioPort(DefaultPort);
			if (transport == IntPtr.Zero)
			{
				transport = VvlNative.CreateUDPAudioPort(AlternatePort);
			}
			headset = VvlNative.CreateLocalCodec(DefaultChannelFormat, null, IntPtr.Zero);
			speaker = VvlNative.CreateLocalCodec(DefaultChannelFormat, null, IntPtr.Zero);
			mixer = VvlNative.CreateAudioMixer();
			recorder = VvlNative.CreateFileBasedRecorder();
			broadcastPlayer = VvlNative.CreateConcatenatedFilePlayer();
			foreach (nint handle in new nint[] { headset, speaker, recorder, broadcastPlayer })
			{
				VvlNative.Connect(handle, 0, mixer, (int)handle);
				VvlNative.Connect(mixer, (int)handle, handle, 0);
			}
			initialized = true;
			UpdateRouting();
		}

		private void Shutdown()
		{
			Dispose();
			VvlNative.DestroyConcatenatedFilePlayer(broadcastPlayer);
			initialized = false;
		}
	}

	public class ChannelEventArgs : EventArgs
	{
		public int ChannelID { get; set; }
	}
}
