/*
 * Holds a single String32 name for an interface object, with no other fields or links.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(32, 32, 32, 0, 4, 32)]
    public class ui_object_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "name")]
        public String32 name;
    }
}
