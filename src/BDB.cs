/*
 * Internal sealed class with one self-typed static read-only field.
 */
namespace vATIS
{
	using System.Runtime.CompilerServices;
	using System.Security.Cryptography;
	using System.Windows.Forms;

	internal sealed class BDB
	{
		protected internal static readonly BDB xh;
	}
}
