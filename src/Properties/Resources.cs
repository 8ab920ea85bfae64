using System.IO;

namespace A.Properties
{
    /// <summary>
    /// The program's sounds. Both are short silent placeholders for the missing art.
    /// </summary>
    internal static class Resources
    {
        internal static Stream Online
        {
            get { return typeof(Resources).Assembly.GetManifestResourceStream("A.Properties.Online.wav"); }
        }

        internal static Stream Message
        {
            get { return typeof(Resources).Assembly.GetManifestResourceStream("A.Properties.Message.wav"); }
        }
    }
}
