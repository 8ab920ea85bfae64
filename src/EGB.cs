/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	internal sealed class EGB
	{
		internal static readonly EGB ada;
	}
}
