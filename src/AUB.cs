/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class AUB
	{
		protected internal static readonly AUB wr;
	}
}
