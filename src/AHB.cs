/*
 * Sealed class with a single static read-only field of its own type.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class AHB
	{
		internal static readonly AHB vq;
	}
}
