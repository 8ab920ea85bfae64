/*
 * Sealed class with one static read-only field of its own type.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class BU
	{
		protected internal static readonly BU yn;
	}
}
