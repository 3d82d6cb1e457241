/*
 * Wraps one geometry section struct, tagged SECT, as the whole content of a water geometry section
 * row, and shows it read-only in the editor.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(68, 68, 108, 0, 4, 1)]
    public class water_geometry_section_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section", "", "", "")]
        [TagStruct("SECT")]
        public global_geometry_section_struct_block section = new global_geometry_section_struct_block();
    }
}
