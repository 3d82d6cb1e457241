/*
 * Declares four object-related tag block layouts. object_function_block links an imported and an
 * exported string id through a mapping function, with flags and a minimum value that, by their
 * editor notes, decide when the function is active. turn_off_with and scale_by refer to other
 * functions by string id. object_attachment_block and object_widget_block each hold a tag
 * reference whose attribute uses "****" instead of a four-letter group. old_object_function_block
 * keeps one unnamed string id followed by 0x4C padding bytes.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x20, 0x210, 0x24, 0x00, 0x04, 0x100)]
    public class object_function_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// Stored as UInt32; the four bits are 1, 2, 4 and 8, so invert together with
        /// random_time_offset is 1 | 8 = 9.
        /// </summary>
        [Flags]
        public enum b_flags : UInt32
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "invert", "", "result of function is one minus actual result", "")]
            invert = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "mapping does not controls active", "", "the curve mapping can make the function active/inactive", "")]
            mapping_does_not_controls_active = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "always active", "", "function does not deactivate when at or below lower bound", "")]
            always_active = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "random time offset", "", "function offsets periodic function input by random value between 0 and 1", "")]
            random_time_offset = 1 << 3,
        }

        /// <summary>
        /// By its note, a value of 0 turns this threshold off, while a nonzero value must be
        /// exceeded by the mapped result before the function is active.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "min value", "", "function must exceed this value (after mapping) to be active 0. means do nothing", "")]
        public float min_value;
        [EditorMarkUp(EditorMarkUpFlags.None, "import name", "", "", "")]
        public string_id import_name = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "export name", "", "", "")]
        public string_id export_name = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "turn off with", "", "if the specified function is off, so is this function", "")]
        public string_id turn_off_with = (string_id)0;
        /// <summary>
        /// The nested mapping function is created up front, so default_function1 is not null on a
        /// new block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "default function", "", "", "")]
        [TagStruct("MAPP")]
        public mapping_function_block default_function1 = new mapping_function_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "scale by", "", "", "")]
        public string_id scale_by = (string_id)0;
    }

    [TagBlockDefinition(0x18, 0x18C, 0x20, 0x00, 0x04, 0x10)]
    public class object_attachment_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "marker", "", "", "")]
        public string_id marker;
        [EditorMarkUp(EditorMarkUpFlags.None, "change color", "", "", "")]
        public e_change_color change_color;
        /// <summary>
        /// The Int16 values 0 to 4 select either no color change or one of four color slots.
        /// </summary>
        public enum e_change_color : Int16
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "primary", "", "", "")]
            primary = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "secondary", "", "", "")]
            secondary = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "tertiary", "", "", "")]
            tertiary = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "quaternary", "", "", "")]
            quaternary = 4,
        }

        /// <summary>
        /// This is the only field in the block flagged BlockName instead of None.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "type", "", "", "")]
        [TagReference("****")]
        public TagReference type = new TagReference();
        /// <summary>
        /// Two runs of padding follow the reference: four Useless bytes and then two Padding bytes,
        /// each array sized to match its attribute.
        /// </summary>
        [Padding(PaddingType.Useless, 0x04)]
        public byte[] _padding0 = new byte[0x04];
        [Padding(PaddingType.Padding, 0x02)]
        public byte[] _padding1 = new byte[0x02];
        [EditorMarkUp(EditorMarkUpFlags.None, "primary scale", "", "", "")]
        public string_id primary_scale = (string_id)0;
        [EditorMarkUp(EditorMarkUpFlags.None, "secondary scale", "", "", "")]
        public string_id secondary_scale = (string_id)0;
        /// <summary>
        /// Eight Useless bytes end the block after the two scale string ids.
        /// </summary>
        [Padding(PaddingType.Useless, 0x08)]
        public byte[] _padding2 = new byte[0x08];
    }

    [TagBlockDefinition(0x08, 0x08, 0x10, 0x00, 0x04, 0x04)]
    public class object_widget_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "type", "", "", "")]
        [TagReference("****")]
        public TagReference type = new TagReference();
        /// <summary>
        /// Sixteen Useless bytes follow the single reference; the array length matches the
        /// attribute's 0x10.
        /// </summary>
        [Padding(PaddingType.Useless, 0x10)]
        public byte[] _padding0 = new byte[0x10];
    }

    [TagBlockDefinition(0x50, 0xCC, 0x50, 0x00, 0x04, 0x04)]
    public class old_object_function_block
    {
        public string_id _noNameField0;
        /// <summary>
        /// 0x4C is 76 bytes, which follow the single string_id.
        /// </summary>
        [Padding(PaddingType.Padding, 0x4C)]
        public byte[] _padding0 = new byte[0x4C];
    }
}
