/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class DPB
	{
		internal static readonly DPB abv;
	}
}
