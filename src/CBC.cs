/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class CBC
	{
		protected internal static readonly CBC zc;
	}
}
