/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class EN
	{
		protected internal static readonly EN adp;
	}
}
