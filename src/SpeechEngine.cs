/*
 * Wraps a DECtalk engine. Construction loads a dictionary unless it is "none", starts the engine
 * with a callback and speaks a space. SpeakToStream opens in-memory mode, adds one buffer, speaks
 * and then calls Sync. Meanwhile each buffer message writes the filled bytes to output, resets the
 * buffer and hands it back. The scope structs then free the buffer and close memory mode, inner
 * first. SpeakToBytes and SpeakToFile build on this, and SpeakToFile adds a 44-byte WAV header.
 * Phoneme messages are raised as PhonemeReceived.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using vATIS;

namespace A
{
    public sealed partial class SpeechEngine : IDisposable
    {
        public const uint DefaultRate = 200u;
        public const PlaybackState DefaultSpeaker = PlaybackState.A;
        private const uint MemoryFormat = 4u;
        /// <summary>
        /// The results Initialize checks. Results with the 16384 bit set are examined, 32767
        /// and 32766 get named errors, and other flagged values fall through to the load attempt.
        /// </summary>
        private const uint DictionaryNotFound = 32767u;
        private const uint DictionaryUnreadable = 32766u;
        private const uint DictionaryError = 16384u;

        /// <summary>
        /// StartupEx sets the handle, and every later native call uses it.
        /// </summary>
        private IntPtr handle;
        private IntPtr cc;
        private IntPtr cd;
        private IntPtr ce;
        private IntPtr cf;
        /// <summary>
        /// The delegate is kept in a field so the garbage collector cannot reclaim it while native
        /// code still holds its function pointer.
        /// </summary>
        private SpeechEngine.Callback callback;
        private SpeechBuffer buffer;
        /// <summary>
        /// This is the stream buffer messages write into. It is set for the length of a
        /// speak-to-memory call.
        /// </summary>
        private Stream output;

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSetRate")]
        private static extern MmResult TextToSpeechSetRate(IntPtr handle, uint rate);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechPause")]
        private static extern MmResult TextToSpeechPause(IntPtr handle);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechResume")]
        private static extern MmResult TextToSpeechResume(IntPtr handle);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSync")]
        private static extern MmResult TextToSpeechSync(IntPtr handle);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechGetSpeakerParams")]
        private static extern MmResult TextToSpeechGetSpeakerParams(IntPtr handle, uint speaker, out IntPtr speakerParams, out IntPtr defaultParams, out IntPtr minimumParams, out IntPtr maximumParams);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechOpenInMemory")]
        private static extern MmResult TextToSpeechOpenInMemory(IntPtr handle, uint format);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechCloseInMemory")]
        private static extern MmResult TextToSpeechCloseInMemory(IntPtr handle);

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")]
        private static extern uint RegisterWindowMessage([MarshalAs(UnmanagedType.LPStr)] string messageName);

        public SpeechEngine(string dictionary)
        {
            Initialize(dictionary);
        }

        public SpeechEngine()
        {
            Initialize("default");
        }

        /// <summary>
        /// Speaker and then Rate are set after Initialize, and each set can throw SpeechException.
        /// </summary>
        public SpeechEngine(string dictionary, uint rate, PlaybackState language)
        {
            Initialize(dictionary);
            this.Speaker = language;
            this.Rate = rate;
        }

        public SpeechEngine(uint rate, PlaybackState language)
        {
            Initialize("default");
            this.Speaker = language;
            this.Rate = rate;
        }

        /// <summary>
        /// RegisterWindowMessage returns the same id for the same name in every process, so uiMsg
        /// can be compared against these ids to tell message kinds apart. They are registered once,
        /// when the type is initialised.
        /// </summary>
        private static readonly uint IndexMessage = RegisterWindowMessage("DECtalkIndexMessage");
        private static readonly uint ErrorMessage = RegisterWindowMessage("DECtalkErrorMessage");
        private static readonly uint BufferMessage = RegisterWindowMessage("DECtalkBufferMessage");
        private static readonly uint PhonemeMessage = RegisterWindowMessage("DECtalkPhonemeMessage");

        public event EventHandler<PhonemeEventArgs> PhonemeReceived;

        private void Initialize(string dictionary)
        {
            // The callback is created first so it exists when StartupEx receives it.
            callback = new SpeechEngine.Callback(this.OnMessage);
            buffer = null;
            output = null;
            if (dictionary != "none")
            {
                uint result = TextToSpeechStartLang(dictionary);
                // For example, a result of 32767 has the 16384 bit set and throws "not found". A
                // result of 16385 has the bit but matches no case, and a result without the bit
                // goes straight to SelectLang.
                if ((result & DictionaryError) != 0u)
                {
                    switch (result)
                    {
                        case DictionaryNotFound:
                            throw new SpeechException("The speech dictionary was not found.");
                        case DictionaryUnreadable:
                            throw new SpeechException("The speech dictionary could not be read.");
                    }
                }
                // A zero handle is passed because the engine has not been started yet at this
                // point.
                if (!TextToSpeechSelectLang(IntPtr.Zero, result))
                {
                    throw new SpeechException("The speech dictionary could not be loaded.");
                }
            }
            // Check turns any nonzero result into a SpeechException.
            Check(TextToSpeechStartupEx(out handle, uint.MaxValue, 0u, callback, ref handle));
            // The engine's first call runs inside the constructor, so an engine that cannot speak
            // fails here rather than on first real use.
            Speak(" ");
        }

        private void OnMessage(int lParam1, int lParam2, uint drCallbackParameter, uint uiMsg)
        {
            // When PhonemeReceived has no subscriber, control falls through to the buffer check
            // instead of returning.
            if (uiMsg == PhonemeMessage)
            {
                EventHandler<PhonemeEventArgs> handler = this.PhonemeReceived;
                if (handler != null)
                {
                    // The explicit-layout overlay reads lParam2 in place. With little-endian
                    // order, 0x00500041 gives phoneme 0x41, 'A', and duration 0x0050, which is 80.
                    SpeechEngine.PhonemeParam param = new SpeechEngine.PhonemeParam { Raw = lParam2 };
                    handler(this, new PhonemeEventArgs((char)param.Mark.Phoneme, param.Mark.Duration));
                    return;
                }
            }
            if (uiMsg == BufferMessage)
            {
                // output must be set while text is spoken, because buffer messages write straight into
                // it.
                output.Write(buffer.ToArray(), 0, (int)buffer.Length);
                // The same buffer is cleared and handed back to the engine so the next block of
                // audio has somewhere to go.
                buffer.Reset();
                Check(TextToSpeechAddBuffer(handle, buffer.Handle));
            }
        }

        public byte[] SpeakToBytes(string text)
        {
            MemoryStream memoryStream = new MemoryStream();
            this.output = memoryStream;
            byte[] result;
            using (memoryStream)
            {
                // The scopes nest, so the buffer is released before in-memory mode is closed.
                using (SpeechEngine.InMemoryScope memory = this.OpenInMemory(MemoryFormat))
                {
                    using (SpeechEngine.BufferScope buffers = this.AddBuffer())
                    {
                        Speak(text);
                        this.Sync();
                        TextToSpeechReset(handle, false);
                    }
                }
                // The bytes are taken inside the using block, before the stream is disposed.
                result = ((MemoryStream)output).ToArray();
            }
            return result;
        }

        /// <summary>
        /// The caller owns output, and it is not disposed here. The field is cleared only on normal
        /// return.
        /// </summary>
        public void SpeakToStream(Stream output, string text)
        {
            this.output = output;
            using (SpeechEngine.InMemoryScope memory = this.OpenInMemory(MemoryFormat))
            {
                using (SpeechEngine.BufferScope buffers = this.AddBuffer())
                {
                    Speak(text);
                    this.Sync();
                    TextToSpeechReset(handle, false);
                }
            }
            this.output = null;
        }

        public void SpeakToFile(string path, string text)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                this.SpeakToStream(memoryStream, text);
                int length = (int)memoryStream.Length;
                using (BinaryWriter writer = new BinaryWriter(File.Create(path), Encoding.ASCII))
                {
                    writer.Write("RIFF".ToCharArray());
                    // The RIFF size is the whole file minus the 8 bytes of "RIFF" and this field.
                    // For example, 22050 audio bytes give 22050 + 44 - 8 = 22086.
                    writer.Write(length + 44 - 8);
                    writer.Write("WAVE".ToCharArray());
                    writer.Write("fmt ".ToCharArray());
                    // The fmt chunk holds 16 bytes: PCM format 1 and one channel at 11025 Hz. The
                    // byte rate is 22050, which is 11025 × 2 bytes, with a block align of 2 and 16
                    // bits per sample. The ASCII encoding keeps each tag to four bytes.
                    writer.Write(16);
                    writer.Write((short)1);
                    writer.Write((short)1);
                    writer.Write(11025);
                    writer.Write(22050);
                    writer.Write((short)2);
                    writer.Write((short)16);
                    writer.Write("data".ToCharArray());
                    writer.Write(length);
                    // SpeakToStream leaves the position at the end, so the stream is rewound
                    // before the audio is copied after the header.
                    memoryStream.Position = 0L;
                    memoryStream.CopyTo(writer.BaseStream);
                }
            }
        }

        public void Speak(string text)
        {
            Check(TextToSpeechSpeak(handle, text, 1u));
        }

        private static void Check(MmResult result)
        {
            if ((uint)result != 0u)
            {
                throw new SpeechException(result);
            }
        }

        private SpeechEngine.InMemoryScope OpenInMemory(uint format)
        {
            Check(TextToSpeechOpenInMemory(handle, format));
            return new SpeechEngine.InMemoryScope(this);
        }

        /// <summary>
        /// Throws if buffer was never assigned; BufferScope disposal depends on it.
        /// </summary>
        private void ReleaseBuffer()
        {
            buffer.Dispose();
            buffer = null;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // The engine is shut down before any remaining buffer is freed.
            TextToSpeechShutdown(handle);
            if (buffer != null)
            {
                buffer.Dispose();
            }
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Disposing the scope closes in-memory mode through CloseInMemory, which throws if the
        /// engine reports a failure.
        /// </summary>
        private struct InMemoryScope : IDisposable
        {
            private readonly SpeechEngine owner;

            public InMemoryScope(SpeechEngine owner)
            {
                this.owner = owner;
            }

            public void Dispose()
            {
                this.owner.CloseInMemory();
            }
        }

        private struct BufferScope : IDisposable
        {
            private readonly SpeechEngine owner;

            public BufferScope(SpeechEngine owner)
            {
                this.owner = owner;
            }

            public void Dispose()
            {
                this.owner.ReleaseBuffer();
            }
        }

        /// <summary>
        /// Cdecl must match the calling convention the native library uses when it invokes the
        /// callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void Callback(int lParam1, int lParam2, uint drCallbackParameter, uint uiMsg);

        private struct PhonemeMark
        {
            public byte Phoneme;
            public byte Reserved;
            public ushort Duration;
        }

        /// <summary>
        /// Both fields start at offset 0, so writing Raw lets Mark read the same four bytes as
        /// phoneme, reserved and duration.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct PhonemeParam
        {
            [FieldOffset(0)]
            public SpeechEngine.PhonemeMark Mark;

            [FieldOffset(0)]
            public int Raw;
        }
    }
}
