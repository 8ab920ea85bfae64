/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class CCB
	{
		protected internal static readonly CCB zd;
	}
}
