/*
 * Sealed class with a single static read-only field of its own type.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class ANB
	{
		internal static readonly ANB wc;
	}
}
