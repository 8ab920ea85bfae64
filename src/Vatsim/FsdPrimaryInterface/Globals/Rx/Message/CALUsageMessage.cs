using System;
using System.Text;

namespace Vatsim.FsdPrimaryInterface.Globals.Rx.Message;

/// <summary>
/// Informs a client that their callsign is invalid or in use.
/// </summary>
/// <param name="fromCallSign">The FROM callsign.</param>
/// <param name="toCallSign">The TO callsign.</param>
public sealed class CALUsageMessage(string fromCallSign, string toCallSign) : AtcAtcClientMessage(fromCallSign, toCallSign)
{
    /// <inheritdoc />
    public override string ToMessageString()
    {
        StringBuilder sb = Header(@"ER");
        _ = sb.Append(FromCallSign).Append(':');
        _ = sb.Append(ToCallSign).Append(':');
        // No separator follows, because this text is the last of the three fields.
        _ = sb.Append("Callsign invalid or in use");
        return sb.ToString();
    }

    /// <summary>
    /// Serialise <see cref="CALUsageMessage"/> from a split string.
    /// </summary>
    /// <param name="args"></param>
    /// <returns>A <see cref="CALUsageMessage"/></returns>
    /// <exception cref="SerialisationException">If argument count is incorrect, or another error occured.</exception>
    public static CALUsageMessage SerialiseSplit(string[] args)
    {
        // Three fields match what ToMessageString writes after the header: two callsigns and one
        // fixed text that is not read back.
        if (args.Length < 3)
        {
            throw new SerialisationException("Invalid argument count", args);
        }
        try
        {
            return new CALUsageMessage(args[0], args[1]);
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as SerialisationException, so callers handle one exception
            // type.
            throw new SerialisationException("Serialisation failed", args, ex);
        }
    }
}
