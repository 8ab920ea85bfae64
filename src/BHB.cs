/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class BHB
	{
		internal static readonly BHB xn;
	}
}
