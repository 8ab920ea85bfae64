/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class CPB
	{
		internal static readonly CPB aaa;
	}
}
