/*
 * Sealed class with one self-typed static field; sealing makes protected internal act as internal.
 */
namespace vATIS
{
	internal sealed class AK
	{
		protected internal static readonly AK vv;
	}
}
