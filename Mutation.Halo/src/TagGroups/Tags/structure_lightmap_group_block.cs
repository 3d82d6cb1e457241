/*
 * Lays out one lightmap group: a type and flags, a structure checksum, two palette lists, a bitmap
 * reference, then cluster, instance and scenery lists of geometry, render info and bucket
 * references. Several row types are shared: lightmap_geometry_section_block backs both clusters
 * and poop definitions, lightmap_geometry_render_info_block backs both cluster and instance render
 * info, and lightmap_instance_bucket_reference_block backs both instance and scenery object bucket
 * references. Changing one of these row types therefore changes every list that uses it. Only the
 * lighting environments list is read-only.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(104, 104, 156, 0, 4, 256)]
    public class structure_lightmap_group_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;
        /// <summary>
        /// Backed by short, so it takes the same 2 bytes as the field. Only normal (0) is named;
        /// any other number is still a legal value of the enum type, but it has no name.
        /// </summary>
        public enum e_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "normal", "", "", "")] normal = 0,
        };

        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// Marked [Flags] so values combine bitwise: 1 is unused, 2 is postprocessed, 3 means both
        /// are set, and 0 means neither.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")] unused = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "postprocessed", "", "", "")] postprocessed = 2,
        };

        /// <summary>
        /// A plain 32-bit int; nothing in this layout computes it from the other fields.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "structure checksum", "", "", "")]
        public int structure_checksum;

        /// <summary>
        /// Both palette lists use the same row type, a 1024-byte color palette.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "section palette", "", "", "")]
        public tag_block<structure_lightmap_palette_color_block> section_palette = new tag_block<structure_lightmap_palette_color_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "writable palettes", "", "", "")]
        public tag_block<structure_lightmap_palette_color_block> writable_palettes = new tag_block<structure_lightmap_palette_color_block>();

        /// <summary>
        /// The reference attribute tags this field with the bitm group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap group", "", "", "")]
        [TagReference("bitm")]
        public TagReference bitmap_group = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "clusters", "", "", "")]
        public tag_block<lightmap_geometry_section_block> clusters = new tag_block<lightmap_geometry_section_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "cluster render info", "", "", "")]
        public tag_block<lightmap_geometry_render_info_block> cluster_render_info = new tag_block<lightmap_geometry_render_info_block>();

        /// <summary>
        /// Uses the same section row type as clusters, so both lists share one layout of SINF, BLOK
        /// and cache data.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "poop definitions", "", "", "")]
        public tag_block<lightmap_geometry_section_block> poop_definitions = new tag_block<lightmap_geometry_section_block>();

        /// <summary>
        /// The only ReadOnly field in the group, so the editor shows the lighting environments but
        /// does not offer them for changes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "lighting environments", "", "", "")]
        public tag_block<structure_lightmap_lighting_environment_block> lighting_environments = new tag_block<structure_lightmap_lighting_environment_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "geometry buckets", "", "", "")]
        public tag_block<lightmap_vertex_buffer_bucket_block> geometry_buckets = new tag_block<lightmap_vertex_buffer_bucket_block>();

        /// <summary>
        /// Shares its row type with cluster render info: 4 bytes holding a bitmap index and a
        /// palette index.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "instance render info", "", "", "")]
        public tag_block<lightmap_geometry_render_info_block> instance_render_info = new tag_block<lightmap_geometry_render_info_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "instance bucket refs", "", "", "")]
        public tag_block<lightmap_instance_bucket_reference_block> instance_bucket_refs = new tag_block<lightmap_instance_bucket_reference_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "scenery object info", "", "", "")]
        public tag_block<lightmap_scenery_object_info_block> scenery_object_info = new tag_block<lightmap_scenery_object_info_block>();

        /// <summary>
        /// Uses the same bucket reference row type as instance bucket refs.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "scenery object bucket refs", "", "", "")]
        public tag_block<lightmap_instance_bucket_reference_block> scenery_object_bucket_refs = new tag_block<lightmap_instance_bucket_reference_block>();
    }
}
