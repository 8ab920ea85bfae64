/*
 * Internal sealed class holding one static read-only field typed as itself.
 */
namespace vATIS
{
	internal sealed class AO
	{
		protected internal static readonly AO wd;
	}
}
