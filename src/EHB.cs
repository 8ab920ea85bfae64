/*
 * Sealed class holding one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class EHB
	{
		internal static readonly EHB adc;
	}
}
