/*
 * Describes the layout of one HUD screen-effect record as public fields, with two nested bit-flag
 * enums typing its flag fields. Editor explanation headers, fixed-size padding arrays and tag
 * references are interleaved in a fixed order. Both the bitmap mask and the screen effect appear
 * twice, once for fullscreen and once for splitscreen.
 */
using System;
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Tags
{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition((uint)320,(uint)320,(uint)352,(uint)0,(uint)4,(uint)1)]
	public class global_hud_screen_effect_definition
	{
		/// <summary>
		/// Each member is a distinct bit in a 16-bit value, so members combine with bitwise OR; for
		/// example mirror_horizontally | mirror_vertically gives 2 | 4 = 6.
		/// </summary>
		[Flags()] public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "only when zoomed", "", "", "")]only_when_zoomed = (short)1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "mirror horizontally", "", "", "")]mirror_horizontally = (short)1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "mirror vertically", "", "", "")]mirror_vertically = (short)1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "use new hotness", "", "", "")]use_new_hotness = (short)1 << 3,
		}

		/// <summary>
		/// Defines only bit 0 of a 32-bit value, so its one named setting is 1.
		/// </summary>
		[Flags()] public enum b_screen_effect_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "only when zoomed", "", "", "")]only_when_zoomed = (uint)1 << 0,
		}

		/// <summary>
		/// A value-type field like this starts at zero on a new instance, which means no bits are
		/// set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "screen effect flags", "", "", "")]
		public b_screen_effect_flags screen_effect_flags;
		/// <summary>
		/// Has the same editor label as the previous field; only the trailing 1 tells the two apart
		/// in code.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "screen effect flags", "", "", "")]
		public b_screen_effect_flags screen_effect_flags1;
		/// <summary>
		/// Each padding array in this class is allocated at the length given in its Padding
		/// attribute, so a new instance holds zero-filled buffers of those sizes rather than null.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		/// <summary>
		/// The title here heads the two mask references that follow.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Mask","Mask bitmap overlay. Use either a 2D bitmap or an interface bitmap.");
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding2 = new byte[16];
		/// <summary>
		/// Both mask references use the same group tag and start as fresh TagReference objects, so
		/// neither is null on a new instance.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "mask (fullscreen)", "", "", "")]
		[TagReference("bitm")]
		public TagReference mask__fullscreen = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "mask (splitscreen)", "", "", "")]
		[TagReference("bitm")]
		public TagReference mask__splitscreen = new TagReference();
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding3 = new byte[8];
		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding4 = new byte[20];
		[Padding(PaddingType.Padding, 24)]
		public byte[] _padding5 = new byte[24];
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding6 = new byte[8];
		[Padding(PaddingType.Padding, 24)]
		public byte[] _padding7 = new byte[24];
		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding8 = new byte[20];
		[Padding(PaddingType.Padding, 24)]
		public byte[] _padding9 = new byte[24];
		/// <summary>
		/// Starts the pattern of padding, explanation, reference and padding that the splitscreen
		/// section below repeats with the same 32-byte sizes.
		/// </summary>
		public Explanation _explanationField1 = new Explanation("Screen effect (fullscreen)","");
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding10 = new byte[32];
		[EditorMarkUp(EditorMarkUpFlags.None, "screen effect", "", "", "")]
		[TagReference("egor")]
		public TagReference screen_effect = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding11 = new byte[32];
		public Explanation _explanationField2 = new Explanation("Screen effect (splitscreen)","");
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding12 = new byte[32];
		/// <summary>
		/// Has the same label and group tag as screen_effect, and is told apart only by the 1
		/// suffix and by its place under the splitscreen explanation.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "screen effect", "", "", "")]
		[TagReference("egor")]
		public TagReference screen_effect1 = new TagReference();
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding13 = new byte[32];
	}
}
