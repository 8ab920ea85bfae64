/*
 * Builds and reads a query packet: Serialize joins a looked-up prefix, sender, recipient and two
 * looked-up fields with colons, and Parse rebuilds one from split fields.
 */
using System;
using System.Linq;
using System.Runtime.Versioning;
using System.Text;

#pragma warning disable 1591

namespace vATIS
{
	public sealed class QueryPdu : PduBase
	{
		public QueryPdu(string from, string to) : base(from, to)
		{
		}

		public override string Serialize()
		{
			StringBuilder builder = new StringBuilder(Strings.Get(9672));
			builder.Append(this.From);
			builder.Append(':');
			builder.Append(this.To);
			builder.Append(':');
			builder.Append(Strings.Get(9843));
			builder.Append(':');
			builder.Append(Strings.Get(9899));
			return builder.ToString();
		}

		public static QueryPdu Parse(string[] fields)
		{
			// At least four fields are required, though only the first two are read.
			if (fields.Length < 4)
			{
				throw new PduFormatException(Strings.Get(10306), PduBase.Reassemble(fields));
			}
			QueryPdu result;
			try
			{
				result = new QueryPdu(fields[0], fields[1]);
			}
			catch (Exception ex)
			{
				// Constructor failures become format errors keeping the original exception.
				throw new PduFormatException(Strings.Get(10578), PduBase.Reassemble(fields), ex);
			}
			return result;
		}
	}
}
