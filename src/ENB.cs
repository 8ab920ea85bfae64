/*
 * Sealed class holding one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class ENB
	{
		internal static readonly ENB adq;
	}
}
