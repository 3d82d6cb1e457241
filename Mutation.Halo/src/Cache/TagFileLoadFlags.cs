/*
 * Bit flags for loading tag files; values combine with bitwise OR, and zero means None.
 */
using System;

namespace Mutation.Halo.Cache
{
	[Flags]
	public enum TagFileLoadFlags
	{
		None = 0,
		SkipHEKUpgrade = 1,
		HEKPostprocessTagFile = 2,
		HEKKeepInvalidFields = 4,
		NoCaching = 8
	}
}
