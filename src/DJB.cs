/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class DJB
	{
		internal static readonly DJB abj;
	}
}
