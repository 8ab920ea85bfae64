using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using vATIS;

namespace A
{
    public sealed partial class CB : IDisposable
    {
        public const uint bq = 200u;
        public const PlaybackState br = PlaybackState.A;
        private const uint bs = 4u;
        /// <summary>
        /// These equal the literals bsa checks. Results with the 16384 bit set are examined, 32767
        /// and 32766 get named errors, and other flagged values fall through to the load attempt.
        /// </summary>
        private const uint bt = 32767u;
        private const uint bu = 32766u;
        private const uint bv = 16384u;

        private IntPtr cb;
        private IntPtr cc;
        private IntPtr cd;
        private IntPtr ce;
        private IntPtr cf;
        private CB.X cg;
        private OB ch;
        private Stream ci;

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSetRate")]
        private static extern MmResult brz(IntPtr handle, uint rate);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechPause")]
        private static extern MmResult B(IntPtr handle);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechResume")]
        private static extern MmResult C(IntPtr handle);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSync")]
        private static extern MmResult D(IntPtr handle);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechGetSpeakerParams")]
        private static extern MmResult B(IntPtr handle, uint speaker, out IntPtr speakerParams, out IntPtr defaultParams, out IntPtr minimumParams, out IntPtr maximumParams);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechOpenInMemory")]
        private static extern MmResult C(IntPtr handle, uint format);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechCloseInMemory")]
        private static extern MmResult E(IntPtr handle);

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")]
        private static extern uint B([MarshalAs(UnmanagedType.LPStr)] string messageName);

        public CB(string dictionary)
        {
            bsa(dictionary);
        }

        public CB()
        {
            bsa("default");
        }

        public CB(string dictionary, uint rate, PlaybackState language)
        {
            bsa(dictionary);
            this.Speaker = language;
            this.Rate = rate;
        }

        public CB(uint rate, PlaybackState language)
        {
            bsa("default");
            this.Speaker = language;
            this.Rate = rate;
        }

        /// <summary>
        /// RegisterWindowMessage returns the same id for the same name system-wide, so these ids
        /// can be compared with the message codes the callback receives.
        /// </summary>
        private static readonly uint bx = B("DECtalkIndexMessage");
        private static readonly uint bz = B("DECtalkErrorMessage");
        private static readonly uint ca = B("DECtalkBufferMessage");
        private static readonly uint J = B("DECtalkPhonemeMessage");

        public event EventHandler<HB> PhonemeReceived;

        private void bsa(string dictionary)
        {
            // The delegate is kept in a field so it stays reachable for as long as native code may
            // call it. A temporary would be collected by the GC.
            cg = new CB.X(this.OnMessage);
            ch = null;
            ci = null;
            // Passing "none" skips dictionary loading.
            if (dictionary != "none")
            {
                uint result = CB.A(dictionary);
                if ((result & 16384u) != 0u)
                {
                    switch (result)
                    {
                        case 32767u:
                            throw new DB("The speech dictionary was not found.");
                        case 32766u:
                            throw new DB("The speech dictionary could not be read.");
                    }
                }
                if (!CB.A(IntPtr.Zero, result))
                {
                    throw new DB("The speech dictionary could not be loaded.");
                }
            }
            // A(MmResult) turns any nonzero result into a DB exception.
            CB.A(CB.A(out cb, uint.MaxValue, 0u, cg, ref cb));
            bsc(" ");
        }

        private void OnMessage(int lParam1, int lParam2, uint drCallbackParameter, uint uiMsg)
        {
            // Without a phoneme subscriber, the message falls through to the buffer check, which
            // it cannot match.
            if (uiMsg == J)
            {
                EventHandler<HB> handler = this.PhonemeReceived;
                if (handler != null)
                {
                    CB.PhonemeParam param = new CB.PhonemeParam { Raw = lParam2 };
                    handler(this, new HB((char)param.Mark.Phoneme, param.Mark.Duration));
                    return;
                }
            }
            if (uiMsg == ca)
            {
                // ci must be set while text is spoken, because buffer messages write straight into
                // it.
                ci.Write(ch.A(), 0, (int)ch.Length);
                ch.bsd();
                CB.A(CB.A(cb, ch.Handle));
            }
        }

        public byte[] bsb(string text)
        {
            MemoryStream memoryStream = new MemoryStream();
            this.ci = memoryStream;
            byte[] result;
            using (memoryStream)
            {
                using (CB.AB output = this.A(4u))
                {
                    using (CB.BB buffers = this.A())
                    {
                        bsc(text);
                        this.F();
                        CB.A(cb, false);
                    }
                }
                result = ((MemoryStream)ci).ToArray();
            }
            return result;
        }

        /// <summary>
        /// The caller owns output, and it is not disposed here. ci is cleared only on normal
        /// return.
        /// </summary>
        public void A(Stream output, string text)
        {
            ci = output;
            using (CB.AB memory = this.A(4u))
            {
                using (CB.BB buffers = this.A())
                {
                    bsc(text);
                    this.F();
                    CB.A(cb, false);
                }
            }
            ci = null;
        }

        public void B(string path, string text)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                this.A(memoryStream, text);
                // The data size goes into int header fields, so output over int.MaxValue bytes
                // does not fit.
                int length = (int)memoryStream.Length;
                using (BinaryWriter writer = new BinaryWriter(File.Create(path), Encoding.ASCII))
                {
                    // 44-byte PCM header: mono, 11025 Hz, 16-bit, so 22050 bytes per second and 2
                    // bytes per frame. The RIFF size is data length + 36, so one second of audio
                    // gives 22086.
                    writer.Write("RIFF".ToCharArray());
                    writer.Write(length + 44 - 8);
                    writer.Write("WAVE".ToCharArray());
                    writer.Write("fmt ".ToCharArray());
                    writer.Write(16);
                    writer.Write((short)1);
                    writer.Write((short)1);
                    writer.Write(11025);
                    writer.Write(22050);
                    writer.Write((short)2);
                    writer.Write((short)16);
                    writer.Write("data".ToCharArray());
                    writer.Write(length);
                    memoryStream.Position = 0L;
                    memoryStream.CopyTo(writer.BaseStream);
                }
            }
        }

        public void bsc(string text)
        {
            CB.A(CB.A(cb, text, 1u));
        }

        private static void A(MmResult result)
        {
            if ((uint)result != 0u)
            {
                throw new DB(result);
            }
        }

        private CB.AB A(uint format)
        {
            CB.A(C(cb, format));
            return new CB.AB(this);
        }

        /// <summary>
        /// Throws if ch was never assigned; BB disposal depends on it.
        /// </summary>
        private void I()
        {
            ch.Dispose();
            ch = null;
        }

        public void Dispose()
        {
            this.A(true);
        }

        private void A(bool disposing)
        {
            CB.A(cb);
            if (ch != null)
            {
                ch.Dispose();
            }
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// A struct scope that only calls back into its owner on disposal, so copies behave the
        /// same.
        /// </summary>
        private struct AB : IDisposable
        {
            private readonly CB owner;

            public AB(CB owner)
            {
                this.owner = owner;
            }

            public void Dispose()
            {
                this.owner.H();
            }
        }

        private struct BB : IDisposable
        {
            private readonly CB owner;

            public BB(CB owner)
            {
                this.owner = owner;
            }

            public void Dispose()
            {
                this.owner.I();
            }
        }

        /// <summary>
        /// This must match the calling convention that native code uses for the callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void X(int lParam1, int lParam2, uint drCallbackParameter, uint uiMsg);

        private struct PhonemeMark
        {
            public byte Phoneme;
            public byte Reserved;
            public ushort Duration;
        }

        /// <summary>
        /// Raw and Mark share the same 4 bytes. On little-endian, the low byte is Phoneme and the
        /// high 16 bits are Duration. For example, Raw 0x00640041 gives Phoneme 0x41 and Duration
        /// 100.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct PhonemeParam
        {
            [FieldOffset(0)]
            public CB.PhonemeMark Mark;

            [FieldOffset(0)]
            public int Raw;
        }
    }
}
