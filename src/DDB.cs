/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class DDB
	{
		protected internal static readonly DDB aba;
	}
}
