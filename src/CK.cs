/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class CK
	{
		protected internal static readonly CK zo;
	}
}
