/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class CTB
	{
		protected internal static readonly CTB aai;
	}
}
