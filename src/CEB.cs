/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class CEB
	{
		protected internal static readonly CEB zf;
	}
}
