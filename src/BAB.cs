/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class BAB
	{
		protected internal static readonly BAB xc;
	}
}
