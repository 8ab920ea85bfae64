/*
 * Internal sealed class whose only member is a self-typed static field.
 */
namespace vATIS
{
	internal sealed class DHB
	{
		internal static readonly DHB abf;
	}
}
