/*
 * One device association row: a first index and a count, both 16-bit, followed by the device's
 * scenario object id struct tagged obj#.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(12, 12, 12, 0, 4, 128)]
    public class structure_device_portal_association_block
    {
        /// <summary>
        /// Both this and the count are signed 16-bit, so each holds at most 32767.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "first game portal index", "", "", "")]
        public short first_game_portal_index;

        [EditorMarkUp(EditorMarkUpFlags.None, "game portal count", "", "", "")]
        public short game_portal_count;

        [EditorMarkUp(EditorMarkUpFlags.None, "device id", "", "", "")]
        [TagStruct("obj#")]
        public scenario_object_id_struct_block device_id = new scenario_object_id_struct_block();
    }
}
