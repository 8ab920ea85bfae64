/*
 * Sealed class with a single static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class DEB
	{
		protected internal static readonly DEB abb;
	}
}
