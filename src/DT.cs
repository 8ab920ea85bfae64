/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	using System.CodeDom.Compiler;
	using System.Windows.Forms;

	internal sealed class DT
	{
		protected internal static readonly DT acc;
	}
}
