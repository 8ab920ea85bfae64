/*
 * Defines a block of 16-bit fields: a kind tag, a count and thirty values, along with the tag's
 * two kinds.
 */
using System.Runtime.InteropServices;

namespace vATIS
{
	public struct RecordBlock
	{
		/// <summary>
		/// Structs lay out sequentially by default, so the block marshals as 32 consecutive 16-bit
		/// fields (64 bytes). I2 keeps the tag at two bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.I2)]
		public RecordKind Kind;
		public short Count;
		public short Value1;
		public short Value2;
		public short Value3;
		public short Value4;
		public short Value5;
		public short Value6;
		public short Value7;
		public short Value8;
		public short Value9;
		public short Value10;
		public short Value11;
		public short Value12;
		public short Value13;
		public short Value14;
		public short Value15;
		public short Value16;
		public short Value17;
		public short Value18;
		public short Value19;
		public short Value20;
		public short Value21;
		public short Value22;
		public short Value23;
		public short Value24;
		public short Value25;
		public short Value26;
		public short Value27;
		public short Value28;
		public short Value29;
		public short Value30;
	}

	/// <summary>
	/// The short backing matches the I2 marshalling of Kind.
	/// </summary>
	public enum RecordKind : short
	{
		Primary = 0,
		Secondary = 1
	}
}
