/*
 * Groups two editable lists for device and portal data. Association rows each hold a device object
 * id with a first index and a count, and portal map rows each hold a single portal index.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 24, 0, 4, 1)]
    public class structure_portal_device_mapping_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "device portal associations", "", "", "")]
        public tag_block<structure_device_portal_association_block> device_portal_associations = new tag_block<structure_device_portal_association_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "game portal to portal map", "", "", "")]
        public tag_block<game_portal_to_portal_mapping_block> game_portal_to_portal_map = new tag_block<game_portal_to_portal_mapping_block>();
    }
}
