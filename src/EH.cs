/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class EH
	{
		protected internal static readonly EH adb;
	}
}
