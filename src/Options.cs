/*
 * Declares the enumerations for settings, display modes, playback states, entry types, priorities,
 * status levels and channel modes, plus two flag sets. Most members are positional values whose
 * meaning the names here do not give.
 */
using System;

namespace vATIS
{
	public enum SettingKind
	{
		Setting0 = 0,
		Setting1 = 1,
		Setting2 = 2,
		Setting3 = 3,
		Setting4 = 4,
		Setting5 = 5,
		Setting6 = 6,
		Setting7 = 7,
		Setting8 = 8,
		Setting9 = 9,
		Setting10 = 10,
		Setting11 = 11,
		Setting12 = 12,
		Setting13 = 13,
		Setting14 = 14,
		Setting15 = 15,
		Setting16 = 16
	}

	public enum DisplayMode
	{
		Mode0 = 0,
		Mode1 = 1,
		Mode2 = 2,
		Mode3 = 3,
		Mode4 = 4,
		Mode5 = 5,
		Mode6 = 6
	}

	/// <summary>
	/// The unsigned backing type lets these values convert to and from uint without a signed cast.
	/// </summary>
	public enum PlaybackState : uint
	{
		A = 0u,
		B = 1u,
		C = 2u,
		D = 3u,
		E = 4u,
		F = 5u,
		G = 6u,
		H = 7u,
		I = 8u
	}

	public enum EntryType
	{
		Type0 = 0,
		Type1 = 1,
		Type2 = 2,
		Type3 = 3,
		Type4 = 4,
		Type5 = 5
	}

	public enum Priority
	{
		A = 0,
		B = 1,
		C = 2,
		D = 3
	}

	/// <summary>
	/// None is the empty set, so (value &amp; Enabled) != 0 tests whether Enabled is on.
	/// </summary>
	[Flags]
	internal enum OpenFlags : uint
	{
		None = 0u,
		Enabled = 1u
	}

	[Flags]
	public enum FeatureFlags
	{
		/// <summary>
		/// Each member is its own bit so they combine with |; the next one must be 256.
		/// </summary>
		A = 0,
		B = 1,
		C = 2,
		D = 4,
		E = 8,
		F = 16,
		G = 32,
		H = 64,
		I = 128
	}

	public enum StatusLevel
	{
		Level0 = 0,
		Level1 = 1,
		Level2 = 2,
		Level3 = 3,
		Level4 = 4
	}

	/// <summary>
	/// Like PlaybackState, this is backed by uint rather than int.
	/// </summary>
	internal enum ChannelMode : uint
	{
		A = 0u,
		B = 1u,
		C = 2u,
		D = 3u
	}
}
