/*
 * Describes one object attached to a variant. It pairs a parent marker name, which labels the
 * entry, and a child marker name with a reference to the child object, whose group the
 * TagReference attribute sets.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(16, 264, 24, 0, 4, 16)]
    public class model_variant_object_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "parent marker")]
        public string_id parent_marker = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "child marker")]
        public string_id child_marker = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "child object")]
        [TagReference("obje")]
        public TagReference child_object = new TagReference();
    }
}
