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
	NonHEKField = TagFileOnly | CacheMapOnly,

	/// <summary>
	/// Fields a tag file does not hold; excluding them selects the tag file layout.
	/// </summary>
	NonGen2Field = NonTagField | CacheMapOnly | HEKTagOnly,
	/// <summary>
	/// Fields a cache map does not hold; excluding them selects the cache layout.
	/// </summary>
	NonGen3Field = NonTagField | TagFileOnly | HEKTagOnly | NonCacheField,
	/// <summary>
	/// The fields of a tag file that can own tag references.
	/// </summary>
	TagReferenceOwner = NonGen2Field,

	ReadOnly = 0x40,
	PatchVersionMismatch = NonGen3Field,
	HEKManaged = NonGen2Field,
	// Exclusion sets for the field walks: a tag file's set adds up to NonGen2Field, a cache
	// file's set to NonGen3Field.
	AllowUnknownData = NonTagField | HEKTagOnly,
	AllowDefaultOverride = CacheMapOnly,
	AllowTagRecoveryInfo = NonTagField | HEKTagOnly,
	AllowExpandedCacheFileData = TagFileOnly | NonCacheField
}
