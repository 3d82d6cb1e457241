/*
 * Declares the field layout of a user-interface list skin tag and of its animation reference block
 * as plain classes, with attributes giving editor labels, padding sizes and reference targets. The
 * top-level class derives from TagInstance and holds flags, two arrow offsets, an arrows bitmap
 * reference and several tag_block collections of child records. Field initializers create every
 * array, reference and block list up front.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(0x3C, 0x3C, 0x58, 0, "skin", "", "user_interface_list_skin_definition"),
    TagBlockDefinition(0x3C, 0x3C, 0x58, 0x0, 0x4, 0x1)]
    public class user_interface_list_skin_definition_block : TagInstance
    {
        /// <summary>
        /// Nothing is set here, because the field initializers already create each padding array,
        /// TagReference and tag_block, so none is null after construction.
        /// </summary>
        public user_interface_list_skin_definition_block()
        {
        }

        /// <summary>
        /// Only bit 0x1 has a name, and a value of 0 means no flags are set.
        /// </summary>
        [Flags]
        public enum b_list_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")] 
            unused = 0x1,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "list flags", "", "", "")]
        public b_list_flags list_flags;

        /// <summary>
        /// The hint text measures this offset from the bottom-left corner of the first list item.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "up-arrows offset", "from bot-left of 1st item", "", "")]
        public Point2d up_arrows_offset;

        [EditorMarkUp(EditorMarkUpFlags.None, "down-arrows offset", "from bot-left of 1st item", "", "")]
        public Point2d down_arrows_offset;

        /// <summary>
        /// The array length of 8 matches the size in the Padding attribute, so changing one without
        /// the other puts them out of step.
        /// </summary>
        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding0 = new byte[8];

        /// <summary>
        /// The TagReference attribute limits this reference to the bitm group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "arrows bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference arrows_bitmap = new TagReference();

        [Padding(PaddingType.Useless, 32)]
        public byte[] _padding1 = new byte[32];

        /// <summary>
        /// This field holds no tag data, only editor text giving the index order of
        /// item_animations, so entry 0 is focused and entry 6 is focused back to hovered.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Item Animations", "Animations ordered as follows:\n" +
            "0) list item focused\n" +
            "1) list item unfocused\n" +
            "2) list item ambient\n" +
            "3) list item hovered\n" +
            "4) list item unhovered\n" +
            "5) list item clicked (hovered->focused)\n" +
            "6) list item unfocused back to hovered state (focused->hovered)\n");

        [EditorMarkUp(EditorMarkUpFlags.None, "item animations", "", "", "")]
        public tag_block<single_animation_reference_block> item_animations = new tag_block<single_animation_reference_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "text blocks", "", "", "")]
        public tag_block<text_block_reference_block> text_blocks = new tag_block<text_block_reference_block>();

        /// <summary>
        /// This note applies to bitmap_blocks below, whose top-left position is read as bottom-left
        /// in this tag.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("NOTE:", "the bitmap block top-left is actually bottom-left here in list skin land!");

        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap blocks", "", "", "")]
        public tag_block<bitmap_block_reference_block> bitmap_blocks = new tag_block<bitmap_block_reference_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "hud blocks", "", "", "")]
        public tag_block<hud_block_reference_block> hud_blocks = new tag_block<hud_block_reference_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "player blocks", "", "", "")]
        public tag_block<player_block_reference_block> player_blocks = new tag_block<player_block_reference_block>();
    }

    /// <summary>
    /// Unlike the skin class, this block does not derive from TagInstance and only appears as
    /// entries of item_animations.
    /// </summary>
    [TagBlockDefinition(0x10, 0x10, 0x14, 0x0, 0x4, 0x7)]
    public class single_animation_reference_block
    {
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")] unused
            = 0x1,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        /// <summary>
        /// This is a signed count in milliseconds.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "animation period", "milliseconds", "", "")]
        public int animation_period;

        [EditorMarkUp(EditorMarkUpFlags.None, "keyframes", "", "", "")]
        public tag_block<screen_animation_keyframe_reference_block> keyframes = new tag_block<screen_animation_keyframe_reference_block>();
    }
}
