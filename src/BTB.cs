/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	internal sealed class BTB
	{
		protected internal static readonly BTB ym;
	}
}
