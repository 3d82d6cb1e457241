/*
 * Describes, as plain attributed field classes, the binary layout of four geometry tag records:
 * block info, resource entries, compression bounds and material properties. The block info record
 * owns a tag_block of resource entries, each giving a size and offset into resource data. Declared
 * field order is record order, and the byte-size notes and TagBlockDefinition headers must stay in
 * step with the field types. Nearly every field is ReadOnly in the editor.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The trailing note states 36 bytes in 40 with 4-byte alignment, so adding or resizing a field
    /// must keep that note and the header numbers in step.
    /// </summary>
    [TagBlockDefinition(36, 44, 40, 0, 4, 1)]
    public class global_geometry_block_info_struct_block // 36 bytes in 40, align 4
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "block offset", "", "", "")]
        public int block_offset;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "block size", "", "", "")]
        public int block_size;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section data size", "", "", "")]
        public int section_data_size;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "resource data size", "", "", "")]
        public int resource_data_size;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "owner tag section offset", "", "", "")]
        public short owner_tag_section_offset;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "postprocessing flags", "", "", "")]
        public b_postprocessing_flags postprocessing_flags;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "runtime geometry cache datum", "", "", "")]
        public int runtime_geometry_cache_datum;
        /// <summary>
        /// Editor heading labelled "BLOCK INFO"; unlike the data fields it carries no markup
        /// attribute.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("BLOCK INFO", "");
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "resources", "", "", "")]
        public tag_block<global_geometry_block_resource_block> resources = new tag_block<global_geometry_block_resource_block>();
        /// <summary>
        /// These padding bytes are flagged HEKTagOnly, while owner_tag below is flagged
        /// NonHEKField, so the two are marked for different field sets.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        [Padding(PaddingType.Padding,4)]
        public byte[] _padding0 = new byte[4];  // 4 bytes
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "owner tag", "", "", "")]
        [TagFieldFlags(TagFieldFlags.NonHEKField)]
        public datum_index owner_tag = (datum_index)0xFFFFFFFF;
        [EditorMarkUp(EditorMarkUpFlags.None, "raw data", "", "", "")]
        [TagData(0, 4, "")]
        [TagFieldFlags(TagFieldFlags.TagFileOnly)]
        public TagData raw_data = new TagData();
        [Flags]
        public enum b_postprocessing_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "geometry postprocessed", "", "", "")]
            geometry_postprocessed = 1 << (8 + 0),
        }
    }
    /// <summary>
    /// Adding up the fields gives type 1 byte, two short locators 4, size and offset ints 8, and
    /// padding 3, which makes the stated 16 bytes.
    /// </summary>
    [TagBlockDefinition(16, 16, 16, 0, 4, 1024)]
    public class global_geometry_block_resource_block // 16 bytes in 16, align 4
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type", "", "", "")]
        public e_type type;
        [Padding(PaddingType.Padding,3)]
        public byte[] _padding0 = new byte[3];  // 3 bytes
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "primary locator", "", "", "")]
        public short primary_locator;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "secondary locator", "", "", "")]
        public short secondary_locator;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "resource data size", "", "", "")]
        public int resource_data_size;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "resource data offset", "", "", "")]
        public int resource_data_offset;
        /// <summary>
        /// Byte-backed so type takes exactly one byte; values 0 to 2 label the resource.
        /// </summary>
        public enum e_type : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "tag block", "", "", "")]
            tag_block = (byte) 0x0,
            [EditorMarkUp(EditorMarkUpFlags.None, "tag data", "", "", "")]
            tag_data = (byte) 0x1,
            [EditorMarkUp(EditorMarkUpFlags.None, "vertex buffer", "", "", "")]
            vertex_buffer = (byte) 0x2,
        }
    }
    /// <summary>
    /// Seven RealBounds fields fill the stated 56 bytes, so each takes 8.
    /// </summary>
    [TagBlockDefinition(56, 56, 56, 0, 4, 1)]
    public class global_geometry_compression_info_block // 56 bytes in 56, align 4
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position bounds x", "", "", "")]
        public RealBounds position_bounds_x;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position bounds y", "", "", "")]
        public RealBounds position_bounds_y;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position bounds z", "", "", "")]
        public RealBounds position_bounds_z;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "texcoord bounds x", "", "", "")]
        public RealBounds texcoord_bounds_x;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "texcoord bounds y", "", "", "")]
        public RealBounds texcoord_bounds_y;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "secondary texcoord bounds x", "", "", "")]
        public RealBounds secondary_texcoord_bounds_x;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "secondary texcoord bounds y", "", "", "")]
        public RealBounds secondary_texcoord_bounds_y;
    }
    /// <summary>
    /// Adding up the fields gives short type 2, short int_value 2 and float real_value 4, which
    /// makes the stated 8 bytes; both value fields exist whatever the type.
    /// </summary>
    [TagBlockDefinition(8, 8, 8, 0, 4, 16)]
    public class global_geometry_material_property_block // 8 bytes in 8, align 4
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type", "", "", "")]
        public e_type type;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "int-value", "", "", "")]
        public short int_value;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "real-value", "", "", "")]
        public float real_value;
        /// <summary>
        /// Short-backed to match the 2 bytes counted for type; values 0 to 3 pick one of four
        /// lightmap properties.
        /// </summary>
        public enum e_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "lightmap resolution", "", "", "")]
            lightmap_resolution = (short) 0x0,
            [EditorMarkUp(EditorMarkUpFlags.None, "lightmap power", "", "", "")]
            lightmap_power = (short) 0x1,
            [EditorMarkUp(EditorMarkUpFlags.None, "lightmap half life", "", "", "")]
            lightmap_half_life = (short) 0x2,
            [EditorMarkUp(EditorMarkUpFlags.None, "lightmap diffuse scale", "", "", "")]
            lightmap_diffuse_scale = (short) 0x3,
        }
    }
}
