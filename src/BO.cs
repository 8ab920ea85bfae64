/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	internal sealed class BO
	{
		protected internal static readonly BO yb;
	}
}
