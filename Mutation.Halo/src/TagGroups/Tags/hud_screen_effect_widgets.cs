/*
 * Describes one HUD screen-effect widget entry as plain fields, each with attributes that give its
 * editor label, its tag-group reference or its nested struct type. The widget holds an anchor,
 * three per-screen-size sequence indices and offsets, bitmap and screen-effect references, and a
 * nested struct that carries the half- and quarter-screen effect references that pair with the
 * fullscreen one. Nested structs and references start as new instances, so a freshly built entry
 * has none of these members null.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x50, 0xCC, 0x70, 0x00, 0x04, 0x04)]
    public class hud_screen_effect_widgets
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "anchor", "", "", "")]
        public e_anchor anchor;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// A [Flags] enum with a single bit, unused, whose value is 1, so flags is either 0 or 1
        /// among named values.
        /// </summary>
        [Flags]
        public enum b_flags : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 1 << 0,
        }
        public enum e_anchor : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "health and shield", "", "", "")]
            health_and_shield = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon hud", "", "", "")]
            weapon_hud = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor", "", "", "")]
            motion_sensor = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "scoreboard", "", "", "")]
            scoreboard = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "crosshair", "", "", "")]
            crosshair = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "lock-on target", "", "", "")]
            lock_on_target = 5,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen sequence index", "", "", "")]
        public byte fullscreen_sequence_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen sequence index", "", "", "")]
        public byte halfscreen_sequence_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen sequence index", "", "", "")]
        public byte quarterscreen_sequence_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen offset", "", "", "")]
        public Point2d fullscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen offset", "", "", "")]
        public Point2d halfscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen offset", "", "", "")]
        public Point2d quarterscreen_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "name", "", "", "")]
        public string_id name = (string_id)0;
        [TagStruct("hwis")]
        public hud_widget_inputs_struct_block _noNameField0 = new hud_widget_inputs_struct_block();
        [TagStruct("hwsd")]
        public hud_widget_state_definition_struct_block _noNameField1 = new hud_widget_state_definition_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference bitmap = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "fullscreen screen effect", "", "", "")]
        [TagReference("egor")]
        public TagReference fullscreen_screen_effect = new TagReference();
        /// <summary>
        /// waa holds the halfscreen and quarterscreen effect references, both limited to the "egor"
        /// group like fullscreen_screen_effect, so each of the three screen sizes has one effect
        /// reference.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "waa", "", "", "")]
        [TagStruct("sebs")]
        public screen_effect_bonus_struct_block waa = new screen_effect_bonus_struct_block();
        /// <summary>
        /// The array length matches the single byte given in the Padding attribute, so the two must
        /// change together.
        /// </summary>
        [Padding(PaddingType.Padding, 0x01)]
        public byte[] _padding0 = new byte[0x01];
    }

    /// <summary>
    /// Holds only two "egor" references, and the "sebs" TagStruct key on the widget's waa field
    /// points here.
    /// </summary>
    [TagBlockDefinition(0x10, 0x10, 0x20, 0x01, 0x04, 0x01)]
    public class screen_effect_bonus_struct_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "halfscreen screen effect", "", "", "")]
        [TagReference("egor")]
        public TagReference halfscreen_screen_effect = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "quarterscreen screen effect", "", "", "")]
        [TagReference("egor")]
        public TagReference quarterscreen_screen_effect = new TagReference();
    }
}
