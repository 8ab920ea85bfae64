/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	internal sealed class DGB
	{
		internal static readonly DGB abd;
	}
}
