/*
 * Declares the layout of one HUD block-reference entry as a class of public fields with no
 * methods. Each field carries EditorMarkUp display text, and the two references also carry the
 * group tag they expect. The fields run in a fixed declaration order: a uint flag set, a
 * short-backed animation choice, three shorts, a bounds rectangle, then the bitmap and shader
 * references. Only the two reference fields get initializers; the rest take their type defaults on
 * a new instance.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

using System;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The six integer arguments go to TagBlockDefinition unchanged. The third, 52, is the same
	/// figure as the Size note at the end of the class, so a change to the field list touches both
	/// places.
	/// </summary>
	[TagBlockDefinition(36, 36, 52, 0, 4, 64)]
	public class hud_block_reference_block
	{
        #region flags
        /// <summary>
        /// Because of [Flags] and the uint backing, both bits combine in one 32-bit value.
        /// ignore_for_list_skin_size is 1 and needs_valid_rank is 2, so a block with both set
        /// stores 3, and 0 means neither.
        /// </summary>
        [Flags]
		public enum b_flags : uint
		{
            [EditorMarkUp(EditorMarkUpFlags.None, "ignore for list skin size", "", "", "")]
            ignore_for_list_skin_size = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "needs valid rank", "", "", "")]
            needs_valid_rank = 1 << 1
		}

		/// <summary>
		/// A new instance starts at 0, with no flag set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
        #endregion

        #region animation index
        /// <summary>
        /// The enum is backed by short and numbered implicitly from zero, so none is 0 and each
        /// labelled member sits one above its label: _00 is 1, _37 is 38 and _63 is 64. Its 65
        /// members span 0 through 64, so a raw stored value minus one gives the label, and 0 means
        /// none.
        /// </summary>
        public enum e_animation_index : short
		{
            [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
            none,
            [EditorMarkUp(EditorMarkUpFlags.None, "00", "", "", "")]
            _00,
            [EditorMarkUp(EditorMarkUpFlags.None, "01", "", "", "")]
            _01,
            [EditorMarkUp(EditorMarkUpFlags.None, "02", "", "", "")]
            _02,
            [EditorMarkUp(EditorMarkUpFlags.None, "03", "", "", "")]
            _03,
            [EditorMarkUp(EditorMarkUpFlags.None, "04", "", "", "")]
            _04,
            [EditorMarkUp(EditorMarkUpFlags.None, "05", "", "", "")]
            _05,
            [EditorMarkUp(EditorMarkUpFlags.None, "06", "", "", "")]
            _06,
            [EditorMarkUp(EditorMarkUpFlags.None, "07", "", "", "")]
            _07,
            [EditorMarkUp(EditorMarkUpFlags.None, "08", "", "", "")]
            _08,
            [EditorMarkUp(EditorMarkUpFlags.None, "09", "", "", "")]
            _09,
            [EditorMarkUp(EditorMarkUpFlags.None, "10", "", "", "")]
            _10,
            [EditorMarkUp(EditorMarkUpFlags.None, "11", "", "", "")]
            _11,
            [EditorMarkUp(EditorMarkUpFlags.None, "12", "", "", "")]
            _12,
            [EditorMarkUp(EditorMarkUpFlags.None, "13", "", "", "")]
            _13,
            [EditorMarkUp(EditorMarkUpFlags.None, "14", "", "", "")]
            _14,
            [EditorMarkUp(EditorMarkUpFlags.None, "15", "", "", "")]
            _15,
            [EditorMarkUp(EditorMarkUpFlags.None, "16", "", "", "")]
            _16,
            [EditorMarkUp(EditorMarkUpFlags.None, "17", "", "", "")]
            _17,
            [EditorMarkUp(EditorMarkUpFlags.None, "18", "", "", "")]
            _18,
            [EditorMarkUp(EditorMarkUpFlags.None, "19", "", "", "")]
            _19,
            [EditorMarkUp(EditorMarkUpFlags.None, "20", "", "", "")]
            _20,
            [EditorMarkUp(EditorMarkUpFlags.None, "21", "", "", "")]
            _21,
            [EditorMarkUp(EditorMarkUpFlags.None, "22", "", "", "")]
            _22,
            [EditorMarkUp(EditorMarkUpFlags.None, "23", "", "", "")]
            _23,
            [EditorMarkUp(EditorMarkUpFlags.None, "24", "", "", "")]
            _24,
            [EditorMarkUp(EditorMarkUpFlags.None, "25", "", "", "")]
            _25,
            [EditorMarkUp(EditorMarkUpFlags.None, "26", "", "", "")]
            _26,
            [EditorMarkUp(EditorMarkUpFlags.None, "27", "", "", "")]
            _27,
            [EditorMarkUp(EditorMarkUpFlags.None, "28", "", "", "")]
            _28,
            [EditorMarkUp(EditorMarkUpFlags.None, "29", "", "", "")]
            _29,
            [EditorMarkUp(EditorMarkUpFlags.None, "30", "", "", "")]
            _30,
            [EditorMarkUp(EditorMarkUpFlags.None, "31", "", "", "")]
            _31,
            [EditorMarkUp(EditorMarkUpFlags.None, "32", "", "", "")]
            _32,
            [EditorMarkUp(EditorMarkUpFlags.None, "33", "", "", "")]
            _33,
            [EditorMarkUp(EditorMarkUpFlags.None, "34", "", "", "")]
            _34,
            [EditorMarkUp(EditorMarkUpFlags.None, "35", "", "", "")]
            _35,
            [EditorMarkUp(EditorMarkUpFlags.None, "36", "", "", "")]
            _36,
            [EditorMarkUp(EditorMarkUpFlags.None, "37", "", "", "")]
            _37,
            [EditorMarkUp(EditorMarkUpFlags.None, "38", "", "", "")]
            _38,
            [EditorMarkUp(EditorMarkUpFlags.None, "39", "", "", "")]
            _39,
            [EditorMarkUp(EditorMarkUpFlags.None, "40", "", "", "")]
            _40,
            [EditorMarkUp(EditorMarkUpFlags.None, "41", "", "", "")]
            _41,
            [EditorMarkUp(EditorMarkUpFlags.None, "42", "", "", "")]
            _42,
            [EditorMarkUp(EditorMarkUpFlags.None, "43", "", "", "")]
            _43,
            [EditorMarkUp(EditorMarkUpFlags.None, "44", "", "", "")]
            _44,
            [EditorMarkUp(EditorMarkUpFlags.None, "45", "", "", "")]
            _45,
            [EditorMarkUp(EditorMarkUpFlags.None, "46", "", "", "")]
            _46,
            [EditorMarkUp(EditorMarkUpFlags.None, "47", "", "", "")]
            _47,
            [EditorMarkUp(EditorMarkUpFlags.None, "48", "", "", "")]
            _48,
            [EditorMarkUp(EditorMarkUpFlags.None, "49", "", "", "")]
            _49,
            [EditorMarkUp(EditorMarkUpFlags.None, "50", "", "", "")]
            _50,
            [EditorMarkUp(EditorMarkUpFlags.None, "51", "", "", "")]
            _51,
            [EditorMarkUp(EditorMarkUpFlags.None, "52", "", "", "")]
            _52,
            [EditorMarkUp(EditorMarkUpFlags.None, "53", "", "", "")]
            _53,
            [EditorMarkUp(EditorMarkUpFlags.None, "54", "", "", "")]
            _54,
            [EditorMarkUp(EditorMarkUpFlags.None, "55", "", "", "")]
            _55,
            [EditorMarkUp(EditorMarkUpFlags.None, "56", "", "", "")]
            _56,
            [EditorMarkUp(EditorMarkUpFlags.None, "57", "", "", "")]
            _57,
            [EditorMarkUp(EditorMarkUpFlags.None, "58", "", "", "")]
            _58,
            [EditorMarkUp(EditorMarkUpFlags.None, "59", "", "", "")]
            _59,
            [EditorMarkUp(EditorMarkUpFlags.None, "60", "", "", "")]
            _60,
            [EditorMarkUp(EditorMarkUpFlags.None, "61", "", "", "")]
            _61,
            [EditorMarkUp(EditorMarkUpFlags.None, "62", "", "", "")]
            _62,
            [EditorMarkUp(EditorMarkUpFlags.None, "63", "", "", "")]
            _63
		}

		/// <summary>
		/// Like any enum field, this defaults to its zero member, none, until it is assigned.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "animation index", "", "", "")]
		public e_animation_index animation_index;
        #endregion

		/// <summary>
		/// This short and the two after it have no initializer, so they start at 0 on a new
		/// instance.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "intro animation delay milliseconds", "", "", "")]
		public short intro_animation_delay_milliseconds;
		
		[EditorMarkUp(EditorMarkUpFlags.None, "render depth bias", "", "", "")]
		public short render_depth_bias;
		
		[EditorMarkUp(EditorMarkUpFlags.None, "starting bitmap sequence index", "", "", "")]
		public short starting_bitmap_sequence_index;
		
		/// <summary>
		/// Rectangle2d has no initializer here, so it holds that type's default on a new instance.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bounds", "", "", "")]
		public Rectangle2d bounds;
		
		/// <summary>
		/// Creating the TagReference up front means a new block starts with a non-null reference.
		/// The attribute names the four-character group tag bitm for it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference bitmap = new TagReference();
		
		/// <summary>
		/// This follows the same pattern as bitmap, but with the group tag shad.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "shader", "", "", "")]
		[TagReference("shad")]
		public TagReference shader = new TagReference();
		// Size: 52
	}
}
