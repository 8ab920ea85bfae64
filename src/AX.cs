/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class AX
	{
		protected internal static readonly AX ww;
	}
}
