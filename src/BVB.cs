/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	internal sealed class BVB
	{
		protected internal static readonly BVB yq;
	}
}
