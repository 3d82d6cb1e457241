/*
 * Declares the sslt tag group, the only type in these files that carries a TagGroupDefinition and
 * derives from TagInstance. Its whole body is one editable list of spherical harmonic lighting
 * rows, and it repeats the numbers 8, 8 and 12 on both its group and block attributes.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(8, 8, 12, 0, "sslt", "", "scenario_structure_lighting_resource")]
    [TagBlockDefinition(8, 8, 12, 0, 4, 1)]
    public class scenario_structure_lighting_resource_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "structure lighting", "", "", "")]
        public tag_block<scenario_structure_bsp_spherical_harmonic_lighting_block> structure_lighting = new tag_block<scenario_structure_bsp_spherical_harmonic_lighting_block>();
    }
}
