/*
 * Sealed class holding one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class BBB
	{
		protected internal static readonly BBB xe;
	}
}
