/*
 * Sealed class holding two static read-only fields, both of its own type.
 */
namespace vATIS
{
	internal sealed class EIB
	{
		internal static readonly EIB adf;
		protected internal static readonly EIB adg;
	}
}
