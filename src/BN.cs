/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class BN
	{
		protected internal static readonly BN xz;
	}
}
