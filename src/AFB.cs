/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class AFB
	{
		internal static readonly AFB vn;
	}
}
