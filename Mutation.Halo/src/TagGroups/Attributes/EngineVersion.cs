/*
 * One bit per game build, so a single value can name several builds. For example, 3 means Xbox
 * plus Vista.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes;

[Flags]
public enum EngineVersion
{
	None = 0,

	/// <summary>
	/// Original Xbox version of Halo 2
	/// </summary>
	Halo2Xbox = 1 << 0,

	/// <summary>
	/// Vista version of Halo 2
	/// </summary>
	Halo2Vista = 1 << 1,

	/// <summary>
	/// Master Chief Collection version of Halo 2
	/// </summary>
	Halo2MCC = 1 << 2,

	Xbox = Halo2Xbox,
	MccXbox = Halo2Xbox,
	Generic = None
}
