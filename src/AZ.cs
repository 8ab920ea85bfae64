/*
 * Sealed class with a single static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class AZ
	{
		protected internal static readonly AZ xa;
	}
}
