/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class CX
	{
		protected internal static readonly CX aap;
	}
}
