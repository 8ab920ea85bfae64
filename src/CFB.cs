/*
 * Sealed class with one self-typed static field; sealing makes protected internal act as internal.
 */
namespace vATIS
{
	internal sealed class CFB
	{
		protected internal static readonly CFB zg;
	}
}
