/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class DTB
	{
		protected internal static readonly DTB acd;
	}
}
