namespace vATIS
{
	using System.Windows.Forms;

	internal sealed class DO
	{
		/// <summary>
		/// Static readonly of its own type.
		/// </summary>
		internal static readonly DO abs;

		internal static System.Drawing.Color A() { return System.Drawing.Color.Black; }
	}
}
