/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class DX
	{
		internal static readonly DX acl;
	}
}
