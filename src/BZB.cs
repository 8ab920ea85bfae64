/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class BZB
	{
		protected internal static readonly BZB yy;
	}
}
