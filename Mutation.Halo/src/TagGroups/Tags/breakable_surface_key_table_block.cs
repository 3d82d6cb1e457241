/*
 * Defines one row of the breakable surface key table: two 16-bit indices, a 32-bit seed index and
 * six floats, all read-only. The field sizes add up to 2 + 2 + 4 + 6 × 4 = 32 bytes, the same as
 * the first two numbers on the block attribute.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(32, 32, 32, 0, 4, 8192)]
    public class breakable_surface_key_table_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "instanced geometry index", "", "", "")]
        public short _instanced_geometry_index;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "breakable surface index", "", "", "")]
        public short _breakable_surface_index;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "seed surface index", "", "", "")]
        public int _seed_surface_index;

        /// <summary>
        /// The six floats come in pairs per axis, in the order x0, x1, y0, y1, z0, z1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "x0", "", "", "")]
        public float _x0;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "x1", "", "", "")]
        public float _x1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "y0", "", "", "")]
        public float _y0;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "y1", "", "", "")]
        public float _y1;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "z0", "", "", "")]
        public float _z0;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "z1", "", "", "")]
        public float _z1;
    }
}
