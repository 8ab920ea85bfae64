/*
 * Internal sealed class; its lone static read-only field is self-typed.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class BX
	{
		protected internal static readonly BX yt;
	}
}
