/*
 * Internal sealed class; its lone static read-only field is self-typed.
 */
namespace vATIS
{
	internal sealed class AY
	{
		internal static readonly AY wy;
	}
}
