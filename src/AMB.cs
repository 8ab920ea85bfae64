/*
 * Internal sealed class; its lone static read-only field is self-typed.
 */
namespace vATIS
{
	internal sealed class AMB
	{
		internal static readonly AMB wa;
	}
}
