/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class AT
	{
		protected internal static readonly AT wo;
	}
}
