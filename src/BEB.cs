/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class BEB
	{
		protected internal static readonly BEB xi;
	}
}
