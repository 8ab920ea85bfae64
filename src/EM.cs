/*
 * Sealed class with one self-typed static field; sealing makes protected internal act as internal.
 */
namespace vATIS
{
	using System.CodeDom.Compiler;
	using System.Windows.Forms;

	internal sealed class EM
	{
		protected internal static readonly EM adn;
	}
}
