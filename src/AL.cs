/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	internal sealed class AL
	{
		protected internal static readonly AL vx;
	}
}
