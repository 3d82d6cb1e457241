/*
 * Pairs a scenario object id (obj#) with a full render lighting struct (rnli), so each row ties
 * one lighting record to one object. Both parts are read-only here, although the lighting struct's
 * own fields carry no ReadOnly flag.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(92, 92, 92, 0, 4, 2048)]
    public class structure_bsp_fake_lightprobes_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "object identifier", "", "", "")]
        [TagStruct("obj#")]
        public scenario_object_id_struct_block object_identifier = new scenario_object_id_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "render lighting", "", "", "")]
        [TagStruct("rnli")]
        public render_lighting_struct_block render_lighting = new render_lighting_struct_block();
    }
}
