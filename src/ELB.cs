/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class ELB
	{
		internal static readonly ELB adm;
	}
}
