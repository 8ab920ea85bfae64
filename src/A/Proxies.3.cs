using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Metacraft.Vatsim.Network;
using NAudio.Wave;
using vATISCore;

namespace A
{
    internal static class ABB { internal static void A(VC.TC c, string s) { c(s); } }
    internal static class BBB { internal static VC.TC A(PC c) { return c.EnumeratePlayerListCallback; } }
    internal static class CAB { internal static int A(PC c) { return c.ChannelID; } }
    internal static class DAB { internal static IntPtr A(PC c) { return c.VoiceChannel; } }
    internal static class EAB { internal static void A(PC c, IntPtr h) { c.VoiceChannel = h; } }
    internal static class GAB { internal static string A(PC c) { return c.Callsign; } }
    internal static class JAB { internal static void A(PC c, int id) { c.ChannelID = id; } }
    internal static class MAB { internal static void A(PC c, string s) { c.Callsign = s; } }
    internal static class NAB { internal static void A(PC c, string s) { c.RoomName = s; } }
    internal static class NZ { internal static string A(PC c) { return c.RoomName; } internal static string B(PC c) { return c.RoomName; } }
    internal static class OAB { internal static void A(PC c, int port) { c.ServerPort = port; } }
    internal static class PAB { internal static void A(PC c, IPAddress ip) { c.ServerIP = ip; } }
    internal static class PZ { internal static int A(PC c) { return c.ServerPort; } internal static int B(PC c) { return c.ServerPort; } }
    internal static class QAB { internal static void A(PC c, string host) { c.ServerHostname = host; } }
    internal static class QZ { internal static IPAddress A(PC c) { return c.ServerIP; } internal static IPAddress B(PC c) { return c.ServerIP; } }
    internal static class RAB { internal static void A(PC c, RC s) { c.Status = s; } }
    internal static class XAB { internal static RC A(PC c) { return c.Status; } }
    internal static class ZAB { internal static void A(PC c, VC.TC cb) { c.EnumeratePlayerListCallback = cb; } }

    internal static class VAB { internal static void A(EventHandler<OC> h, object sender, OC e) { h(sender, e); } }
    internal static class WAB { internal static void A(OC e, int id) { e.ChannelID = id; } }

    internal static class EIB { internal static List<string> B(DE d) { return d.Payload; } }
    internal static class FIB { internal static ClientQueryType B(DE d) { return d.QueryType; } }
    internal static class SPB { internal static string B(IF m) { return m.Message; } }
    internal static class VCB { internal static string A(vATIS.PduBase p) { return p.From; } }

    internal static class AYB { internal static string A(vProfile p) { return p.IncludeBowMessage; } }
    internal static class BYB { internal static string A(vProfile p) { return p.IncludeOtherNotam; } }
    internal static class CYB { internal static string A(vProfile p) { return p.IncludeAccidentsNotam; } }
    internal static class DYB { internal static string A(vProfile p) { return p.IncludeBirdsaamNotam; } }
    internal static class EYB { internal static string A(vProfile p) { return p.IncludeRvrNotam; } }
    internal static class FYB { internal static string A(vProfile p) { return p.IncludeMilitaryNotam; } }
    internal static class GYB { internal static string A(vProfile p) { return p.IncludeMilitaryExercise; } }
    internal static class HYB { internal static string A(vProfile p) { return p.IncludeConditionsWord; } }
    internal static class IYB { internal static string A(vProfile p) { return p.IncludeCloudAbove; } }
    internal static class JYB { internal static string A(vProfile p) { return p.IncludeGuidance; } }
    internal static class KYB { internal static string A(vProfile p) { return p.IncludeNoiseAbatement; } }
    internal static class NXB { internal static string A(vProfile p) { return p.IncludeMetar; } }
    internal static class OXB { internal static string A(vProfile p) { return p.IncludeDepartArr; } }
    internal static class PXB { internal static string A(vProfile p) { return p.IncludeContactTwr; } }
    internal static class QXB { internal static string A(vProfile p) { return p.IncATandExpApch; } }
    internal static class RXB { internal static string A(vProfile p) { return p.IncludeAppFreq; } }
    internal static class SXB { internal static string A(vProfile p) { return p.IncludeContactApp; } }
    internal static class TXB { internal static string A(vProfile p) { return p.IncludeDepFreq; } }
    internal static class UXB { internal static string A(vProfile p) { return p.IncludeCtc; } }
    internal static class VXB { internal static string A(vProfile p) { return p.IncludeApproach; } }
    internal static class WXB { internal static string A(vProfile p) { return p.IncludeStar; } }
    internal static class XXB { internal static string A(vProfile p) { return p.IncludeSid; } }
    internal static class YXB { internal static string A(vProfile p) { return p.IncludeArrFogNotam; } }
    internal static class ZXB { internal static string A(vProfile p) { return p.IncludeWndwsNotam; } }
    internal static class PYB { internal static void A(List<vProfile> l, vProfile p) { l.Add(p); } }
    internal static class QYB { internal static vProfile A() { return new vProfile(); } }

    internal static class NWB { internal static Stream A() { return Properties.Resources.Message; } }

    internal static class CXB { internal static void A(string path, IWaveProvider s) { WaveFileWriter.CreateWaveFile(path, s); } }
    internal static class DXB { internal static WaveFormatConversionStream A(WaveFormat f, WaveStream s) { return new WaveFormatConversionStream(f, s); } }
    internal static class EXB { internal static WaveFormat A(int rate, int bits, int channels) { return new WaveFormat(rate, bits, channels); } }
    internal static class FXB { internal static WaveFileReader A(string path) { return new WaveFileReader(path); } }
}
