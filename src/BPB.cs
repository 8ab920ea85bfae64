/*
 * Sealed class holding one static read-only field of its own type.
 */
namespace vATIS
{
	using System.CodeDom.Compiler;
	using System.Windows.Forms;

	internal sealed class BPB
	{
		internal static readonly BPB ye;
	}
}
