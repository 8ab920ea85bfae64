/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class DN
	{
		protected internal static readonly DN abq;
	}
}
