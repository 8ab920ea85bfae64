/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	internal sealed class CY
	{
		protected internal static readonly CY aar;
	}
}
