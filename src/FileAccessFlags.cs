/*
 * Win32 file access and share bits, combined with bitwise OR.
 */
namespace vATIS
{
	using System;

	[Flags]
	internal enum FileAccessFlags : uint
	{
		ShareRead = 1u,
		ShareWrite = 2u,
		GenericWrite = 1073741824u,
		GenericRead = 2147483648u,
	}
}
