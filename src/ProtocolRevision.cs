namespace A
{
	/// <summary>
	/// The values are not contiguous (0, 9, 10, 100). A cast from another int gives an unnamed
	/// value, and default(ProtocolRevision) is A.
	/// </summary>
	public enum ProtocolRevision
	{
		A = 0,
		B = 9,
		C = 10,
		D = 100,
	}
}
