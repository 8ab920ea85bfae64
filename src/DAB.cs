/*
 * Sealed class holding one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class DAB
	{
		protected internal static readonly DAB aav;
	}
}
