/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	internal sealed class DAC
	{
		protected internal static readonly DAC aaw;
	}
}
