/*
 * Reference kinds numbered 0 to 3, and single-bit serialization flags that are combined with OR
 * even though the enum has no Flags attribute.
 */
namespace Mutation.Halo.TagGroups.Serialization;

public enum ReferenceType
{
	StringId,
	DatumIndex,
	UnicodeString,
	ExternalData
}

public enum SerializationFlags : long
{
	None = 0,
	FileType_CacheMap = 1 << 0,
	FileType_TagFile = 1 << 1,
	FileType_TagStream = 1 << 2,
	FileType_XboxMemory = 1 << 3,

	Operation_Deserialize = 1 << 4,
	Operation_Serialize = 1 << 5,
	Operation_Compile = 1 << 6,
	Operation_Decompile = 1 << 7,
	Option_SkipValidation = 1 << 8,
	Option_NoVersionChecks = 1 << 9, //tag files cannot be versioned at this time
	Option_SkipRawDataCaching = 1 << 10,
	/// <summary>
	/// These two file types sit at bits 11 and 12, after the option bits, so a mask covering every
	/// FileType value is 0x180F rather than 0xF.
	/// </summary>
	FileType_GeometryDataBlock = 1 << 11,
	FileType_HEKTagFile = 1 << 12,

	Option_SkipNestedData = 1 << 13,

	Option_SafeMode = 1 << 14, // Disable dangerous operations in the tag and reference test

	Option_NoCaching = 1 << 15, // Disable caching of certain blocks in tags
	Option_Reparse = 1 << 16, // Used to correctly re-parse terms from tag blocks

	Option_CachedInstance = 1 << 17, // bsp("sbsp") and instance geometry

	Operation_SkipSerialization = 1 << 18,
	Operation_TemplateDeserialization = 1 << 19, // load without caching the instance
	TagRoot = 1 << 20,
	HasSecondaryParamDefaults = 1 << 21,
	Endian_Swap = 1 << 22, // every layout here is little-endian; kept as a marker only
	Field_TerminatorAll = 1 << 23,
	CacheType_Xbox = 1 << 24,
	OverwriteObjects = 1 << 25,
	Option_IgnoreFixups = 1 << 26,
	Option_SeekTags = 1 << 27,
	AllowDirtyDehandled = 1 << 28, // return only an instance that is already loaded
	SkipOnSavePostprocess = 1 << 29,
	HasDefinitionData = 1L << 30,
	LimboDataRestore = 1L << 31,
	ExpandedCacheFile = 1L << 32,
	UsePreferredVersion = 1L << 33,

	Default = Operation_Compile,
	Endianness_LittleEndian = None,
	IgnoreVersion = Option_NoVersionChecks,
	IsTagFile = FileType_TagFile,
	FileType_MapFile = FileType_CacheMap,
	FileType_TagFilesAsXml = FileType_HEKTagFile,
	Mask_LocationFlags = FileType_TagStream | FileType_XboxMemory,
	DoNotValidateTagData = Option_SkipValidation,
	DoNotReadRawData = Option_SkipRawDataCaching
}
