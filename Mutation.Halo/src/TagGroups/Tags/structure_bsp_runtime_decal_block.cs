/*
 * Describes a runtime decal: a 3D position vector, a byte palette index, an unnamed byte, and
 * byte-sized yaw and pitch.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 16, 0, 4, 6144)]
    public class structure_bsp_runtime_decal_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None,"position")]
        public RealVector3d position;
        [EditorMarkUp(EditorMarkUpFlags.None,"scenario decal palette index")]
        public byte scenario_decal_palette_index;
        /// <summary>
        /// The only field in these files with neither a markup nor a padding attribute.
        /// </summary>
        public byte _noNameField0;
        [EditorMarkUp(EditorMarkUpFlags.None,"yaw")]
        public byte yaw;
        [EditorMarkUp(EditorMarkUpFlags.None,"pitch")]
        public byte pitch;
    }
}
