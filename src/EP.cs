/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class EP
	{
		protected internal static readonly EP adt;
	}
}
