/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class CV
	{
		internal static readonly CV aal;
	}
}
