/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	internal sealed class AZB
	{
		protected internal static readonly AZB xb;
	}
}
