/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class AYB
	{
		protected internal static readonly AYB wz;
	}
}
