/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	internal sealed class BAC
	{
		protected internal static readonly BAC xd;
	}
}
