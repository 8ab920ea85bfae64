/*
 * Sealed class with a single static read-only field of its own type.
 */
namespace vATIS
{
	internal sealed class CXB
	{
		internal static readonly CXB aaq;
	}
}
