/*
 * Lays out the fixed 20-byte header at the start of a tag file: the group, a format version whose
 * current value is VersionLatest, the header's own size, and the count of tag references and their
 * offset from the header start.
 */
using Mutation.Halo.TagGroups.Serialization;
using System;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups;

public struct TagFileHeader
{
	public const int kSizeOf = 20;

	public const int VersionLatest = 1;

	public GroupTag TagType;

	/// <summary>
	/// should be 1
	/// </summary>
	public int Version;

	/// <summary>
	/// size of this header
	/// </summary>
	public int HeaderSize;

	/// <summary>
	/// number of tag references in the tag
	/// </summary>
	public int TagReferenceCount;

	/// <summary>
	/// offset from tag header start of tag reference info
	/// </summary>
	public int TagReferenceDataOffset;
};
