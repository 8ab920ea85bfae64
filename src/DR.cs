/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class DR
	{
		protected internal static readonly DR aby;
	}
}
