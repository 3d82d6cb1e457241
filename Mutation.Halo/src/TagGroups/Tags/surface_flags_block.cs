/*
 * Describes a 4-byte read-only record with one int of flags, stored as a plain int rather than a
 * typed flags enum.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 4, 4, 0, 4, 4096)] // size = 4, 4 bit align
    public class surface_flags_block
    {
                [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags")]
        public int flags;
    }
}
