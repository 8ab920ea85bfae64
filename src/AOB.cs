/*
 * Sealed class holding two static read-only fields, both of its own type.
 */
namespace vATIS
{
	internal sealed class AOB
	{
		internal static readonly AOB we;
		protected internal static readonly AOB wf;
	}
}
