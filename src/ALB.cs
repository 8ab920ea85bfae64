/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	internal sealed class ALB
	{
		internal static readonly ALB vy;
	}
}
