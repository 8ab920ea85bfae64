/*
 * Sealed class with a single static read-only field of its own type.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class CGB
	{
		internal static readonly CGB zh;
	}
}
