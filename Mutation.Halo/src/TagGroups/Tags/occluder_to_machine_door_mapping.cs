/*
 * Each row holds one machine door index as an unsigned byte, so the indices that can be stored run
 * only from 0 to 255.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(1, 1, 1, 0, 4, 128)]
    public class occluder_to_machine_door_mapping
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "machine door index", "", "", "")]
        public byte machine_door_index;
    }
}
