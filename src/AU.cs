/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class AU
	{
		internal static readonly AU wq;
	}
}
