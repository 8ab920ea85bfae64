/*
 * Sealed class holding two static read-only fields, both of its own type.
 */
namespace vATIS
{
	internal sealed class DUB
	{
		protected internal static readonly DUB acf;
		internal static readonly DUB acg;
	}
}
