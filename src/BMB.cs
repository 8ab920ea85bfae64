/*
 * Internal sealed class; its lone static read-only field is self-typed.
 */
namespace vATIS
{
	using System.Runtime.Remoting;
	using System.Runtime.Remoting.Services;
	using System.Security;
	using System.Windows.Forms;

	internal sealed class BMB
	{
		internal static readonly BMB xy;
	}
}
