/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	internal sealed class AV
	{
		protected internal static readonly AV ws;
	}
}
