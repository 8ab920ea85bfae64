using System;

namespace vATIS
{
	/// <summary>
	/// Base of every FSD message: the sender and receiver callsigns and the text line it writes.
	/// </summary>
	public abstract class PduBase
	{
		protected PduBase(string from, string to)
		{
			this.From = from;
			this.To = to;
		}

		public string From { get; }

		public string To { get; }

		public abstract string Serialize();

		/// <summary>
		/// Joins the split fields of a received line back into its text, for error reports.
		/// </summary>
		public static string Reassemble(string[] fields)
		{
			return string.Join(":", fields);
		}
	}

	/// <summary>
	/// A received line that does not fit its message layout. It is a FormatException, so one catch
	/// also covers the number parses inside the messages.
	/// </summary>
	public sealed class PduFormatException : FormatException
	{
		public PduFormatException(string message, string rawMessage) : base(message)
		{
			this.RawMessage = rawMessage;
		}

		public PduFormatException(string message, string rawMessage, Exception innerException) : base(message, innerException)
		{
			this.RawMessage = rawMessage;
		}

		public string RawMessage { get; }
	}
}
