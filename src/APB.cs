/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	internal sealed class APB
	{
		internal static readonly APB wh;
	}
}
