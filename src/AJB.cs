/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class AJB
	{
		internal static readonly AJB vu;
	}
}
