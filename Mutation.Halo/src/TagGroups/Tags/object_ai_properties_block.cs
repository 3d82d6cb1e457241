/*
 * Describes the AI-facing properties of an object as one tag block. It holds a set of 32-bit AI
 * flags, a 16-bit size class, a 16-bit leap jump speed, a string id naming the AI type and four
 * trailing padding bytes. Each enum member carries an editor label through EditorMarkUp, and that
 * label can differ from the member name, as with "NONE" for none.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x10, 0x8C, 0x10, 0x00, 0x04, 0x01)]
    public class object_ai_properties_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "ai flags", "", "", "")]
        public b_ai_flags ai_flags;
        /// <summary>
        /// The flags combine bitwise, so detroyable_cover with dynamic_cover is 1 | 4 = 5, and
        /// pathfinding_ignore_when_dead is the bit with value 2.
        /// </summary>
        [Flags]
        public enum b_ai_flags : UInt32
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "detroyable cover", "", "", "")]
            detroyable_cover = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "pathfinding ignore when dead", "", "", "")]
            pathfinding_ignore_when_dead = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "dynamic cover", "", "", "")]
            dynamic_cover = 1 << 2,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "ai size", "", "", "")]
        public e_ai_size ai_size;
        public enum e_ai_size : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
            @default = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "tiny", "", "", "")]
            tiny = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "small", "", "", "")]
            small = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")]
            medium = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "large", "", "", "")]
            large = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "huge", "", "", "")]
            huge = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "immobile", "", "", "")]
            immobile = 6,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "leap jump speed", "", "", "")]
        public e_leap_jump_speed leap_jump_speed;
        /// <summary>
        /// The named speeds run from 0 (none) to 7 (infinite), in order of increasing height, from
        /// down to tower.
        /// </summary>
        public enum e_leap_jump_speed : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "down", "", "", "")]
            down = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "step", "", "", "")]
            step = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "crouch", "", "", "")]
            crouch = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "stand", "", "", "")]
            stand = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "storey", "", "", "")]
            storey = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "tower", "", "", "")]
            tower = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "infinite", "", "", "")]
            infinite = 7,
        }

        /// <summary>
        /// Starts at string id 0 until a name is assigned.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "ai type name", "", "used for combat dialogue, etc.", "")]
        public string_id ai_type_name = (string_id)0;
        /// <summary>
        /// The array length must stay equal to the 0x04 in the Padding attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 0x04)]
        public byte[] _padding0 = new byte[0x04];
    }
}
