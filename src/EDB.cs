/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class EDB
	{
		protected internal static readonly EDB acw;
	}
}
