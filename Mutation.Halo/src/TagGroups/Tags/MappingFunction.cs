/*
 * Describes a mapping function as a block whose only field is a tag block of one-byte entries, so
 * its data is a variable-length sequence of byte values.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(8, 8, 12, 1, 4, 1)]
public class mapping_function_block
{
    [EditorMarkUp(EditorMarkUpFlags.None, "data", null, null, null)]
    public tag_block<byte_block> data = new tag_block<byte_block>();
}

[TagBlockDefinition(1, 1, 1, 0, 4, 1024)]
public class byte_block
{
    [EditorMarkUp(EditorMarkUpFlags.None, "Value", null, null, null)]
    public byte value;
}
