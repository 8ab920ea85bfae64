/*
 * Sealed class with a single static read-only field of its own type.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class ATB
	{
		internal static readonly ATB wp;
	}
}
