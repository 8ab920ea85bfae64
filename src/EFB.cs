/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class EFB
	{
		protected internal static readonly EFB acy;
	}
}
