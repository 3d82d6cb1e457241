/*
 * Declares the read-only editor layouts for debug data. A root block holds lists of cluster, fog
 * plane and fog zone entries. Each entry in turn holds render lines and several lists of int
 * indices that point across those lists. Every list and padding array is created in its field
 * initializer, so each new instance starts with its own empty lists and zeroed padding. Cluster
 * entries also carry two short-backed flag sets, errors and warnings, whose bits combine freely.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Root of the debug data. Its three lists are allocated in their initializers, so a fresh
    /// instance has zero clusters, fog planes and fog zones rather than null lists.
    /// </summary>
    [TagBlockDefinition(88, 88, 100, 0, 4, 1)]
    public class structure_bsp_debug_info_block
    {
        /// <summary>
        /// The array length is 64 to match the Padding attribute; changing one without the other
        /// leaves the declared size and the actual buffer out of step.
        /// </summary>
        [Padding(PaddingType.Padding,64)]
        public byte[] _padding0 = new byte[64];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"clusters")]
        public tag_block<structure_bsp_cluster_debug_info_block> clusters = new tag_block<structure_bsp_cluster_debug_info_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"fog planes")]
        public tag_block<structure_bsp_fog_plane_debug_info_block> fog_planes = new tag_block<structure_bsp_fog_plane_debug_info_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"fog zones")]
        public tag_block<structure_bsp_fog_zone_debug_info_block> fog_zones = new tag_block<structure_bsp_fog_zone_debug_info_block>();
    }

    [TagBlockDefinition(72, 72, 92, 0, 4, 512)]
    public class structure_bsp_cluster_debug_info_block
    {
        /// <summary>
        /// Flag set backed by a short whose bits combine, so a value of 3 means both multiple fog
        /// planes and fog zone collision, and 0 means no error.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"errors")]
        public b_errors errors;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"warnings")]
        public b_warnings warnings;
        [Padding(PaddingType.Padding,28)]
        public byte[] _padding0 = new byte[28];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"lines")]
        public tag_block<structure_bsp_debug_info_render_line_block> lines = new tag_block<structure_bsp_debug_info_render_line_block>();
        /// <summary>
        /// This index list and the three below it share one element type and differ only in field
        /// name and editor label.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"fog plane indices")]
        public tag_block<structure_bsp_debug_info_indices_block> fog_plane_indices = new tag_block<structure_bsp_debug_info_indices_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"visible fog plane indices")]
        public tag_block<structure_bsp_debug_info_indices_block> visible_fog_plane_indices = new tag_block<structure_bsp_debug_info_indices_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"vis-fog omission cluster indices")]
        public tag_block<structure_bsp_debug_info_indices_block> vis_fog_omission_cluster_indices = new tag_block<structure_bsp_debug_info_indices_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"containing fog zone indices")]
        public tag_block<structure_bsp_debug_info_indices_block> containing_fog_zone_indices = new tag_block<structure_bsp_debug_info_indices_block>();

        /// <summary>
        /// Each member is a power of two, so each flag occupies its own bit; a further flag would
        /// need the next unused bit, 8, to stay distinct.
        /// </summary>
        [Flags]
        public enum b_errors:short
        {
            [EditorMarkUp(EditorMarkUpFlags.None,"multiple fog planes")]
            multiple_fog_planes = 1,
            [EditorMarkUp(EditorMarkUpFlags.None,"fog zone collision")]
            fog_zone_collision = 2,
            [EditorMarkUp(EditorMarkUpFlags.None,"fog zone immersion")]
            fog_zone_immersion = 4,
        }

        /// <summary>
        /// Same scheme as the error flags: for example, 6 reads as visible fog cluster omission
        /// plus fog plane missed render-bsp.
        /// </summary>
        [Flags]
        public enum b_warnings:short
        {
            [EditorMarkUp(EditorMarkUpFlags.None,"multiple visible fog planes")]
            multiple_visible_fog_planes = 1,
            [EditorMarkUp(EditorMarkUpFlags.None,"visible fog cluster omission")]
            visible_fog_cluster_omission = 2,
            [EditorMarkUp(EditorMarkUpFlags.None,"fog plane missed render-bsp")]
            fog_plane_missed_render_bsp = 4,
        }
    }

    /// <summary>
    /// Fog plane entry: two int fields come before 24 bytes of padding and three child lists, and
    /// each list is allocated empty.
    /// </summary>
    [TagBlockDefinition(56, 56, 68, 0, 4, 127)]
    public class structure_bsp_fog_plane_debug_info_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"fog zone index")]
        public int fog_zone_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"connected plane designator")]
        public int connected_plane_designator;
        [Padding(PaddingType.Padding,24)]
        public byte[] _padding0 = new byte[24];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"lines")]
        public tag_block<structure_bsp_debug_info_render_line_block> lines = new tag_block<structure_bsp_debug_info_render_line_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"intersected cluster indices")]
        public tag_block<structure_bsp_debug_info_indices_block> intersected_cluster_indices = new tag_block<structure_bsp_debug_info_indices_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"inf. extent cluster indices")]
        public tag_block<structure_bsp_debug_info_indices_block> inf__extent_cluster_indices = new tag_block<structure_bsp_debug_info_indices_block>();
    }

    [TagBlockDefinition(64, 64, 80, 0, 4, 127)]
    public class structure_bsp_fog_zone_debug_info_block
    {
        /// <summary>
        /// This field's markup carries a third string after its label, unlike the other fields in
        /// this file.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"media index","scenario fog plane*")]
        public int media_index;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"base fog plane index")]
        public int base_fog_plane_index;
        [Padding(PaddingType.Padding,24)]
        public byte[] _padding0 = new byte[24];
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"lines")]
        public tag_block<structure_bsp_debug_info_render_line_block> lines = new tag_block<structure_bsp_debug_info_render_line_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"immersed cluster indices")]
        public tag_block<structure_bsp_debug_info_indices_block> immersed_cluster_indices = new tag_block<structure_bsp_debug_info_indices_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"bounding fog plane indices")]
        public tag_block<structure_bsp_debug_info_indices_block> bounding_fog_plane_indices = new tag_block<structure_bsp_debug_info_indices_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"collision fog plane indices")]
        public tag_block<structure_bsp_debug_info_indices_block> collision_fog_plane_indices = new tag_block<structure_bsp_debug_info_indices_block>();
    }
}
