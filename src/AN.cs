/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class AN
	{
		protected internal static readonly AN wb;
	}
}
