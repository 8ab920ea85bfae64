/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	internal sealed class AWB
	{
		protected internal static readonly AWB wv;
	}
}
