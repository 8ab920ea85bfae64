/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class AXB
	{
		protected internal static readonly AXB wx;
	}
}
