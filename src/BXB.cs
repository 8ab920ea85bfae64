/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class BXB
	{
		protected internal static readonly BXB yu;
	}
}
