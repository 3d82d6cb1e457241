/*
 * Per-field serialization flags, with each base value a single bit.
 */
namespace Mutation.Halo.TagGroups.Attributes;

public enum TagFieldFlags
{
	None = 0,
	NonTagField = 0x1, //Not a serialized field
	TagFileOnly = 0x2, //Serialized to a TAG file but not a CACHE file
	CacheMapOnly = 0x4, //Serialized to a CACHE file but not a TAG file
	StripOnCompile = 0x8, //Stripped from compiled cache files
	HEKTagOnly = 0x10, //Set if the field is serialized to or from a HEK tag file
	NonCacheField = 0x20,
	/// <summary>
	/// Equals 0x6. HasFlag would require both bits, while a nonzero AND matches either one.
	/// </summary>
	NonHEKField = TagFileOnly | CacheMapOnly
}
