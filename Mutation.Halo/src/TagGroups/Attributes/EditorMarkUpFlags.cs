/*
 * Combinable one-bit markup flags for fields. None is zero, and Unknown3 is bit 4.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes;

[Flags]
public enum EditorMarkUpFlags
{
	None = 0,
	ReadOnly = 1 << 0,
	Hidden = 1 << 1,
	Advanced = 1 << 2,
	BlockName = 1 << 3,
	Unknown3 = 1 << 4
}
