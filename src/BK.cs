/*
 * Sealed class with one self-typed static field; sealing makes protected internal act as internal.
 */
namespace vATIS
{
	internal sealed class BK
	{
		protected internal static readonly BK xt;
	}
}
