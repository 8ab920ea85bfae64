/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	internal sealed class EI
	{
		internal static readonly EI ade;
	}
}
