/*
 * Declares the editable layout of one shader pass implementation: a flag word and three selectors
 * (channels, alpha blend, depth), all Int16-backed, set the pass's fixed choices, while child tag
 * blocks hold texture stages, vertex shader constants and one list per category of render state.
 * Two tag references point at a vertex shader (group vrtx) and a pixel shader (group pixl), and a
 * pixel shader code field stays in place although its label says it is no longer used. Each field
 * other than the two Explanation fields carries either an EditorMarkUp label or a Padding kind and
 * size. Each padding array is allocated at exactly the size its attribute states. The Explanation
 * fields carry label text, VERTEX SHADER and STATE, between groups of fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(0x74, 0x74, 0xB8, 0x0, 0x4, 0x20)]
public class shader_pass_implementation_block
    {
    /// <summary>
    /// Bit flags stored in an Int16, so the two values combine: delete from cache file plus
    /// critical gives 0b0011, which is 3.
    /// </summary>
    [Flags] public enum b_flags : Int16
        {
        [EditorMarkUp(EditorMarkUpFlags.None, "delete from cache file", "", "", "")] delete_from_cache_file = 0b0001,
        [EditorMarkUp(EditorMarkUpFlags.None, "critical", "", "", "")] critical = 0x0002
        }
    /// <summary>
    /// Starts at 0, meaning neither flag is set.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
    public b_flags flags = 0;
        /// <summary>
        /// Unlike the flags, a single value applies at a time; custom is the last one, 3.
        /// </summary>
        public enum e_channels : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "all", "", "", "")] all= 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "color only", "", "", "")] color_only = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "alpha only", "", "", "")] alpha_only = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "custom", "", "", "")] custom = 3
        }
    /// <summary>
    /// Defaults to (e_channels)0, which is all.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "channels", "", "", "")]
    public e_channels channels = (e_channels)0;
        /// <summary>
        /// Eight blend choices numbered 0 through 7, with custom last at 7.
        /// </summary>
        public enum e_alpha_blend : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "disabled", "", "", "")] disabled = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "add", "", "", "")] add = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "multiply", "", "", "")] multiply = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "add src times dstalpha", "", "", "")] add_src_times_dstalpha = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "add src times srcalpha", "", "", "")] add_src_times_srcalpha = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "add dst times srcalpha inverse", "", "", "")] add_dst_times_srcalpha_inverse = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "alpha blend", "", "", "")] alpha_blend = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "custom", "", "", "")] custom = 7
        }
    /// <summary>
    /// Defaults to 0, which is disabled.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "alpha-blend", "", "", "")]
    public e_alpha_blend alpha_blend = (e_alpha_blend)0;
        /// <summary>
        /// Five depth choices, 0 through 4; custom is 4.
        /// </summary>
        public enum e_depth : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "disabled", "", "", "")] disabled = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "default opaque", "", "", "")] default_opaque = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "default opaque write", "", "", "")] default_opaque_write = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "default transparent", "", "", "")] default_transparent = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "custom", "", "", "")] custom = 4
        }
    /// <summary>
    /// Defaults to 0, which is disabled.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "depth", "", "", "")]
    public e_depth depth = (e_depth)0;
    /// <summary>
    /// Two bytes of padding after the four Int16 fields flags, channels, alpha_blend and depth.
    /// </summary>
    [Padding(PaddingType.Padding, 0x2)] public byte[] _padding0 = new byte[0x2];
    /// <summary>
    /// Child list of texture stages, each a shader_pass_texture_block; it starts as a new instance
    /// rather than null.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "textures", "", "", "")] public tag_block<shader_pass_texture_block> textures = new tag_block<shader_pass_texture_block>();
    public Explanation _explanationField0 = new Explanation("VERTEX SHADER", "");
    /// <summary>
    /// The attribute names vrtx as the group tag for this reference.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "vertex shader", "", "", ""), TagReference("vrtx")] public TagReference vertex_shader = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.None, "vs constants", "", "", "")] public tag_block<shader_pass_vertex_shader_constant_block> vs_constants = new tag_block<shader_pass_vertex_shader_constant_block>();
    /// <summary>
    /// Four bytes marked Useless, a different padding kind from the Padding arrays.
    /// </summary>
    [Padding(PaddingType.Useless, 0x4)] public byte[] _padding1 = new byte[0x4];
    /// <summary>
    /// Kept in the layout although labeled no longer used; the attribute passes 0xFFFF with the
    /// label UNSIGNED_SHORT_MAX, plus 0x4.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "pixel shader code [NO LONGER USED]", "", "", ""), TagData(0xFFFF, 0x4, "UNSIGNED_SHORT_MAX")] public TagData pixel_shader_code__no_longer_used = new TagData();
    /// <summary>
    /// Twelve bytes of Useless padding follow the unused pixel shader code.
    /// </summary>
    [Padding(PaddingType.Useless, 0xC)] public byte[] _padding2 = new byte[0xC];
    public Explanation _explanationField1 = new Explanation("STATE", "");
    /// <summary>
    /// Two more bytes of padding lead the state group.
    /// </summary>
    [Padding(PaddingType.Padding, 0x2)] public byte[] _padding3 = new byte[0x2];
    /// <summary>
    /// Each state category has its own child block list, from channel state through constants, each
    /// created as a separate instance.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "channel state", "", "", "")] public tag_block<shader_state_channels_state_block> channel_state = new tag_block<shader_state_channels_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "alpha-blend state", "", "", "")] public tag_block<shader_state_alpha_blend_state_block> alpha_blend_state = new tag_block<shader_state_alpha_blend_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "alpha-test state", "", "", "")] public tag_block<shader_state_alpha_test_state_block> alpha_test_state = new tag_block<shader_state_alpha_test_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "depth state", "", "", "")] public tag_block<shader_state_depth_state_block> depth_state = new tag_block<shader_state_depth_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "cull state", "", "", "")] public tag_block<shader_state_cull_state_block> cull_state = new tag_block<shader_state_cull_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "fill state", "", "", "")] public tag_block<shader_state_fill_state_block> fill_state = new tag_block<shader_state_fill_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "misc state", "", "", "")] public tag_block<shader_state_misc_state_block> misc_state = new tag_block<shader_state_misc_state_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "constants", "", "", "")] public tag_block<shader_state_constant_block> constants = new tag_block<shader_state_constant_block>();
    /// <summary>
    /// The pixel shader reference comes after the state lists; its attribute names pixl as the
    /// group tag.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "pixel shader", "", "", ""), TagReference("pixl")] public TagReference pixel_shader = new TagReference();
    /// <summary>
    /// 0xE0 (224) bytes of Useless padding close the block.
    /// </summary>
    [Padding(PaddingType.Useless, 0xE0)] public byte[] _padding4 = new byte[0xE0];
    }
