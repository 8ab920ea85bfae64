/*
 * Internal sealed class; its lone static read-only field is self-typed.
 */
namespace vATIS
{
	internal sealed class ASB
	{
		protected internal static readonly ASB wn;
	}
}
