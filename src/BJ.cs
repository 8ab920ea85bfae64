/*
 * Sealed class with one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class BJ
	{
		protected internal static readonly BJ xr;
	}
}
