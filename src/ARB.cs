/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class ARB
	{
		internal static readonly ARB wl;
	}
}
