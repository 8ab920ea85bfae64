/*
 * Sealed class whose single static read-only field is typed as itself.
 */
namespace vATIS
{
	internal sealed class BCB
	{
		internal static readonly BCB xg;
	}
}
