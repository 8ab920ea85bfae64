/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class DBC
	{
		protected internal static readonly DBC aay;
	}
}
