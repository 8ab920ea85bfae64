/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class EBB
	{
		protected internal static readonly EBB act;
	}
}
