/*
 * Tests SpeechEngine and VoiceClient end to end. Text is spoken into a temporary WAV file, and the
 * tests check that file's header, format, length and loudness, then resample it with NAudio and
 * use it as a broadcast. The VoiceClient tests also cover refused channels, URL and host-port
 * connections, routing rules, and use reflection on private native handles to confirm that Dispose
 * releases them.
 */
using System;
using System.IO;
using System.Reflection;
using A;
using NAudio.Wave;
using Xunit;

namespace Tests
{
    public class SpeechVoiceTests
    {
        /// <summary>
        /// Each call writes to a new GUID-named file in the temp folder, and the engine is disposed
        /// before the path is returned.
        /// </summary>
        private static string Speak(string text)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav");
            using (SpeechEngine cb = new SpeechEngine())
            {
                cb.Speaker = vATIS.PlaybackState.C;
                cb.Rate = 175u;
                cb.SpeakToFile(path, text);
            }
            return path;
        }

        [Fact]
        public void SpeaksTextIntoA11025HzMonoWave()
        {
            string shortFile = Speak("Alpha.");
            string longFile = Speak("Information Alpha. Wind two seven zero degrees at one zero knots.");
            byte[] bytes = File.ReadAllBytes(longFile);
            // Bytes 4 to 7 of a RIFF header hold the file length minus 8, so this shows the header
            // was completed after writing.
            Assert.Equal(bytes.Length - 8, BitConverter.ToInt32(bytes, 4));
            using (WaveFileReader shortReader = new WaveFileReader(shortFile))
            using (WaveFileReader reader = new WaveFileReader(longFile))
            {
                Assert.Equal(new WaveFormat(11025, 16, 1), reader.WaveFormat);
                // Having more than twice the samples of the one-word file shows that the length
                // follows the text.
                Assert.True(reader.SampleCount > 2 * shortReader.SampleCount);
                int loudest = 0;
                // Starting at byte 44 assumes the canonical header. Each 16-bit sample feeds the
                // peak, and a peak above 3000 rules out silence.
                for (int i = 44; i < bytes.Length; i += 2)
                {
                    loudest = Math.Max(loudest, Math.Abs((int)BitConverter.ToInt16(bytes, i)));
                }
                Assert.True(loudest > 3000);
            }
        }

        [Fact]
        public void ConvertsTheSpokenWaveTo7350Hz()
        {
            string source = Speak("Information Bravo. Runway two seven in use.");
            string target = source + ".7350.wav";
            long frames;
            using (WaveFileReader reader = new WaveFileReader(source))
            {
                frames = reader.SampleCount;
                using (WaveFormatConversionStream converted = new WaveFormatConversionStream(new WaveFormat(7350, 16, 1), reader))
                {
                    WaveFileWriter.CreateWaveFile(target, converted);
                }
            }
            using (WaveFileReader result = new WaveFileReader(target))
            {
                Assert.Equal(new WaveFormat(7350, 16, 1), result.WaveFormat);
                // 7350 is two-thirds of 11025, so 11025 frames should become about 7350, with two
                // frames of slack for rounding.
                Assert.InRange(result.SampleCount, frames * 2 / 3 - 2, frames * 2 / 3 + 2);
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void RefusesAChannelItDoesNotHold(int call)
        {
            VoiceClient vc = new VoiceClient();
            // Channel 7 was never joined, so each of the three calls must fail with the same
            // message.
            Action[] calls = { () => vc.JoinChannel(7), () => vc.LeaveChannel(7), () => vc.SetChannelRouting(7, false, true, false) };
            Assert.Equal(ZF.A(8742), Assert.Throws<ArgumentException>(calls[call]).Message);
        }

        [Fact]
        public void ChannelUrlWithoutAPortUsesTheGivenPort()
        {
            VoiceClient vc = new VoiceClient();
            vc.Initialize();
            // A URL with a host and a room path but no port must give the same result as passing
            // port 3290 separately.
            Assert.Equal(vc.ConnectChannel("127.0.0.1", 3290, "8667", "EGLL_ATIS"), vc.ConnectChannelByUrl("http://127.0.0.1/8667", 3290, "EGLL_ATIS"));
        }

        [Fact]
        public void LinesNeedAnAddressAndDisposeReleasesThemAndTheBroadcast()
        {
            VoiceClient vc = new VoiceClient();
            vc.Initialize();
            // A host that is not an address yields 0, and a real line must get a nonzero id.
            Assert.Equal(0, vc.ConnectSharedLine("no address", 3290, "EGLL_ATIS", "EGLL"));
            int line = vc.ConnectSharedLine("127.0.0.1", 3290, "EGLL_ATIS", "EGLL");
            Assert.NotEqual(0, line);
            // The private handles are read before Dispose so that they can still be queried
            // afterwards.
            nint link = ((System.Collections.Generic.Dictionary<int, nint>)typeof(VoiceClient).GetField("lines", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vc))[line];
            nint player = (nint)typeof(VoiceClient).GetField("broadcastPlayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vc);
            vc.StartBroadcast(Speak("Alpha."));
            Assert.Equal(1, vATIS.VvlNative.ConcatenatedFilePlayerIsPlaying(player));
            vc.Dispose();
            Assert.Equal(0, vATIS.VvlNative.ConcatenatedFilePlayerIsPlaying(player));
            vATIS.VvlNative.VoiceChannelGetRoomInfo(link, null, new System.Text.StringBuilder(), out short port, new System.Text.StringBuilder(), IntPtr.Zero);
            // A zero port from the room query shows that the line's native channel was released.
            Assert.Equal(0, port);
        }

        [Fact]
        public void RefusesToTransmitWithoutReceiving()
        {
            VoiceClient vc = new VoiceClient();
            vc.Initialize();
            int channel = vc.ConnectChannel("127.0.0.1", "EGLL", "EGLL_ATIS");
            // Routing with only the second argument set is refused. Setting the third argument as
            // well is accepted and reported back as FeatureFlags B and C.
            Assert.Equal(ZF.A(8821), Assert.Throws<ArgumentException>(() => vc.SetChannelRouting(channel, true, false, false)).Message);
            vc.SetChannelRouting(channel, true, true, false);
            Assert.Equal(vATIS.FeatureFlags.B | vATIS.FeatureFlags.C, vc.GetChannelStatus(channel));
        }
    }
}
