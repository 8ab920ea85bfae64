/*
 * Internal sealed class; its lone static read-only field is self-typed.
 */
namespace vATIS
{
	internal sealed class DKB
	{
		internal static readonly DKB abl;
	}
}
