/*
 * Defines the stereo system tag, group "BooM", holding a single int field labelled unused and
 * nothing else.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(4, 4, 4, 0, "BooM", "", "stereo_system")]
    [TagBlockDefinition(4, 4, 4, 0, 4, 1)]
    public class stereo_system_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
        public int unused;
    }
}
