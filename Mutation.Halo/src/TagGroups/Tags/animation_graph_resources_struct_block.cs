/*
 * Holds the shared resources of an animation graph: byte flag sets for inheritance and internal
 * state, a codec pack number, a reference to a parent graph in the jmad group, and five tag_block
 * lists. These lists are what other blocks index into: node indices refer to entries of
 * skeleton_nodes, and sound and effect events give positions in sound_references and
 * effect_references.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(52, 52, 80, 2, 4, 1)]
    public class animation_graph_resources_struct_block
    {
        /// <summary>
        /// Two inheritance bits, 1 and 2, in a byte; being Flags they may be set together.
        /// </summary>
        [Flags()]
        public enum b_inheritance_flags :
            byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "inherit root trans scale only", "", "", "")]
            inherit_root_trans_scale_only = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "inherit for use on player", "", "", "")]
            inherit_for_use_on_player = 2,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "inheritance flags", "", "", "")]
        public b_inheritance_flags inheritance_flags;

        /// <summary>
        /// Internal state bits in a byte; the private_flags field below is ReadOnly, so the editor
        /// shows these but does not let them be changed.
        /// </summary>
        [Flags()]
        public enum b_private_flags :
            byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "prepared for cache", "", "", "")]
            prepared_for_cache = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "imported with codec compressors", "", "", "")]
            imported_with_codec_compressors = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused smelly flag", "", "", "")]
            unused_smelly_flag = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "written to cache", "", "", "")]
            written_to_cache = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "animation data reordered", "", "", "")]
            animation_data_reordered = 32,
        }

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "private flags", "", "", "")]
        public b_private_flags private_flags;

        /// <summary>
        /// An Int16 without initializer, so it starts at 0; it is also ReadOnly in the editor.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animation codec pack", "", "", "")]
        public Int16 animation_codec_pack;

        /// <summary>
        /// An Explanation field with no markup attribute, carrying the heading text GRAPH DATA and
        /// declared just before the graph references.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("GRAPH DATA", "");

        [EditorMarkUp(EditorMarkUpFlags.None, "parent animation graph", "", "", "")]
        [TagReference("jmad")]
        public TagReference parent_animation_graph = new TagReference();

        /// <summary>
        /// Every list is created empty at construction, so none of the five is null on a new
        /// instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "skeleton nodes", "", "", "ABCDCC")]
        public tag_block<animation_graph_node_block> skeleton_nodes = new tag_block<animation_graph_node_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "sound references", "", "", "ABCDCC")]
        public tag_block<animation_graph_sound_reference_block> sound_references =
            new tag_block<animation_graph_sound_reference_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "effect references", "", "", "ABCDCC")]
        public tag_block<animation_graph_effect_reference_block> effect_references = new tag_block<animation_graph_effect_reference_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "blend screens", "", "", "ABCDCC")]
        public tag_block<animation_blend_screen_block> blend_screens = new tag_block<animation_blend_screen_block>();

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animations", "", "", "ABCDCC")]
        public tag_block<animation_pool_block> animations = new tag_block<animation_pool_block>();
    }
}
