/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class BP
	{
		protected internal static readonly BP yd;
	}
}
