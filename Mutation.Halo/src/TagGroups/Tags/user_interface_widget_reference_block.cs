/*
 * Wraps a single widget tag reference restricted to group wgit; the UI globals tag's screen widget
 * list is made of these entries, one reference each.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 16, 0, 4, 256)]
    public class user_interface_widget_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "widget tag", "", "", "")]
        [TagReference("wgit")]
        public TagReference widget_tag = new TagReference();
    }
}
