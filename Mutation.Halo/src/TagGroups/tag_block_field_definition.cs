/*
 * A fixed 16-byte record, signed with the four-character "tbfd", that holds a block's field-set
 * version, element count and element size.
 */
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups;

public struct tag_block_field_definition
{
	public const int kSizeOf = 16;

	public const string kMagic = "tbfd";


	public GroupTag signature;
	public int field_set_version;
	public int element_count;
	public int element_size;
};
