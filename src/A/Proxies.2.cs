using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Media;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;

namespace A
{
    internal static class AAB { internal static string A(string s, char[] c) { return s.Trim(c); } }
    internal static class AH { internal static Color A(int r, int g, int b) { return Color.FromArgb(r, g, b); } }
    internal static class AT { internal static void A(Graphics g, string s, Font f, Brush b, RectangleF r, StringFormat sf) { g.DrawString(s, f, b, r, sf); } }
    internal static class ATB { internal static char A(char c) { return char.ToUpper(c); } }
    internal static class AVB { internal static void A(string path) { File.Delete(path); } }
    internal static class AXB { internal static void A(CheckBox c, EventHandler h) { c.CheckedChanged += h; } }
    internal static class AY { internal static Uri A(string s) { return new Uri(s); } }
    internal static class BAB { internal static string A(Uri u) { return u.AbsolutePath; } }
    internal static class BQ { internal static List<string> A() { return new List<string>(); } }
    internal static class BTB { internal static char A(KeyPressEventArgs e) { return e.KeyChar; } }
    internal static class BX { internal static int A(ComboBox.ObjectCollection i) { return i.Count; } }
    internal static class BXB { internal static void A(CheckBox c, EventHandler h) { c.CheckedChanged -= h; } }
    internal static class CBB { internal static bool A(ref Dictionary<int, PC>.ValueCollection.Enumerator e) { return e.MoveNext(); } }
    internal static class CFB { internal static string A(List<string> l, int i) { return l[i]; } }
    internal static class CM { internal static DialogResult A(IWin32Window o, string t, string c, MessageBoxButtons b, MessageBoxIcon i) { return MessageBox.Show(o, t, c, b, i); } }
    internal static class CQ { internal static Delegate A(Delegate a, Delegate b) { return Delegate.Combine(a, b); } }
    internal static class CTB { internal static void A(List<string> l, int i, string v) { l[i] = v; } }
    internal static class CX { internal static ComboBox.ObjectCollection A(ComboBox c) { return c.Items; } }
    internal static class DBB { internal static PC A(ref Dictionary<int, PC>.ValueCollection.Enumerator e) { return e.Current; } }
    internal static class DL { internal static int A(ListBox.ObjectCollection i, object o) { return i.Add(o); } }
    internal static class DM { internal static string A(string s) { return s.Trim(); } }
    internal static class DQ { internal static Delegate A(Delegate a, Delegate b) { return Delegate.Remove(a, b); } }
    internal static class DTB { internal static void A(DrawItemEventArgs e) { e.DrawFocusRectangle(); } }
    internal static class DUB { internal static IAsyncResult B(Control c, Delegate d) { return c.BeginInvoke(d); } }
    internal static class EBB { internal static Dictionary<int, PC>.ValueCollection.Enumerator A(Dictionary<int, PC>.ValueCollection v) { return v.GetEnumerator(); } }
    internal static class EFB { internal static int A(List<string> l) { return l.Count; } }
    internal static class EG { internal static void A(Control c, string s) { c.Text = s; } }
    internal static class EJ { internal static string A(ref DateTime d, string f) { return d.ToString(f); } }
    internal static class EL { internal static string A(string f, object a, object b) { return string.Format(f, a, b); } }
    internal static class EM { internal static string A(Control c) { return c.Text; } }
    internal static class ETB { internal static StringFormat A() { return StringFormat.GenericDefault; } }
    internal static class EUB { internal static bool A(Control c) { return c.InvokeRequired; } }
    internal static class EX { internal static void A(List<string> l, string s) { l.Add(s); } }
    internal static class FAB { internal static vATIS.VvlNative.ChannelMessageCallback A(Dictionary<int, vATIS.VvlNative.ChannelMessageCallback> d, int k) { return d[k]; } }
    internal static class FBB { internal static byte[] A(IPAddress a) { return a.GetAddressBytes(); } }
    internal static class FG { internal static string A(string f, object a) { return string.Format(f, a); } }
    internal static class FL { internal static ListBox.ObjectCollection A(ListBox l) { return l.Items; } }
    internal static class FM { internal static bool A(string a, string b) { return a != b; } }
    internal static class FTB { internal static Rectangle A(DrawItemEventArgs e) { return e.Bounds; } }
    internal static class FW { internal static IntPtr A(int v) { return (IntPtr)v; } }
    internal static class GBB { internal static IPAddress A(string s) { return IPAddress.Parse(s); } }
    internal static class GG { internal static Version A(AssemblyName n) { return n.Version; } }
    internal static class GM { internal static DialogResult A(Form f, IWin32Window o) { return f.ShowDialog(o); } }
    internal static class GO { internal static bool A(string a, string b) { return a == b; } }
    internal static class GTB { internal static Font A(DrawItemEventArgs e) { return e.Font; } }
    internal static class GXB { internal static void A(System.Timers.Timer t, ElapsedEventHandler h) { t.Elapsed += h; } }
    internal static class HAB { internal static void A(Dictionary<int, vATIS.VvlNative.ChannelMessageCallback> d, int k, vATIS.VvlNative.ChannelMessageCallback v) { d.Add(k, v); } }
    internal static class HBB { internal static void A(Dictionary<int, IntPtr> d, int k, IntPtr v) { d.Add(k, v); } }
    internal static class HG { internal static AssemblyName A(Assembly a) { return a.GetName(); } }
    internal static class HO { internal static IntPtr B(Control c) { return c.Handle; } }
    internal static class HTB { internal static object A(ListBox.ObjectCollection i, int k) { return i[k]; } }
    internal static class HW { internal static void A(ComboBox c, int i) { c.SelectedIndex = i; } }
    internal static class HWB { internal static object A(Control c, Delegate d) { return c.Invoke(d); } internal static object B(Control c, Delegate d) { return c.Invoke(d); } }
    internal static class HXB { internal static void A(System.Timers.Timer t) { t.Stop(); } }
    internal static class IAB { internal static void A(Dictionary<int, PC> d, int k, PC v) { d.Add(k, v); } }
    internal static class IBB { internal static bool A(Dictionary<int, IntPtr> d, int k) { return d.Remove(k); } }
    internal static class IFB { internal static string A(string s, string[] v) { return string.Join(s, v); } }
    internal static class IG { internal static Assembly A() { return Assembly.GetExecutingAssembly(); } }
    internal static class IL { internal static bool A(string path) { return File.Exists(path); } }
    internal static class ITB { internal static int A(DrawItemEventArgs e) { return e.Index; } }
    internal static class IW { internal static int A(string s) { return int.Parse(s); } }
    internal static class IXB { internal static void A(System.Timers.Timer t) { t.Start(); } }
    internal static class JBB { internal static IntPtr A(Dictionary<int, IntPtr> d, int k) { return d[k]; } }
    internal static class JG { internal static void A(Form f) { f.Close(); } }
    internal static class JI { internal static string A(Environment.SpecialFolder f) { return Environment.GetFolderPath(f); } }
    internal static class JL { internal static void A(Control c, bool v) { c.Visible = v; } }
    internal static class JM { internal static void A(XmlDocument d, string path) { d.Save(path); } }
    internal static class JTB { internal static Graphics A(DrawItemEventArgs e) { return e.Graphics; } }
    internal static class JU { internal static int A(ref Message m) { return m.Msg; } }
    internal static class JW { internal static XmlElement A(XmlNode n, string name) { return n[name]; } }
    internal static class JX { internal static string A(ref int v) { return v.ToString(); } }
    internal static class KAB { internal static Dictionary<int, PC>.ValueCollection A(Dictionary<int, PC> d) { return d.Values; } }
    internal static class KBB { internal static bool A(Dictionary<int, IntPtr> d, int k) { return d.ContainsKey(k); } }
    internal static class KM { internal static XmlNode A(XmlNode p, XmlNode c) { return p.RemoveChild(c); } }
    internal static class KO { internal static int A(Version v) { return v.Major; } }
    internal static class KP { internal static string[] A(string s, char[] c) { return s.Split(c); } }
    internal static class KSB { internal static Version A(string s) { return new Version(s); } }
    internal static class KTB { internal static Color A(DrawItemEventArgs e) { return e.BackColor; } }
    internal static class KUB { internal static double A(string s, IFormatProvider p) { return double.Parse(s, p); } }
    internal static class KW { internal static IEnumerator A(XmlNodeList l) { return l.GetEnumerator(); } }
    internal static class KX { internal static int A(ComboBox c) { return c.SelectedIndex; } }
    internal static class KXB { internal static void A(WebRequest r, int ms) { r.Timeout = ms; } }
    internal static class LAB { internal static bool A(Dictionary<int, PC> d, PC v) { return d.ContainsValue(v); } }
    internal static class LI { internal static string A(string a, string b) { return string.Concat(a, b); } }
    internal static class LM { internal static XmlNode A(XmlNode n) { return n.ParentNode; } }
    internal static class LP { internal static int A(string s) { return s.Length; } }
    internal static class LTB { internal static DrawItemState A(DrawItemEventArgs e) { return e.State; } }
    internal static class LUB { internal static CultureInfo A() { return CultureInfo.InvariantCulture; } }
    internal static class LW { internal static XmlNodeList A(XmlNode n, string xpath) { return n.SelectNodes(xpath); } }
    internal static class LXB { internal static int A(ListBox.ObjectCollection i) { return i.Count; } }
    internal static class LYB { internal static void A(ListBox l, bool v) { l.Sorted = v; } }
    internal static class MM { internal static XmlNode A(XmlNode n, string xpath) { return n.SelectSingleNode(xpath); } }
    internal static class MSB { internal static void A(CreateParams p, int v) { p.ClassStyle = v; } }
    internal static class MTB { internal static void A(DrawItemEventArgs e) { e.DrawBackground(); } }
    internal static class MXB { internal static void A(ListBox l, int i, bool v) { l.SetSelected(i, v); } }
    internal static class MYB { internal static bool A(ListBox.ObjectCollection i, object o) { return i.Contains(o); } }
    internal static class MZ { internal static bool A(string a, string b, StringComparison c) { return string.Equals(a, b, c); } }
    internal static class NG { internal static void A(IDisposable d) { d.Dispose(); } }
    internal static class NI { internal static string A(object o) { return o.ToString(); } }
    internal static class NJ { internal static StringBuilder A() { return new StringBuilder(); } }
    internal static class NM { internal static string A(string a, string b, string c) { return string.Concat(a, b, c); } }
    internal static class NSB { internal static int A(CreateParams p) { return p.ClassStyle; } }
    internal static class NTB { internal static void A(int ms) { Thread.Sleep(ms); } }
    internal static class NYB { internal static void A(ComboBox.ObjectCollection i) { i.Clear(); } }
    internal static class OL { internal static string A(string s, string a, string b) { return s.Replace(a, b); } }
    internal static class OM { internal static DialogResult A(IWin32Window o, string t, string c, MessageBoxButtons b, MessageBoxIcon i, MessageBoxDefaultButton d) { return MessageBox.Show(o, t, c, b, i, d); } }
    internal static class OO { internal static bool A(string s, string pattern) { return Regex.IsMatch(s, pattern); } }
    internal static class OUB { internal static void A(BackgroundWorker w) { w.CancelAsync(); } }
    internal static class OW { internal static void A(BackgroundWorker w) { w.RunWorkerAsync(); } }
    internal static class OYB { internal static void A(ComboBox.ObjectCollection i, object o) { i.Remove(o); } }
    internal static class OZ { internal static bool A(ref int a, int b) { return a.Equals(b); } }
    internal static class PJ { internal static void A(object o) { Monitor.Exit(o); } }
    internal static class PM { internal static void A(XmlDocument d, string path) { d.Load(path); } }
    internal static class PSB { internal static void A(Form f, bool v) { f.TopMost = v; } }
    internal static class PWB { internal static Regex A(string pattern) { return new Regex(pattern); } }
    internal static class QM { internal static XmlDocument A() { return new XmlDocument(); } }
    internal static class QSB { internal static bool A(Form f) { return f.TopMost; } }
    internal static class QV { internal static bool A(IEnumerator e) { return e.MoveNext(); } }
    internal static class QWB { internal static int A(ComboBox c) { return c.SelectedIndex; } }
    internal static class QY { internal static bool A(object a, object b) { return a.Equals(b); } }
    internal static class RBB { internal static bool A(Dictionary<string, int> d, string k, ref int v) { return d.TryGetValue(k, out v); } }
    internal static class RJ { internal static void A(object o) { Monitor.Enter(o); } }
    internal static class RSB { internal static void A(Form f, FormWindowState s) { f.WindowState = s; } }
    internal static class RTB { internal static object A(ComboBox c) { return c.SelectedItem; } }
    internal static class RUB { internal static bool A(BackgroundWorker w) { return w.IsBusy; } }
    internal static class RWB { internal static int A(Version v) { return v.Minor; } }
    internal static class RYB { internal static void A(List<string> l) { l.Clear(); } }
    internal static class RZ { internal static int A(string s) { return s.GetHashCode(); } }
    internal static class SAB { internal static PC A(Dictionary<int, PC> d, int k) { return d[k]; } }
    internal static class SL { internal static IPAddress[] A(IPHostEntry h) { return h.AddressList; } }
    internal static class SM { internal static void A(Control c, bool v) { c.Enabled = v; } }
    internal static class SSB { internal static FormWindowState A(Form f) { return f.WindowState; } }
    internal static class SUB { internal static bool A(CheckBox c) { return c.Checked; } }
    internal static class SV { internal static object A(IEnumerator e) { return e.Current; } }
    internal static class SWB { internal static bool A(Regex r, string s) { return r.IsMatch(s); } }
    internal static class SY { internal static WebResponse A(WebRequest r) { return r.GetResponse(); } }
    internal static class SZ { internal static string A(string s) { return s.ToLower(); } }
    internal static class TAB { internal static ArgumentException A(string message) { return new ArgumentException(message); } }
    internal static class TI { internal static TimeSpan A(DateTime a, DateTime b) { return a - b; } }
    internal static class TL { internal static IPHostEntry A(string host) { return Dns.GetHostEntry(host); } }
    internal static class TSB { internal static bool A(List<string> l, string s) { return l.Contains(s); } }
    internal static class TWB { internal static string A(ref double v) { return v.ToString(); } }
    internal static class TZ { internal static string A(string f, object a, object b, object c) { return string.Format(f, a, b, c); } }
    internal static class UAB { internal static bool A(Dictionary<int, PC> d, int k) { return d.ContainsKey(k); } }
    internal static class UBB { internal static string A(string s) { return s.ToUpper(); } }
    internal static class UI { internal static DateTime A(Process p) { return p.StartTime; } }
    internal static class UWB { internal static string A(ref double v, IFormatProvider p) { return v.ToString(p); } }
    internal static class UY { internal static void A(WebRequest r, string s) { r.Method = s; } }
    internal static class UZ { internal static InvalidOperationException A(string message) { return new InvalidOperationException(message); } }
    internal static class VEB { internal static string A(string f, object[] a) { return string.Format(f, a); } }
    internal static class VI { internal static Process A() { return Process.GetCurrentProcess(); } }
    internal static class VM { internal static XmlElement A(XmlDocument d) { return d.DocumentElement; } }
    internal static class VS { internal static void A(Graphics g, Brush b, Rectangle r) { g.FillRectangle(b, r); } }
    internal static class VSB { internal static bool A(List<string> l, string s) { return l.Remove(s); } }
    internal static class VWB { internal static void A(ListBox.ObjectCollection i) { i.Clear(); } }
    internal static class VZ { internal static int A(IntPtr h) { return (int)h; } }
    internal static class WFB { internal static int A(string s) { return Convert.ToInt32(s); } }
    internal static class WI { internal static DateTime A() { return DateTime.Now; } }
    internal static class WJ { internal static bool A(string s) { return string.IsNullOrEmpty(s); } }
    internal static class WS { internal static Brush A(Color c) { return new SolidBrush(c); } }
    internal static class WSB { internal static int A(ComboBox.ObjectCollection i, object o) { return i.Add(o); } }
    internal static class WWB { internal static void A(CheckBox c, bool v) { c.Checked = v; } }
    internal static class WZ { internal static string[] A(List<string> l) { return l.ToArray(); } }
    internal static class XG { internal static Control.ControlCollection B(Control c) { return c.Controls; } }
    internal static class XM { internal static string A(XmlNode n) { return n.InnerText; } }
    internal static class XSB { internal static void A(TabControl t, TabPage p) { t.SelectTab(p); } }
    internal static class XTB { internal static string A(string[] v) { return string.Concat(v); } }
    internal static class XUB { internal static void A(SoundPlayer p) { p.Play(); } }
    internal static class XWB { internal static void A(SoundPlayer p) { p.Stop(); } }
    internal static class XY { internal static WebRequest A(string url) { return WebRequest.Create(url); } }
    internal static class XZ { internal static int A(Uri u) { return u.Port; } }
    internal static class YAB { internal static bool A(IntPtr a, IntPtr b) { return a == b; } }
    internal static class YSB { internal static DialogResult A(Form f) { return f.ShowDialog(); } }
    internal static class YT { internal static RectangleF A(Rectangle r) { return r; } }
    internal static class YUB { internal static SoundPlayer A(Stream s) { return new SoundPlayer(s); } }
    internal static class YWB { internal static DateTime A() { return DateTime.UtcNow; } }
    internal static class YZ { internal static bool A(Uri u) { return u.IsDefaultPort; } }
    internal static class ZSB { internal static void A(KeyPressEventArgs e, char c) { e.KeyChar = c; } }
    internal static class ZWB { internal static void A(SoundPlayer p) { p.PlayLooping(); } }
    internal static class ZZ { internal static string A(Uri u) { return u.Host; } }
}
