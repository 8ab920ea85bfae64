/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class AR
	{
		internal static readonly AR wk;
	}
}
