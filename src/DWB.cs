/*
 * Sealed class holding one self-typed static read-only field, visible assembly-wide.
 */
namespace vATIS
{
	internal sealed class DWB
	{
		protected internal static readonly DWB ack;
	}
}
