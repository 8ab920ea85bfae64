/*
 * Internal sealed class; its lone static read-only field is self-typed.
 */
namespace vATIS
{
	internal sealed class CKB
	{
		internal static readonly CKB zp;
	}
}
