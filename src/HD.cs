using Metacraft.Vatsim.Network;
using System;
using System.Collections.Generic;

namespace A
{
    public static class HD
    {
        public static FlightRules A(this FlightRules rules, string value)
        {
            string a = value.ToUpper();
            if (a != null)
            {
                // The table is built on first use and kept in LookupTables.FlightRulesCodes, so later calls reuse it.
                if (LookupTables.FlightRulesCodes == null)
                {
                    Dictionary<string, int> i = new Dictionary<string, int>(8)
                    {
                        { ZF.A(8974), 0 },
                        { ZF.A(8977), 1 },
                        { ZF.A(8984), 2 },
                        { ZF.A(8987), 3 },
                        { ZF.A(8994), 4 },
                        { ZF.A(8997), 5 },
                        { ZF.A(9006), 6 },
                        { ZF.A(9009), 7 },
                    };
                    LookupTables.FlightRulesCodes = i;
                }
                int num = 0;
                if (LookupTables.FlightRulesCodes.TryGetValue(a, out num))
                {
                    // Two table keys lead to each flight-rule value, in the pairs 0-1, 2-3, 4-5
                    // and 6-7.
                    switch (num)
                    {
                    case 0:
                    case 1:
                        return FlightRules.IFR;
                    case 2:
                    case 3:
                        return FlightRules.VFR;
                    case 4:
                    case 5:
                        return FlightRules.DVFR;
                    case 6:
                    case 7:
                        return FlightRules.SVFR;
                    }
                }
            }
            // Reached when ToUpper yields null or its result is not a table key. The message carries
            // the value as passed in.
            throw new ArgumentException(string.Format(ZF.A(9018), value));
        }
    }
}
