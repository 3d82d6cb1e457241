/*
 * Declares the binary field layouts of several level-data records as plain classes. In each class
 * the field order, attributes and padding arrays describe one record's layout. EditorMarkUp
 * supplies labels, units and read-only or block-name markers, BlockIndex links a field to an entry
 * of a named block, and TagReference limits a field to tags of one group. Some blocks cross-link:
 * squad groups point back into their own block, spheres point at material and phantom blocks, and
 * leaves hold raw surface-reference indices. Nested enums fix both the allowed values and the
 * width of their fields.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
    {
    /// <summary>
    /// Pitch uses whole-number ShortBounds while gain and skip fraction use real-valued bounds, so
    /// pitch can only change in whole cents.
    /// </summary>
    [TagBlockDefinition(20,20,20,0,4,1)]
    public class sound_scale_modifiers_struct_block
        {
        [EditorMarkUp(EditorMarkUpFlags.None, "gain modifier", "dB", "", "")]
        public RealBounds gain_modifier;
        [EditorMarkUp(EditorMarkUpFlags.None, "pitch modifier", "cents", "", "")]
        public ShortBounds pitch_modifier;
        [EditorMarkUp(EditorMarkUpFlags.None, "skip fraction modifier", "", "", "")]
        public RealFractionBounds skip_fraction_modifier;
        /// <summary>
        /// The Explanation field is built with fixed title and text on every new instance and
        /// carries no EditorMarkUp of its own; its text describes the three bounds declared above
        /// it.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("scale modifiers", "as the sound's input scale changes from zero to one, these modifiers move between the two values specified here. the sound will play using the current scale modifier multiplied by the values specified above. (0 values are ignored.)");
        };

    /// <summary>
    /// Describes one physics sphere: a user-set mass scale, friction and restitution, followed by a
    /// long run of read-only values such as volume, mass, radius and a placement. Field order is
    /// the binary order, so inserting or moving a field shifts every later field and padding run.
    /// </summary>
    [TagBlockDefinition(128,252,128,0,16,1024)]
    public class spheres_block
        {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "relative mass scale", "", "", "")]
        public float relative_mass_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "friction", "", "", "")]
        public float friction;
        [EditorMarkUp(EditorMarkUpFlags.None, "restitution", "", "", "")]
        public float restitution;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "volume ", "", "", "")]
        public float volume;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mass", "", "", "")]
        public float mass;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
        public Int16 size;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
        public Int16 count;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "radius", "", "", "")]
        public float radius;
        /// <summary>
        /// The size and count pair appears twice, once before radius and again after it as size1
        /// and count1; each pair keeps its own position in the layout.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
        public Int16 size1;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
        public Int16 count1;
        /// <summary>
        /// rotation_i, rotation_j and rotation_k are three separate vectors stored one after
        /// another, followed by translation.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation i", "", "", "")]
        public RealVector3d rotation_i;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation j", "", "", "")]
        public RealVector3d rotation_j;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rotation k", "", "", "")]
        public RealVector3d rotation_k;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "translation", "", "", "")]
        public RealVector3d translation;
        /// <summary>
        /// name starts as string_id 0 and is the field flagged both read-only and BlockName.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = (string_id)0;

        /// <summary>
        /// material and phantom both start at -1 rather than 0, so a new sphere does not point at
        /// the first entry of phmo_materials_block or phantoms_block; the two-byte skip between
        /// them keeps phantom at its own offset.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "material", "", "", "")]
        [BlockIndex("phmo_materials_block", null, null)]
        public Int16 material = -1;
        [Padding(PaddingType.Skip, 2)] public byte[] _padding0 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "phantom", "", "", "")]
        [BlockIndex("phantoms_block", null, null)]
        public Int16 phantom = -1;

        /// <summary>
        /// The tail is nine four-byte runs, 36 bytes in all, mixing Padding and Skip kinds; their
        /// count and kinds must stay as they are for the record to keep its size.
        /// </summary>
        [Padding(PaddingType.Padding, 4)] public byte[] _padding1 = new byte[4];
        [Padding(PaddingType.Skip, 4)] public byte[] _padding2 = new byte[4];
        [Padding(PaddingType.Padding, 4)] public byte[] _padding3 = new byte[4];
        [Padding(PaddingType.Skip, 4)] public byte[] _padding4 = new byte[4];
        [Padding(PaddingType.Padding, 4)] public byte[] _padding5 = new byte[4];
        [Padding(PaddingType.Skip, 4)] public byte[] _padding6 = new byte[4];
        [Padding(PaddingType.Skip, 4)] public byte[] _padding7 = new byte[4];
        [Padding(PaddingType.Skip, 4)] public byte[] _padding8 = new byte[4];
        [Padding(PaddingType.Skip, 4)] public byte[] _padding9 = new byte[4];
        /// <summary>
        /// The Int16 base makes this flag field 16 bits wide, and its only defined bit, 0x1, is
        /// labelled unused.
        /// </summary>
        [Flags]
        public enum b_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 0x1,
        };
        };

    /// <summary>
    /// Squad groups form a tree inside one block: parent is a BlockIndex into squad_groups_block
    /// itself, and initial_orders picks an entry of orders_block.
    /// </summary>
    [TagBlockDefinition(36,36,36,0,4,100)]
    public class squad_groups_block
        {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public String32 name;
        /// <summary>
        /// Two 48-byte Useless runs sit on either side of the two indices, and both count toward
        /// the layout.
        /// </summary>
        [Padding(PaddingType.Useless, 48)] public byte[] _padding0 = new byte[48];
        /// <summary>
        /// parent defaults to -1, so a new group has no parent rather than becoming a child of
        /// group 0; initial_orders uses the same default to start unset.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "parent", "", "", "")]
        [BlockIndex("squad_groups_block", null, null)]
        public Int16 parent = -1;
        [EditorMarkUp(EditorMarkUpFlags.None, "initial orders", "", "", "")]
        [BlockIndex("orders_block", null, null)]
        public Int16 initial_orders = -1;
        [Padding(PaddingType.Useless, 48)] public byte[] _padding1 = new byte[48];
        };

    [TagBlockDefinition(100,100,116,0,4,64)]
    public class structure_bsp_background_sound_palette_block
        {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public String32 name;
        [EditorMarkUp(EditorMarkUpFlags.None, "cutoff distance", "", "", "")]
        public float cutoff_distance;
        /// <summary>
        /// scale_flags is a uint bit set, so its bits combine: 0x1 | 0x8 = 0x9 sets both override
        /// default scale and scale with weather intensity.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "scale flags", "", "", "")]
        public b_scale_flags scale_flags;
        /// <summary>
        /// The three scale floats line up with the flag names: bit 0x2 concerns the portal scale,
        /// bit 0x4 the exterior scale, and bit 0x1 the default scale override.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "interior scale", "", "", "")]
        public float interior_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "portal scale", "", "", "")]
        public float portal_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "exterior scale", "", "", "")]
        public float exterior_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "interpolation speed", "1/sec", "", "")]
        public float interpolation_speed;
        /// <summary>
        /// Both sound fields accept only tags of group "lsnd" and start as new TagReference
        /// objects, so they are not null on a fresh entry.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "background sound", "", "", "")]
        [TagReference("lsnd")]
        public TagReference background_sound = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "inside cluster sound", "", "play this only when the player is inside the cluster", "")]
        [TagReference("lsnd")]
        public TagReference inside_cluster_sound = new TagReference();
        /// <summary>
        /// Two separate padding runs, 20 and then 8 bytes, close the record.
        /// </summary>
        [Padding(PaddingType.Padding, 20)] public byte[] _padding0 = new byte[20];
        [Padding(PaddingType.Padding, 8)] public byte[] _padding1 = new byte[8];
        [Flags]
        public enum b_scale_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "override default scale", "", "", "")]
            override_default_scale = 0x1,
            [EditorMarkUp(EditorMarkUpFlags.None, "use adjacent cluster as portal scale", "", "", "")]
            use_adjacent_cluster_as_portal_scale = 0x2,
            [EditorMarkUp(EditorMarkUpFlags.None, "use adjacent cluster as exterior scale", "", "", "")]
            use_adjacent_cluster_as_exterior_scale = 0x4,
            [EditorMarkUp(EditorMarkUpFlags.None, "scale with weather intensity", "", "", "")]
            scale_with_weather_intensity = 0x8,
        };
        };

    /// <summary>
    /// Wraps exactly one global_geometry_section_struct_block, marked with the "SECT" struct tag
    /// and read-only in the editor; it is created along with the entry.
    /// </summary>
    [TagBlockDefinition(68,68,108,0,4,1)]
    public class structure_bsp_cluster_data_block_new
        {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section", "", "", "")]
        [TagStruct("SECT")]
        public global_geometry_section_struct_block section = new global_geometry_section_struct_block();
        };

    /// <summary>
    /// Each entry is a single read-only Int32 with no BlockIndex attribute, so the editor does not
    /// resolve which block it indexes.
    /// </summary>
    [TagBlockDefinition(4,4,4,0,4,32767)]
    public class structure_bsp_debug_info_indices_block
        {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index", "", "", "")]
        public Int32 index;
        };

    /// <summary>
    /// Each debug render line is a segment from point_0 to point_1, tagged with a type, a code and
    /// pad_thai, all read-only, and followed by two bytes of padding.
    /// </summary>
    [TagBlockDefinition(32,32,32,0,4,32767)]
    public class structure_bsp_debug_info_render_line_block
        {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type", "", "", "")]
        public e_type type;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "code", "", "", "")]
        public Int16 code;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pad thai", "", "", "")]
        public Int16 pad_thai;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point 0", "", "", "")]
        public RealPoint3d point_0;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point 1", "", "", "")]
        public RealPoint3d point_1;
        [Padding(PaddingType.Padding, 2)] public byte[] _padding0 = new byte[2];
        /// <summary>
        /// e_type has no Flags attribute, so its values run 0 through 6 as single kinds rather than
        /// bits to combine; the Int16 base keeps the field 16 bits wide.
        /// </summary>
        public enum e_type : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "fog plane boundary edge", "", "", "")]
            fog_plane_boundary_edge = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "fog plane internal edge", "", "", "")]
            fog_plane_internal_edge = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "fog zone floodfill", "", "", "")]
            fog_zone_floodfill = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "fog zone cluster centroid", "", "", "")]
            fog_zone_cluster_centroid = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "fog zone cluster geometry", "", "", "")]
            fog_zone_cluster_geometry = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "fog zone portal centroid", "", "", "")]
            fog_zone_portal_centroid = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "fog zone portal geometry", "", "", "")]
            fog_zone_portal_geometry = 6,
        };
        };

    /// <summary>
    /// A leaf names its cluster and a run of surface references: surface_reference_count entries
    /// starting at first_surface_reference_index, so a count of 3 from index 10 covers entries 10,
    /// 11 and 12. The start is 32-bit but the count is 16-bit, so one leaf's run cannot exceed
    /// 32767 entries. No BlockIndex is attached, so these numbers are not range-checked against
    /// another block here.
    /// </summary>
    [TagBlockDefinition(8,8,8,1,4,65536)]
    public class structure_bsp_leaf_block
        {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cluster", "", "", "")]
        public Int16 cluster;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "surface reference count", "", "", "")]
        public Int16 surface_reference_count;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first surface reference index", "", "", "")]
        public Int32 first_surface_reference_index;
        };

    /// <summary>
    /// strip_index and lightmap_triangle_index are 16-bit while bsp_node_index is 32-bit; none
    /// carries a BlockIndex attribute, so all three stay plain read-only numbers in the editor.
    /// </summary>
    [TagBlockDefinition(8,8,8,1,4,262144)]
    public class structure_bsp_surface_reference_block
        {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "strip index", "", "", "")]
        public Int16 strip_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "lightmap triangle index", "", "", "")]
        public Int16 lightmap_triangle_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp node index", "", "", "")]
        public Int32 bsp_node_index;
        };

    [TagBlockDefinition(136,136,152,0,4,32)]
    public class structure_bsp_weather_palette_block
        {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public String32 name;
        [EditorMarkUp(EditorMarkUpFlags.None, "wind direction", "", "", "")]
        public RealVector3d wind_direction;
        [EditorMarkUp(EditorMarkUpFlags.None, "wind magnitude", "", "", "")]
        public float wind_magnitude;
        /// <summary>
        /// wind_scale_function is stored as a fixed String32 text field rather than as a tag
        /// reference.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "wind scale function", "", "", "")]
        public String32 wind_scale_function;
        /// <summary>
        /// weather_system accepts only "weat" tags and wind accepts only "wind" tags; both start as
        /// new TagReference objects.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "weather system", "", "", "")]
        [TagReference("weat")]
        public TagReference weather_system = new TagReference();
        /// <summary>
        /// Padding runs of 2, 2 and 32 bytes sit between weather_system and wind, and a further 4
        /// bytes end the record; removing any of them shifts wind and everything after it.
        /// </summary>
        [Padding(PaddingType.Padding, 2)] public byte[] _padding0 = new byte[2];
        [Padding(PaddingType.Padding, 2)] public byte[] _padding1 = new byte[2];
        [Padding(PaddingType.Padding, 32)] public byte[] _padding2 = new byte[32];
        [EditorMarkUp(EditorMarkUpFlags.None, "wind", "", "", "")]
        [TagReference("wind")]
        public TagReference wind = new TagReference();
        [Padding(PaddingType.Padding, 4)] public byte[] _padding3 = new byte[4];
        };

    /// <summary>
    /// Each style palette entry is a single reference limited to "styl" tags, and that same
    /// reference is the field marked BlockName for the entry.
    /// </summary>
    [TagBlockDefinition(8,8,16,0,4,50)]
    public class style_palette_block
        {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "reference", "", "", "")]
        [TagReference("styl")]
        public TagReference reference = new TagReference();
        };
    }
