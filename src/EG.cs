/*
 * Sealed class with one self-typed static field; sealing makes protected internal act as internal.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class EG
	{
		protected internal static readonly EG acz;
	}
}
