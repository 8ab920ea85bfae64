/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	using System.CodeDom.Compiler;

	internal sealed class DOB
	{
		internal static readonly DOB abt;
	}
}
