/*
 * Declares one entry of per-node data. The node name labels the entry, through its BlockName
 * markup. The default rotation, translation and scale are marked read-only for the editor, while
 * the min and max bound points stay editable. The class has no behavior and holds only annotated
 * fields.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;

    [TagBlockDefinition(60, 184, 60, 0, 4, 255)]
    public class additional_node_data_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "node name")]
        public string_id node_name = 0;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default rotation")]
        public RealQuaternion default_rotation;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default translation")]
        public RealPoint3d default_translation;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default scale")]
        public float default_scale = 0;
        [EditorMarkUp(EditorMarkUpFlags.None, "min bounds")]
        public RealPoint3d min_bounds;
        [EditorMarkUp(EditorMarkUpFlags.None, "max bounds")]
        public RealPoint3d max_bounds;
    }
}
