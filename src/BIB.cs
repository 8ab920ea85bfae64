/*
 * Sealed class holding two static read-only fields, both of its own type.
 */
namespace vATIS
{
	internal sealed class BIB
	{
		internal static readonly BIB xp;
		protected internal static readonly BIB xq;
	}
}
