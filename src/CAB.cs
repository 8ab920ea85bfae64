/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	internal sealed class CAB
	{
		protected internal static readonly CAB yz;
	}
}
