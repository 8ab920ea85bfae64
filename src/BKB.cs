/*
 * Sealed class holding one static read-only field of its own type.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class BKB
	{
		internal static readonly BKB xu;
	}
}
