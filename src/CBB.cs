/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	internal sealed class CBB
	{
		internal static readonly CBB zb;
	}
}
