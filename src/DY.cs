/*
 * Sealed class with one self-typed static field; sealing makes protected internal act as internal.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class DY
	{
		protected internal static readonly DY acn;
	}
}
