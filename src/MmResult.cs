/*
 * Gives names to the numeric result codes of the Windows multimedia API, so a native call's
 * unsigned return can be compared against a named value.
 */
namespace vATIS
{
	internal enum MmResult : uint
	{
		/// <summary>
		/// Zero is the only success code.
		/// </summary>
		MMSYSERR_NOERROR = 0u,
		MMSYSERR_ERROR = 1u,
		MMSYSERR_BADDEVICEID = 2u,
		MMSYSERR_NOTENABLED = 3u,
		MMSYSERR_ALLOCATED = 4u,
		MMSYSERR_INVALHANDLE = 5u,
		MMSYSERR_NODRIVER = 6u,
		MMSYSERR_NOMEM = 7u,
		MMSYSERR_NOTSUPPORTED = 8u,
		MMSYSERR_BADERRNUM = 9u,
		MMSYSERR_INVALFLAG = 10u,
		MMSYSERR_INVALPARAM = 11u,
		MMSYSERR_HANDLEBUSY = 12u,
		MMSYSERR_INVALIDALIAS = 13u,
		MMSYSERR_BADDB = 14u,
		MMSYSERR_KEYNOTFOUND = 15u,
		MMSYSERR_READERROR = 16u,
		MMSYSERR_WRITEERROR = 17u,
		MMSYSERR_DELETEERROR = 18u,
		MMSYSERR_VALNOTFOUND = 19u,
		MMSYSERR_NODRIVERCB = 20u,
		/// <summary>
		/// Wave-specific codes start at 32, so nothing is defined for 21 to 31.
		/// </summary>
		WAVERR_BADFORMAT = 32u,
		WAVERR_STILLPLAYING = 33u,
		WAVERR_UNPREPARED = 34u
	}
}
