/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class BLB
	{
		internal static readonly BLB xw;
	}
}
