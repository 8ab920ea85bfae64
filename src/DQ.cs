/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	using System.CodeDom.Compiler;
	using System.Windows.Forms;

	internal sealed class DQ
	{
		internal static readonly DQ abw;
	}
}
