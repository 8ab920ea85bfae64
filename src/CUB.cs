/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	internal sealed class CUB
	{
		protected internal static readonly CUB aak;
	}
}
