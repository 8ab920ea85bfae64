/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	internal sealed class CH
	{
		internal static readonly CH zi;
	}
}
