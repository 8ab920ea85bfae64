/*
 * Internal sealed class; its lone static read-only field is self-typed.
 */
namespace vATIS
{
	internal sealed class DQB
	{
		internal static readonly DQB abx;
	}
}
