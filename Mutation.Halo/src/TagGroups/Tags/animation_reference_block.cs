/*
 * Holds one element of an animation reference list as pure data: a flags word, three millisecond
 * periods, a looping style, and three keyframe lists. Each keyframe list is introduced by an
 * Explanation and surrounded by padding byte arrays. The class has no methods, so the order of its
 * field declarations is the only sequence it defines. All three keyframe lists hold
 * screen_animation_keyframe_reference_block elements and are created in their initialisers, so
 * none is null on a new instance.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags{

	/// <summary>
	/// On a new instance, flags, the three periods and the looping style all start at zero, because
	/// C# zero-initialises fields with no initialiser. Zero means no flag bit set, and zero is the
	/// style member labelled NONE.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinitionAttribute(44, 44, 56, 0, 4, 64)]
    public class animation_reference_block
    {
        /// <summary>
        /// Only bit value 1 is named. FlagsAttribute lets values combine bitwise, and any other set
        /// bit, such as 2, still fits the uint but has no name.
        /// </summary>
        [System.FlagsAttribute()]
        public enum b_flags : uint
        {

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"unused", @"", @"", @"")]
            unused = 1,

        }

        /// <summary>
        /// Backed by short, and only 0 to 3 are named. A cast such as
        /// (e_ambient_animation_looping_style)5 compiles but matches no member.
        /// </summary>
        public enum e_ambient_animation_looping_style : short
        {

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"NONE", @"", @"", @"")]
            none = 0,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"reverse loop", @"", @"", @"")]
            reverse_loop = 1,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"loop", @"", @"", @"")]
            loop = 2,

            [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"don't loop", @"", @"", @"")]
            don_t_loop = 3,

        }

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"flags", @"", @"", @"")]
        public b_flags flags;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"animation period", @"milliseconds", @"", @"")]
        public int animation_period;

        /// <summary>
        /// The three period fields share the same label and "milliseconds" text, so only the suffix
        /// C# needs for distinct names tells them apart. As int, each reaches 2,147,483,647 ms,
        /// about 24.8 days.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"animation period", @"milliseconds", @"", @"")]
        public int animation_period1;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"animation period", @"milliseconds", @"", @"")]
        public int animation_period2;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"ambient animation looping style", @"", @"", @"")]
        public e_ambient_animation_looping_style ambient_animation_looping_style;

        /// <summary>
        /// Explanation fields carry no markup attribute, and each is declared just before the
        /// keyframe list it titles.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Primary Intro Transition", "Defines the primary intro transitional animation");

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"keyframes", @"", @"", @"")]
        public tag_block<screen_animation_keyframe_reference_block> keyframes = new tag_block<screen_animation_keyframe_reference_block>();

        /// <summary>
        /// Each padding attribute count equals its array length, 4 here and 12 next. Changing one
        /// without the other leaves them disagreeing.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.PaddingAttribute(Mutation.Halo.TagGroups.Attributes.PaddingType.Useless, 4)]
        public byte[] _padding0 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.PaddingAttribute(Mutation.Halo.TagGroups.Attributes.PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[12];

        public Explanation _explanationField1 = new Explanation("Primary Outro Transition", "Defines the primary outro transitional animation");

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"keyframes", @"", @"", @"")]
        public tag_block<screen_animation_keyframe_reference_block> keyframes1 = new tag_block<screen_animation_keyframe_reference_block>();

        [Mutation.Halo.TagGroups.Attributes.PaddingAttribute(Mutation.Halo.TagGroups.Attributes.PaddingType.Useless, 4)]
        public byte[] _padding2 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.PaddingAttribute(Mutation.Halo.TagGroups.Attributes.PaddingType.Useless, 12)]
        public byte[] _padding3 = new byte[12];

        public Explanation _explanationField2 = new Explanation("Ambient Animation", "Defines the ambient animation");

        /// <summary>
        /// The ambient group is laid out differently from the intro and outro groups. Two
        /// Padding-type bytes come before its keyframes and one 16-byte Useless array follows,
        /// where the other groups have 4 plus 12 Useless bytes after.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.PaddingAttribute(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 2)]
        public byte[] _padding4 = new byte[2];

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUpAttribute(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, @"keyframes", @"", @"", @"")]
        public tag_block<screen_animation_keyframe_reference_block> keyframes2 = new tag_block<screen_animation_keyframe_reference_block>();

        [Mutation.Halo.TagGroups.Attributes.PaddingAttribute(Mutation.Halo.TagGroups.Attributes.PaddingType.Useless, 16)]
        public byte[] _padding5 = new byte[16];
    }
}
