/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class DJ
	{
		internal static readonly DJ abi;
	}
}
