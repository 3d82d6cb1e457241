/*
 * The only group-level definition among these layouts: it holds one list of
 * lighting_variables_block entries, created at construction so a new instance never starts with a
 * null list.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(8, 8, 12, 0, "gldf", "", "chocolate_mountain")]
    [TagBlockDefinition(8, 8, 12, 0, 4, 1)]
    public class chocolate_mountain_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "lighting variables", "", "", "")] public tag_block<lighting_variables_block> lighting_variables = new tag_block<lighting_variables_block>();
    }
}
