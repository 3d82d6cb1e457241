/*
 * Defines the serialized layout of one water definition. Its fields are reflection, refraction,
 * sun spot and horizon colors, sun specular power, bump and fresnel scales, sun heading and pitch,
 * fov, aspect, height, farz and rotate offset. Then come a 2D center and extents, a fog near/far
 * pair and a dynamic height bias, followed by a shad reference, a block of water geometry sections
 * and a BLOK geometry info struct. Each serialized field's EditorMarkUp label is its display name,
 * and only geometry_block_info is marked ReadOnly.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

using GameToolsDotNet;
using GameToolsDotNet.Rendering;
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using GameToolsDotNet.Bitmaps;
using Force.Crc32;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using ImGuiNET;

namespace Mutation.Halo.TagGroups.Tags
    {
    [TagBlockDefinition(172, 180, 188, 0, 4, 1)]
    public class global_water_definitions_block
    {
        /// <summary>
        /// Marked NonTagField and given no initializer, so it is null on a new instance until
        /// something assigns it; code that reads it has to allow for null.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public global_geometry_section_struct_block render_data; // postprocessed ONLY
        [EditorMarkUp(EditorMarkUpFlags.None, "sun spot color", "", "", "")]
        public RealColorRgb sun_spot_color;
        [EditorMarkUp(EditorMarkUpFlags.None, "reflection tint", "", "", "")]
        public RealColorRgb reflection_tint;
        [EditorMarkUp(EditorMarkUpFlags.None, "refraction tint", "", "", "")]
        public RealColorRgb refraction_tint;
        [EditorMarkUp(EditorMarkUpFlags.None, "horizon color", "", "", "")]
        public RealColorRgb horizon_color;
        [EditorMarkUp(EditorMarkUpFlags.None, "sun specular power", "", "", "")]
        public float sun_specular_power;
        [EditorMarkUp(EditorMarkUpFlags.None, "reflection bump scale", "", "", "")]
        public float reflection_bump_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "refraction bump scale", "", "", "")]
        public float refraction_bump_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "fresnel scale", "", "", "")]
        public float fresnel_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "sun dir heading", "", "", "")]
        public float sun_dir_heading;
        [EditorMarkUp(EditorMarkUpFlags.None, "sun dir pitch", "", "", "")]
        public float sun_dir_pitch;
        [EditorMarkUp(EditorMarkUpFlags.None, "fov", "", "", "")]
        public float fov;
        [EditorMarkUp(EditorMarkUpFlags.None, "aspect", "", "", "")]
        public float aspect;
        [EditorMarkUp(EditorMarkUpFlags.None, "height", "", "", "")]
        public float height;
        [EditorMarkUp(EditorMarkUpFlags.None, "farz", "", "", "")]
        public float farz;
        [EditorMarkUp(EditorMarkUpFlags.None, "rotate_offset", "", "", "")]
        public float rotate_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "center", "", "", "")]
        public RealVector2d center;
        [EditorMarkUp(EditorMarkUpFlags.None, "extents", "", "", "")]
        public RealVector2d extents;
        [EditorMarkUp(EditorMarkUpFlags.None, "fog near", "", "", "")]
        public float fog_near;
        [EditorMarkUp(EditorMarkUpFlags.None, "fog far", "", "", "")]
        public float fog_far;
        [EditorMarkUp(EditorMarkUpFlags.None, "dynamic_height_bias", "", "", "")]
        public float dynamic_height_bias;
        /// <summary>
        /// The attribute ties this reference to the shad group; the field starts as an empty
        /// TagReference object, so it is not null on a fresh instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "shader", "", "", "")]
        [TagReference("shad")]
        public TagReference shader = new TagReference();
        /// <summary>
        /// Created empty rather than null, so entries can be added at once; a count of zero means
        /// the definition has no geometry sections.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "section", "", "", "")]
        public tag_block<water_geometry_section_block> section = new tag_block<water_geometry_section_block>();
        /// <summary>
        /// Embedded inline as a BLOK struct rather than held as a block, and the only marked-up
        /// field here that the editor shows as read-only.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "")]
        [TagStruct("BLOK")]
        public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();
    }
}
