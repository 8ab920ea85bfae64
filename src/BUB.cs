/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	internal sealed class BUB
	{
		protected internal static readonly BUB yo;
	}
}
