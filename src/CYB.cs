/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class CYB
	{
		protected internal static readonly CYB aas;
	}
}
