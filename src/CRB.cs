/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	internal sealed class CRB
	{
		internal static readonly CRB aae;
	}
}
