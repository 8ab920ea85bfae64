/*
 * Sealed class with a single static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class BH
	{
		internal static readonly BH xm;
	}
}
