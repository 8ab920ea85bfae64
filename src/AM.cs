/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class AM
	{
		protected internal static readonly AM vz;
	}
}
