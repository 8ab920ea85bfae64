/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class BW
	{
		internal static readonly BW yr;
	}
}
