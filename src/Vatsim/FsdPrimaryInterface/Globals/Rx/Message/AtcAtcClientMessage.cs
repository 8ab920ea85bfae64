using System.Text;

namespace Vatsim.FsdPrimaryInterface.Globals.Rx.Message;

/// <summary>
/// Base of a message from one client to another: the two callsigns and the packet prefix.
/// </summary>
public abstract class AtcAtcClientMessage(string fromCallSign, string toCallSign)
{
    public string FromCallSign { get; } = fromCallSign;

    public string ToCallSign { get; } = toCallSign;

    /// <summary>
    /// Starts the message text with the packet prefix for <paramref name="kind"/>, e.g. "$ER".
    /// </summary>
    protected StringBuilder Header(string kind)
    {
        return new StringBuilder("$").Append(kind);
    }

    public abstract string ToMessageString();
}
