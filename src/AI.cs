/*
 * Sealed class with one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class AI
	{
		protected internal static readonly AI vr;
	}
}
