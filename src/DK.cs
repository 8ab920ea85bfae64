/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class DK
	{
		protected internal static readonly DK abk;
	}
}
