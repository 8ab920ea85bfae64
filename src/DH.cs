/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class DH
	{
		protected internal static readonly DH abe;
	}
}
