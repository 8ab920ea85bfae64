using System;

namespace Vatsim.FsdPrimaryInterface.Globals.Rx.Message;

/// <summary>
/// A split message that cannot be read back; carries the fields it was given.
/// </summary>
public sealed class SerialisationException : Exception
{
    public SerialisationException(string message, string[] args) : base(message)
    {
        Args = args;
    }

    public SerialisationException(string message, string[] args, Exception innerException) : base(message, innerException)
    {
        Args = args;
    }

    public string[] Args { get; }
}
