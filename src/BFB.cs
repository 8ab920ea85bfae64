/*
 * Sealed class holding two static read-only fields, both of its own type.
 */
namespace vATIS
{
	internal sealed class BFB
	{
		protected internal static readonly BFB xj;
		internal static readonly BFB xk;
	}
}
