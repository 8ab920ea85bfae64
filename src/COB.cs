/*
 * Sealed class holding two static read-only fields, both of its own type.
 */
namespace vATIS
{
	internal sealed class COB
	{
		internal static readonly COB zx;
		protected internal static readonly COB zy;
	}
}
