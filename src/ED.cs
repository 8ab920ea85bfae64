/*
 * Public enum of three members, implicitly numbered zero, one and two.
 */
namespace vATIS
{
	public enum ED
	{
		A,
		B,
		C,
	}
}
