/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class EPB
	{
		internal static readonly EPB adu;
	}
}
