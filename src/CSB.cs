/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	internal sealed class CSB
	{
		internal static readonly CSB aag;
	}
}
