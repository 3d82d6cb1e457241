/*
 * Has the same shape as the object reference block: one String32 name, here for an interface
 * light.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(32, 32, 32, 0, 4, 8)]
    public class ui_light_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "name")]
        public String32 name;
    }
}
