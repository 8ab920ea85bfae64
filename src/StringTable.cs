using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace A
{
    /// <summary>
    /// The hidden string table. Its data is not part of the project, so each id gives its own number as text.
    /// </summary>
    internal static class ZF { public static string A(int id) { return id.ToString(CultureInfo.InvariantCulture); } }

    internal static class StringTable { internal static string Get(int id) { return ZF.A(id); } }

    internal static class LookupTables { internal static Dictionary<string, int> FlightRulesCodes; internal static Dictionary<string, int> ClientQueryCodes; }

    internal static class ActivationMessage { [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")] private static extern int RegisterWindowMessage([MarshalAs(UnmanagedType.LPStr)] string messageName); internal static int Id = RegisterWindowMessage(Application.ProductName); }
}

namespace vATIS
{
    internal static class Strings { internal static string Get(int id) { return global::A.ZF.A(id); } }
}
