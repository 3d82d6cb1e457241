/*
 * Describes the detail object collection tag group as field layouts with no logic. The root block
 * holds a short-backed collection type, a global z offset, a sprite plate reference and a list of
 * detail object types, with padding arrays between them. Each type entry carries a sequence index,
 * flags, fade distances, a size and a color range whose units and bounds come from the markup
 * strings.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags {
	/// <summary>
	/// The group tag is "dobc" with an empty second string, and the class derives straight from
	/// TagInstance with no tag block base class.
	/// </summary>
	[TagGroupDefinition(0x74, 0x74, 0x80, 0x0, "dobc", "", "detail_object_collection")]
	[TagBlockDefinition(0x74, 0x74, 0x80, 0x0, 0x4, 0x1)]
	public class detail_object_collection_block : TagInstance
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "collection type", "", "", "")]
		public e_collection_type collection_type;
		/// <summary>
		/// The markup's help text states this offset is added to every detail object in the
		/// collection.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "global z offset", "applied to all detail objects of in this collection so they don't float above the ground", "", "")]
		public float global_z_offset;
		/// <summary>
		/// Two padding arrays of 2 and 0x2C = 44 bytes; each length must match its attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 0x2C)]
		public byte[] _padding1 = new byte[44];
		/// <summary>
		/// Restricted to references of group "bitm".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sprite plate", "", "", "")]
		[TagReference("bitm")]
		public TagReference sprite_plate = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "types", "", "", "")]
		public tag_block<detail_object_type_block> types = new tag_block<detail_object_type_block>();
		/// <summary>
		/// 0x30 = 48 padding bytes.
		/// </summary>
		[Padding(PaddingType.Padding, 0x30)]
		public byte[] _padding2 = new byte[48];
		/// <summary>
		/// Short-backed: screen_facing = 0, viewer_facing = 1.
		/// </summary>
		public enum e_collection_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "screen-facing", "", "", "")]
			screen_facing,
			[EditorMarkUp(EditorMarkUpFlags.None, "viewer-facing", "", "", "")]
			viewer_facing,
		}
	}
	/// <summary>
	/// One detail object type; the name field is marked BlockName, so the editor labels the entry
	/// by it.
	/// </summary>
	[TagBlockDefinition(0x60, 0x60, 0x60, 0x0, 0x4, 0x10)]
	public class detail_object_type_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public String32 name;
		/// <summary>
		/// The markup limits this to [0,15].
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "[0,15]", "", "")]
		public byte sequence_index;
		[EditorMarkUp(EditorMarkUpFlags.None, "type flags", "", "", "")]
		public b_type_flags type_flags;
		/// <summary>
		/// A fraction in [0,1] per the markup; the help text sets it against the environment's base
		/// map color.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "color override factor", "[0,1]", "fraction of detail object color to use instead of the base map color in the environment", "")]
		public float color_override_factor;
		[EditorMarkUp(EditorMarkUpFlags.None, "near fade distance", "world units", "", "")]
		public float near_fade_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "far fade distance", "world units", "", "")]
		public float far_fade_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "size", "world units per pixel", "", "")]
		public float size;
		/// <summary>
		/// Minimum and maximum colors are bounded to [0,1] as floats, while ambient_color uses
		/// [0,255] per its markup.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "minimum color", "[0,1]", "", "")]
		public RealColorRgb minimum_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum color", "[0,1]", "", "")]
		public RealColorRgb maximum_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "ambient color", "[0,255]", "", "")]
		public ColorArgb ambient_color;
		/// <summary>
		/// Four padding arrays totaling 2 + 8 + 4 + 4 = 18 bytes, each length matching its
		/// attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 0x8)]
		public byte[] _padding1 = new byte[8];
		[Padding(PaddingType.Padding, 0x4)]
		public byte[] _padding2 = new byte[4];
		[Padding(PaddingType.Padding, 0x4)]
		public byte[] _padding3 = new byte[4];
		/// <summary>
		/// Bits 0 and 1 are both labelled "unused"; interpolate_color_in_hsv is 4 and
		/// ___more_colors is 8, so setting both gives 12.
		/// </summary>
		[Flags]
		public enum b_type_flags : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused1 = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "interpolate color in hsv", "", "", "")]
			interpolate_color_in_hsv = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "...more colors", "", "", "")]
			___more_colors = 1 << 3,
		}
	}
}
