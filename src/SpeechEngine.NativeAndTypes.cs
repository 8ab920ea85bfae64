/*
 * Declares the dectalk native entry points and thin managed wrappers that pass the stored handle
 * and send results through Check, which turns any nonzero result into SpeechException.
 * SpeechBuffer owns two unmanaged blocks: a 16384-byte data area and a header struct that points
 * at it. AddBuffer hands the header to the engine. The engine fills the data and sets Length,
 * ToArray copies that many bytes out, and Reset rewrites the header so the same blocks can be
 * handed back. PhonemeEventArgs and SpeechException carry phoneme events and failures out to
 * callers.
 */
using System;
using System.Runtime.InteropServices;
using vATIS;

namespace A
{
    public sealed partial class SpeechEngine
    {
        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechStartLang")]
        private static extern uint TextToSpeechStartLang([MarshalAs(UnmanagedType.LPStr)] string language);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSelectLang")]
        private static extern bool TextToSpeechSelectLang(IntPtr handle, uint language);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechStartupEx")]
        private static extern MmResult TextToSpeechStartupEx(out IntPtr handle, uint deviceNumber, uint deviceOptions, SpeechEngine.Callback callback, ref IntPtr callbackParameter);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSpeak")]
        private static extern MmResult TextToSpeechSpeak(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string text, uint flags);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechAddBuffer")]
        private static extern MmResult TextToSpeechAddBuffer(IntPtr handle, IntPtr buffer);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechReset")]
        private static extern MmResult TextToSpeechReset(IntPtr handle, bool reset);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechShutdown")]
        private static extern MmResult TextToSpeechShutdown(IntPtr handle);

        [DllImport("dectalk.dll", EntryPoint = "TextToSpeechSetSpeaker")]
        private static extern MmResult SetSpeaker(IntPtr handle, PlaybackState speaker);

        /// <summary>
        /// Speaker and Rate are write-only. Each set calls the engine at once and throws
        /// SpeechException if the call fails.
        /// </summary>
        public PlaybackState Speaker
        {
            set
            {
                Check(SetSpeaker(handle, value));
            }
        }

        public uint Rate
        {
            set
            {
                Check(TextToSpeechSetRate(handle, value));
            }
        }

        private void Sync()
        {
            Check(TextToSpeechSync(handle));
        }

        private void CloseInMemory()
        {
            Check(TextToSpeechCloseInMemory(handle));
        }

        /// <summary>
        /// The returned BufferScope frees this buffer through ReleaseBuffer when disposed, so
        /// callers wrap it in a using block.
        /// </summary>
        private SpeechEngine.BufferScope AddBuffer()
        {
            buffer = new SpeechBuffer();
            Check(TextToSpeechAddBuffer(handle, buffer.Handle));
            return new SpeechEngine.BufferScope(this);
        }
    }

    /// <summary>
    /// An unmanaged TTS_BUFFER_T and its data area, which the engine fills and hands back.
    /// </summary>
    internal sealed class SpeechBuffer : IDisposable
    {
        /// <summary>
        /// The same value is written into MaximumLength, so the engine is told the data area's real
        /// size.
        /// </summary>
        private const int Size = 16384;
        private readonly IntPtr data = Marshal.AllocHGlobal(Size);
        /// <summary>
        /// The header is sized from TtsBuffer, whose field layout must match the native struct
        /// field for field.
        /// </summary>
        private readonly IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SpeechBuffer.TtsBuffer)));

        public SpeechBuffer()
        {
            Reset();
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
                // The whole header is read back on each access, so Length reflects what the engine
                // last wrote.
                return ((SpeechBuffer.TtsBuffer)Marshal.PtrToStructure(buffer, typeof(SpeechBuffer.TtsBuffer))).Length;
            }
        }

        public byte[] ToArray()
        {
            // Exactly Length bytes are copied; an empty buffer gives an empty array.
            byte[] bytes = new byte[Length];
            Marshal.Copy(data, bytes, 0, bytes.Length);
            return bytes;
        }

        public void Reset()
        {
            // Only Data and MaximumLength are set, so the phoneme and index pointers, every count
            // and Length start at zero. Passing false means no earlier header contents are freed.
            Marshal.StructureToPtr(new SpeechBuffer.TtsBuffer { Data = data, MaximumLength = Size }, buffer, false);
        }

        public void Dispose()
        {
            // Both blocks are freed, and any Handle already given to the engine no longer points
            // to valid memory.
            Marshal.FreeHGlobal(buffer);
            Marshal.FreeHGlobal(data);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct TtsBuffer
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

    public sealed class PhonemeEventArgs : EventArgs
    {
        public PhonemeEventArgs(char phoneme, ushort duration)
        {
            Phoneme = phoneme;
            Duration = duration;
        }

        public char Phoneme { get; }

        public ushort Duration { get; }
    }

    internal sealed class SpeechException : Exception
    {
        public SpeechException(string message) : base(message)
        {
        }

        /// <summary>
        /// The message names the enum value of the failing result.
        /// </summary>
        public SpeechException(MmResult result) : base("The speech engine returned " + result + ".")
        {
        }
    }
}
