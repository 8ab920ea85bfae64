using System;
using System.Runtime.InteropServices;
using vATIS;

namespace A
{
    public sealed partial class CB
    {
        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechStartLang")]
        private static extern uint A([MarshalAs(UnmanagedType.LPStr)] string language);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSelectLang")]
        private static extern bool A(IntPtr handle, uint language);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechStartupEx")]
        private static extern MmResult A(out IntPtr handle, uint deviceNumber, uint deviceOptions, CB.X callback, ref IntPtr callbackParameter);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSpeak")]
        private static extern MmResult A(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string text, uint flags);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechAddBuffer")]
        private static extern MmResult A(IntPtr handle, IntPtr buffer);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechReset")]
        private static extern MmResult A(IntPtr handle, bool reset);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechShutdown")]
        private static extern MmResult A(IntPtr handle);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSetSpeaker")]
        private static extern MmResult SetSpeaker(IntPtr handle, PlaybackState speaker);

        public PlaybackState Speaker
        {
            set
            {
                CB.A(SetSpeaker(cb, value));
            }
        }

        public uint Rate
        {
            set
            {
                CB.A(brz(cb, value));
            }
        }

        private void F()
        {
            CB.A(D(cb));
        }

        private void H()
        {
            CB.A(E(cb));
        }

        private CB.BB A()
        {
            ch = new OB();
            CB.A(CB.A(cb, ch.Handle));
            return new CB.BB(this);
        }
    }

    /// <summary>
    /// An unmanaged TTS_BUFFER_T and its data area, which the engine fills and hands back.
    /// </summary>
    internal sealed class OB : IDisposable
    {
        private const int Size = 16384;
        private readonly IntPtr data = Marshal.AllocHGlobal(Size);
        private readonly IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(OB.T)));

        public OB()
        {
            bsd();
        }

        public IntPtr Handle
        {
            get
            {
                return buffer;
            }
        }

        public uint Length
        {
            get
            {
                return ((OB.T)Marshal.PtrToStructure(buffer, typeof(OB.T))).Length;
            }
        }

        public byte[] A()
        {
            byte[] bytes = new byte[Length];
            Marshal.Copy(data, bytes, 0, bytes.Length);
            return bytes;
        }

        public void bsd()
        {
            Marshal.StructureToPtr(new OB.T { Data = data, MaximumLength = Size }, buffer, false);
        }

        public void Dispose()
        {
            Marshal.FreeHGlobal(buffer);
            Marshal.FreeHGlobal(data);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct T
        {
            public IntPtr Data;
            public IntPtr PhonemeArray;
            public IntPtr IndexArray;
            public uint MaximumLength;
            public uint MaximumPhonemeChanges;
            public uint MaximumIndexMarks;
            public uint Length;
            public uint PhonemeChanges;
            public uint IndexMarks;
            public uint Reserved;
        }
    }

    public sealed class HB : EventArgs
    {
        public HB(char phoneme, ushort duration)
        {
            Phoneme = phoneme;
            Duration = duration;
        }

        public char Phoneme { get; }

        public ushort Duration { get; }
    }

    internal sealed class DB : Exception
    {
        public DB(string message) : base(message)
        {
        }

        public DB(MmResult result) : base("The speech engine returned " + result + ".")
        {
        }
    }
}
