/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class BQB
	{
		internal static readonly BQB yg;
	}
}
