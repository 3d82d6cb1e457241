/*
 * Holds one RealBounds giving the range of time a character pauses before engaging a threat, and
 * nothing else.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 8, 0, 4, 3)]
    public class character_ready_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "ready time bounds", "", "Character will pause for given time before engaging threat")]
        public RealBounds ready_time_bounds;
    }
}
