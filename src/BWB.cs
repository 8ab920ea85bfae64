/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class BWB
	{
		protected internal static readonly BWB ys;
	}
}
