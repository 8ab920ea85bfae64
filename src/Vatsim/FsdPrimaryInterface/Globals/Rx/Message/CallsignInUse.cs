using System;
using System.Text;

namespace Vatsim.FsdPrimaryInterface.Globals.Rx.Message;

/// <summary>
/// Tells a client that their callsign is already in use or invalid.
/// </summary>
public sealed class CallsignInUse : AtcAtcClientMessage
{
    public CallsignInUse(string fromCallSign, string toCallSign) : base(fromCallSign, toCallSign)
    {

    }

    #region base overrides

    /// <inheritdoc />
    public override string ToMessageString()
    {
        StringBuilder sb = Header(@"ER");
        _ = sb.Append(FromCallSign).Append(':');
        _ = sb.Append(ToCallSign).Append(':');
        // The text ends with a separator because a fourth field follows.
        _ = sb.Append("Callsign in use or invalid").Append(':');
        _ = sb.Append("Error message");
        return sb.ToString();
    }

    #endregion

    /// <summary>
    /// Serialise <see cref="CallsignInUse"/> from a split string.
    /// </summary>
    /// <param name="args"></param>
    /// <returns>A <see cref="CallsignInUse"/></returns>
    /// <exception cref="SerialisationException">If argument count is incorrect, or another error occured.</exception>
    public static CallsignInUse SerialiseSplit(string[] args)
    {
        // Four fields match what ToMessageString writes after the header: two callsigns and two
        // fixed texts. Only the first two are read back, since the texts are rebuilt unchanged.
        if (args.Length < 4)
        {
            throw new SerialisationException("Invalid argument count", args);
        }
        try
        {
            return new CallsignInUse(args[0], args[1]);
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as SerialisationException, so callers handle one exception
            // type.
            throw new SerialisationException("Serialisation failed", args, ex);
        }
    }
}
