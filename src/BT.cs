/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class BT
	{
		protected internal static readonly BT yl;
	}
}
