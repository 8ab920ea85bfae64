/*
 * Names the two-letter region strings, with XX for unknown. As consts, they are copied into
 * calling code at compile time.
 */
namespace vATIS
{
	public static class RegionCode
	{
		public const string UnitedStates = "US";
		public const string UnitedKingdom = "UK";
		public const string Spain = "SP";
		public const string LatinAmerica = "LA";
		public const string Germany = "GR";
		public const string France = "FR";
		public const string Unknown = "XX";
	}
}
