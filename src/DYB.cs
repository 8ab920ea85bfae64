/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class DYB
	{
		protected internal static readonly DYB aco;
	}
}
