/*
 * Converts between query code strings and ClientQueryType values in both directions. Parsing
 * uppercases the input, looks it up in a dictionary cached on LookupTables, and maps the stored
 * number to an enum value through a switch. The reverse method returns, for each type, the same
 * ZF.A string that keys that type in the parse table. The two methods must therefore change
 * together. Unmatched input falls back to Unknown on one side and to an empty string on the other.
 */
using Metacraft.Vatsim.Network;

namespace A
{
    public static class MD
    {
        /// <summary>
        /// The queryType receiver is never read, so the result depends only on value. A null value
        /// throws on the ToUpper call before any lookup.
        /// </summary>
        public static ClientQueryType A(this ClientQueryType queryType, string value)
        {
            // Uppercasing makes the match ignore the case of the input. Table keys are compared
            // exactly as ZF.A returns them.
            string a = value.ToUpper();
            if (a != null)
            {
                // Built once on first use and kept in LookupTables.ClientQueryCodes. Each key's number selects a case
                // below. Adding a query type means a new key, a new case, and a matching branch in
                // the text conversion further down.
                if (LookupTables.ClientQueryCodes == null)
                {
                    // The capacity of 23 equals the number of entries added, numbered 0 through
                    // 22.
                    System.Collections.Generic.Dictionary<string, int> i = new System.Collections.Generic.Dictionary<string, int>(23)
                    {
                        { ZF.A(9069), 0 },
                        { ZF.A(9076), 1 },
                        { ZF.A(9085), 2 },
                        { ZF.A(9090), 3 },
                        { ZF.A(9095), 4 },
                        { ZF.A(9100), 5 },
                        { ZF.A(9109), 6 },
                        { ZF.A(9114), 7 },
                        { ZF.A(9121), 8 },
                        { ZF.A(9126), 9 },
                        { ZF.A(9133), 10 },
                        { ZF.A(9138), 11 },
                        { ZF.A(9143), 12 },
                        { ZF.A(9150), 13 },
                        { ZF.A(9161), 14 },
                        { ZF.A(9166), 15 },
                        { ZF.A(9171), 16 },
                        { ZF.A(4011), 17 },
                        { ZF.A(9176), 18 },
                        { ZF.A(9181), 19 },
                        { ZF.A(3971), 20 },
                        { ZF.A(9186), 21 },
                        { ZF.A(9191), 22 },
                    };
                    LookupTables.ClientQueryCodes = i;
                }
                int num = 0;
                // TryGetValue leaves num at 0 when the key is missing, but the if skips the switch
                // in that case. A missed lookup therefore reaches Unknown, not IsValidATC.
                if (LookupTables.ClientQueryCodes.TryGetValue(a, out num))
                {
                    // Each case number matches the one assigned in the table above. For example,
                    // the key ZF.A(9100) is stored as 5, and case 5 returns ATIS.
                    switch (num)
                    {
                    case 0:
                        return ClientQueryType.IsValidATC;
                    case 1:
                        return ClientQueryType.Capabilities;
                    case 2:
                        return ClientQueryType.COM1Freq;
                    case 3:
                        return ClientQueryType.RealName;
                    case 4:
                        return ClientQueryType.Server;
                    case 5:
                        return ClientQueryType.ATIS;
                    case 6:
                        return ClientQueryType.PublicIP;
                    case 7:
                        return ClientQueryType.INF;
                    case 8:
                        return ClientQueryType.FlightPlan;
                    case 9:
                        return ClientQueryType.IPC;
                    case 10:
                        return ClientQueryType.RequestRelief;
                    case 11:
                        return ClientQueryType.CancelRequestRelief;
                    case 12:
                        return ClientQueryType.RequestHelp;
                    case 13:
                        return ClientQueryType.CancelRequestHelp;
                    case 14:
                        return ClientQueryType.WhoHas;
                    case 15:
                        return ClientQueryType.InitiateTrack;
                    case 16:
                        return ClientQueryType.AcceptHandoff;
                    case 17:
                        return ClientQueryType.DropTrack;
                    case 18:
                        return ClientQueryType.SetFinalAltitude;
                    case 19:
                        return ClientQueryType.SetTempAltitude;
                    case 20:
                        return ClientQueryType.SetBeaconCode;
                    case 21:
                        return ClientQueryType.SetScratchpad;
                    case 22:
                        return ClientQueryType.SetVoiceType;
                    }
                }
            }
            // Unknown covers every code missing from the table, and also the case where ToUpper
            // returns null.
            return ClientQueryType.Unknown;
        }

        /// <summary>
        /// Like the parse method, this reads no state beyond its receiver and relies on ZF.A for
        /// every string it returns.
        /// </summary>
        public static string A(this ClientQueryType queryType)
        {
            // Every case returns the ZF.A index that the parse table maps to this type. For
            // example, SetBeaconCode gives ZF.A(3971), which the table stores as 20, and case 20
            // returns SetBeaconCode.
            switch (queryType)
            {
            case ClientQueryType.IsValidATC:
                return ZF.A(9069);
            case ClientQueryType.Capabilities:
                return ZF.A(9076);
            case ClientQueryType.COM1Freq:
                return ZF.A(9085);
            case ClientQueryType.RealName:
                return ZF.A(9090);
            case ClientQueryType.Server:
                return ZF.A(9095);
            case ClientQueryType.ATIS:
                return ZF.A(9100);
            case ClientQueryType.PublicIP:
                return ZF.A(9109);
            case ClientQueryType.INF:
                return ZF.A(9114);
            case ClientQueryType.FlightPlan:
                return ZF.A(9121);
            case ClientQueryType.IPC:
                return ZF.A(9126);
            case ClientQueryType.RequestRelief:
                return ZF.A(9133);
            case ClientQueryType.CancelRequestRelief:
                return ZF.A(9138);
            case ClientQueryType.RequestHelp:
                return ZF.A(9143);
            case ClientQueryType.CancelRequestHelp:
                return ZF.A(9150);
            case ClientQueryType.WhoHas:
                return ZF.A(9161);
            case ClientQueryType.InitiateTrack:
                return ZF.A(9166);
            case ClientQueryType.AcceptHandoff:
                return ZF.A(9171);
            case ClientQueryType.DropTrack:
                return ZF.A(4011);
            case ClientQueryType.SetFinalAltitude:
                return ZF.A(9176);
            case ClientQueryType.SetTempAltitude:
                return ZF.A(9181);
            case ClientQueryType.SetBeaconCode:
                return ZF.A(3971);
            case ClientQueryType.SetScratchpad:
                return ZF.A(9186);
            case ClientQueryType.SetVoiceType:
                return ZF.A(9191);
            // Unknown, and any value outside the 23 listed, yields an empty string. That empty
            // string is not a table key, so parsing it gives Unknown again.
            default:
                return string.Empty;
            }
        }
    }
}
