/*
 * Describes the stored layout of a unit HUD interface tag as a flat list of public fields, each
 * carrying attributes that give its editor label, its padding size or the tag group a reference
 * names. The class has no methods, so its content is the fields, their declaration order, their
 * types and their attributes. Each section opens with an Explanation field holding a heading. The
 * same run of fields repeats for several HUD elements, so names carry numeric suffixes to stay
 * unique within the class. Nested enums at the end define the anchor choices and the bit flags the
 * sections use.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Registers the class under the four-character group "unhi" with the name
	/// "unit_hud_interface". The block attribute below starts with the same four numbers as this
	/// one.
	/// </summary>
	[TagGroupDefinition(1300, 1300, 1404, 0, "unhi", null, "unit_hud_interface")]
	[TagBlockDefinition(1300, 1300, 1404, 0, 4, 1)]
	public class unit_hud_interface_block : TagInstance
	{
		/// <summary>
		/// Explanation fields carry a heading and an optional second text. The second text is null
		/// in every section except the motion sensor center.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Weapon hud screen alignment", null);

		/// <summary>
		/// anchor takes one of six e_anchor values. A new instance starts at 0, which is top_left.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "anchor", null, null, null)]
		public e_anchor anchor;

		/// <summary>
		/// Every Padding attribute in this class gives the same byte count as the length of the
		/// array it marks, so the two numbers have to change together. C# allocates these arrays
		/// zero-filled.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary>
		/// Two padding runs of 2 and then 32 bytes sit back to back here as separate fields. The
		/// same pairing follows anchor1 in the auxiliary overlay section.
		/// </summary>
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding1 = new byte[32];

		/// <summary>
		/// Starts the first of five groups that share one shape. Each has placement (anchor offset,
		/// width and height scale, scaling flags, then 2 and 20 bytes of padding), a "bitm"
		/// interface bitmap, flash colors and timing, a disabled color, a sequence index followed
		/// by 2 padding bytes, and a multitex overlay block closed by 4 bytes. The other four
		/// groups are the shield panel background, the health panel background, and the motion
		/// sensor background and foreground.
		/// </summary>
		public Explanation _explanationField1 = new Explanation("Unit hud background", null);

		/// <summary>
		/// Suffixes are counted per field name, not per section. anchor_offset has eight copies (no
		/// suffix, then 1 to 7), one for every element including the motion sensor center.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", null, null, null)]
		public Point2d anchor_offset;

		/// <summary>
		/// Width and height scale are plain floats with no range check in this class. A new
		/// instance starts both at 0.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", null, null, null)]
		public float width_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", null, null, null)]
		public float height_scale;

		/// <summary>
		/// A b_scaling_flags bit set. The value 0 sets neither member, 1 sets don't scale offset, 2
		/// sets don't scale size, and 3 sets both.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", null, null, null)]
		public b_scaling_flags scaling_flags;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding2 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding3 = new byte[20];

		/// <summary>
		/// The attribute names the "bitm" group for this reference. Every TagReference and
		/// tag_block field in the class gets a new instance from its initializer, so a freshly
		/// built instance has none of them null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", null, null, null)]
		[TagReference("bitm")]
		public TagReference interface_bitmap = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "default color", null, null, null)]
		public ColorArgb default_color;

		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", null, null, null)]
		public ColorArgb flashing_color;

		/// <summary>
		/// The flash settings are period, delay, a short count, the flash flags and length, in that
		/// order. The markup text on delay and length gives their meaning, and nothing here checks
		/// their ranges.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", null, null, null)]
		public float flash_period;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", null, "time between flashes", null)]
		public float flash_delay;

		/// <summary>
		/// number_of_flashes is a signed short, so it can hold -32768 to 32767. No check limits it
		/// to positive counts.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", null, null, null)]
		public short number_of_flashes;

		/// <summary>
		/// b_flash_flags defines only bit 1, so the only named values are 0 and 1.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", null, null, null)]
		public b_flash_flags flash_flags;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", null, "time of each flash", null)]
		public float flash_length;

		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", null, null, null)]
		public ColorArgb disabled_color;

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding4 = new byte[4];

		/// <summary>
		/// sequence_index is a short followed by 2 bytes of padding. Every background group uses
		/// this same pairing.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", null, null, null)]
		public short sequence_index;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding5 = new byte[2];

		/// <summary>
		/// Each of the five groups owns a separate multitex overlay block, named multitex_overlay
		/// through multitex_overlay4.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", null, null, null)]
		public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay = new tag_block<global_hud_multitexture_overlay_definition>();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding6 = new byte[4];

		/// <summary>
		/// Same shape as the unit HUD background group above. Every field in this group ends in
		/// suffix 1.
		/// </summary>
		public Explanation _explanationField2 = new Explanation("Shield panel background", null);

		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", null, null, null)]
		public Point2d anchor_offset1;

		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", null, null, null)]
		public float width_scale1;

		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", null, null, null)]
		public float height_scale1;

		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", null, null, null)]
		public b_scaling_flags scaling_flags1;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding7 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding8 = new byte[20];

		[EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", null, null, null)]
		[TagReference("bitm")]
		public TagReference interface_bitmap1 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "default color", null, null, null)]
		public ColorArgb default_color1;

		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", null, null, null)]
		public ColorArgb flashing_color1;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", null, null, null)]
		public float flash_period1;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", null, "time between flashes", null)]
		public float flash_delay1;

		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", null, null, null)]
		public short number_of_flashes1;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", null, null, null)]
		public b_flash_flags flash_flags1;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", null, "time of each flash", null)]
		public float flash_length1;

		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", null, null, null)]
		public ColorArgb disabled_color1;

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding9 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", null, null, null)]
		public short sequence_index1;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding10 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", null, null, null)]
		public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay1 = new tag_block<global_hud_multitexture_overlay_definition>();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding11 = new byte[4];

		/// <summary>
		/// Begins the first of two meter groups. These keep the placement part of the background
		/// groups but add a "bitm" meter bitmap, three ColorRgb colors and an ColorArgb empty
		/// color, a byte of b_flags beside a byte minimum value, alpha bytes, a value scale,
		/// opacity, translucency and a disabled color. The two meter groups differ only after their
		/// unlabeled block. Because meters also use disabled_color and sequence_index, from here on
		/// those two names' suffixes run ahead of default_color's. For example, disabled_color3
		/// belongs to the health panel background, while default_color3 belongs to the motion
		/// sensor background.
		/// </summary>
		public Explanation _explanationField3 = new Explanation("Shield panel meter", null);

		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", null, null, null)]
		public Point2d anchor_offset2;

		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", null, null, null)]
		public float width_scale2;

		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", null, null, null)]
		public float height_scale2;

		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", null, null, null)]
		public b_scaling_flags scaling_flags2;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding12 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding13 = new byte[20];

		[EditorMarkUp(EditorMarkUpFlags.None, "meter bitmap", null, null, null)]
		[TagReference("bitm")]
		public TagReference meter_bitmap = new TagReference();

		/// <summary>
		/// The minimum, maximum and flash colors are ColorRgb, while empty_color just below is
		/// ColorArgb. Their types differ, so they are not interchangeable.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "color at meter minimum", null, null, null)]
		public ColorRgb color_at_meter_minimum;

		[EditorMarkUp(EditorMarkUpFlags.None, "color at meter maximum", null, null, null)]
		public ColorRgb color_at_meter_maximum;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash color", null, null, null)]
		public ColorRgb flash_color;

		[EditorMarkUp(EditorMarkUpFlags.None, "empty color", null, null, null)]
		public ColorArgb empty_color;

		/// <summary>
		/// flags is a byte-sized b_flags set. For example, 5 sets use min/max for state changes (1)
		/// and HSV interpolation (4). A value of 24 sets the extra HSV colors bit (8) together with
		/// invert interpolation (16).
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", null, null, null)]
		public b_flags flags;

		/// <summary>
		/// minumum_meter_value, alpha_multiplier and alpha_bias are single bytes, so each holds 0
		/// to 255. The short sequence_index2 sits between the first of them and the other two.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "minumum meter value", null, null, null)]
		public byte minumum_meter_value;

		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", null, null, null)]
		public short sequence_index2;

		[EditorMarkUp(EditorMarkUpFlags.None, "alpha multiplier", null, null, null)]
		public byte alpha_multiplier;

		[EditorMarkUp(EditorMarkUpFlags.None, "alpha bias", null, null, null)]
		public byte alpha_bias;

		/// <summary>
		/// value_scale is a signed short, unlike the float scales used for width and height.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "value scale", null, "used for non-integral values, i.e. health and shields", null)]
		public short value_scale;

		/// <summary>
		/// Opacity and translucency are separate floats. Nothing in this class ties one to the
		/// other.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "opacity", null, null, null)]
		public float opacity;

		[EditorMarkUp(EditorMarkUpFlags.None, "translucency", null, null, null)]
		public float translucency;

		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", null, null, null)]
		public ColorArgb disabled_color2;

		/// <summary>
		/// An unlabeled g_null_block block follows the disabled color in both meter groups, and 4
		/// bytes of padding come after it.
		/// </summary>
		public tag_block<g_null_block> _noNameField1 = new tag_block<g_null_block>();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding14 = new byte[4];

		/// <summary>
		/// The shield meter ends with four overcharge colors, all ColorRgb, then 16 bytes of
		/// padding.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overcharge minimum color", null, null, null)]
		public ColorRgb overcharge_minimum_color;

		[EditorMarkUp(EditorMarkUpFlags.None, "overcharge maximum color", null, null, null)]
		public ColorRgb overcharge_maximum_color;

		[EditorMarkUp(EditorMarkUpFlags.None, "overcharge flash color", null, null, null)]
		public ColorRgb overcharge_flash_color;

		[EditorMarkUp(EditorMarkUpFlags.None, "overcharge empty color", null, null, null)]
		public ColorRgb overcharge_empty_color;

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding15 = new byte[16];

		/// <summary>
		/// Repeats the background group shape. Placement fields here carry suffix 3, the bitmap,
		/// flash colors and timing carry 2, and disabled_color and sequence_index carry 3.
		/// </summary>
		public Explanation _explanationField4 = new Explanation("Health panel background", null);

		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", null, null, null)]
		public Point2d anchor_offset3;

		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", null, null, null)]
		public float width_scale3;

		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", null, null, null)]
		public float height_scale3;

		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", null, null, null)]
		public b_scaling_flags scaling_flags3;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding16 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding17 = new byte[20];

		[EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", null, null, null)]
		[TagReference("bitm")]
		public TagReference interface_bitmap2 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "default color", null, null, null)]
		public ColorArgb default_color2;

		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", null, null, null)]
		public ColorArgb flashing_color2;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", null, null, null)]
		public float flash_period2;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", null, "time between flashes", null)]
		public float flash_delay2;

		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", null, null, null)]
		public short number_of_flashes2;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", null, null, null)]
		public b_flash_flags flash_flags2;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", null, "time of each flash", null)]
		public float flash_length2;

		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", null, null, null)]
		public ColorArgb disabled_color3;

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding18 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", null, null, null)]
		public short sequence_index3;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding19 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", null, null, null)]
		public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay2 = new tag_block<global_hud_multitexture_overlay_definition>();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding20 = new byte[4];

		/// <summary>
		/// Same fields as the shield panel meter up to the unlabeled block. Names unique to meters
		/// carry suffix 1, names shared with background groups carry 4, and only the tail after the
		/// block differs.
		/// </summary>
		public Explanation _explanationField5 = new Explanation("Health panel meter", null);

		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", null, null, null)]
		public Point2d anchor_offset4;

		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", null, null, null)]
		public float width_scale4;

		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", null, null, null)]
		public float height_scale4;

		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", null, null, null)]
		public b_scaling_flags scaling_flags4;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding21 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding22 = new byte[20];

		[EditorMarkUp(EditorMarkUpFlags.None, "meter bitmap", null, null, null)]
		[TagReference("bitm")]
		public TagReference meter_bitmap1 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "color at meter minimum", null, null, null)]
		public ColorRgb color_at_meter_minimum1;

		[EditorMarkUp(EditorMarkUpFlags.None, "color at meter maximum", null, null, null)]
		public ColorRgb color_at_meter_maximum1;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash color", null, null, null)]
		public ColorRgb flash_color1;

		[EditorMarkUp(EditorMarkUpFlags.None, "empty color", null, null, null)]
		public ColorArgb empty_color1;

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", null, null, null)]
		public b_flags flags1;

		[EditorMarkUp(EditorMarkUpFlags.None, "minumum meter value", null, null, null)]
		public byte minumum_meter_value1;

		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", null, null, null)]
		public short sequence_index4;

		[EditorMarkUp(EditorMarkUpFlags.None, "alpha multiplier", null, null, null)]
		public byte alpha_multiplier1;

		[EditorMarkUp(EditorMarkUpFlags.None, "alpha bias", null, null, null)]
		public byte alpha_bias1;

		[EditorMarkUp(EditorMarkUpFlags.None, "value scale", null, "used for non-integral values, i.e. health and shields", null)]
		public short value_scale1;

		[EditorMarkUp(EditorMarkUpFlags.None, "opacity", null, null, null)]
		public float opacity1;

		[EditorMarkUp(EditorMarkUpFlags.None, "translucency", null, null, null)]
		public float translucency1;

		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", null, null, null)]
		public ColorArgb disabled_color4;

		public tag_block<g_null_block> _noNameField2 = new tag_block<g_null_block>();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding23 = new byte[4];

		/// <summary>
		/// The health meter ends with one extra ColorRgb and two float cutoffs in place of the
		/// overcharge colors. Its final padding is 20 bytes rather than 16.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "medium health left color", null, null, null)]
		public ColorRgb medium_health_left_color;

		/// <summary>
		/// The maximum cutoff is stored before the minimum. Nothing in this class checks that one
		/// is larger than the other.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "max color health fraction cutoff", null, null, null)]
		public float max_color_health_fraction_cutoff;

		[EditorMarkUp(EditorMarkUpFlags.None, "min color health fraction cutoff", null, null, null)]
		public float min_color_health_fraction_cutoff;

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding24 = new byte[20];

		/// <summary>
		/// Background group shape again. Placement fields carry suffix 5, the bitmap and colors
		/// carry 3, and disabled_color and sequence_index carry 5.
		/// </summary>
		public Explanation _explanationField6 = new Explanation("Motion sensor background", null);

		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", null, null, null)]
		public Point2d anchor_offset5;

		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", null, null, null)]
		public float width_scale5;

		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", null, null, null)]
		public float height_scale5;

		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", null, null, null)]
		public b_scaling_flags scaling_flags5;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding25 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding26 = new byte[20];

		[EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", null, null, null)]
		[TagReference("bitm")]
		public TagReference interface_bitmap3 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "default color", null, null, null)]
		public ColorArgb default_color3;

		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", null, null, null)]
		public ColorArgb flashing_color3;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", null, null, null)]
		public float flash_period3;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", null, "time between flashes", null)]
		public float flash_delay3;

		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", null, null, null)]
		public short number_of_flashes3;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", null, null, null)]
		public b_flash_flags flash_flags3;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", null, "time of each flash", null)]
		public float flash_length3;

		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", null, null, null)]
		public ColorArgb disabled_color5;

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding27 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", null, null, null)]
		public short sequence_index5;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding28 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", null, null, null)]
		public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay3 = new tag_block<global_hud_multitexture_overlay_definition>();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding29 = new byte[4];

		/// <summary>
		/// Last of the five background groups. Placement fields carry suffix 6, the bitmap and
		/// colors carry 4, and disabled_color and sequence_index carry 6.
		/// </summary>
		public Explanation _explanationField7 = new Explanation("Motion sensor foreground", null);

		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", null, null, null)]
		public Point2d anchor_offset6;

		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", null, null, null)]
		public float width_scale6;

		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", null, null, null)]
		public float height_scale6;

		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", null, null, null)]
		public b_scaling_flags scaling_flags6;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding30 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding31 = new byte[20];

		[EditorMarkUp(EditorMarkUpFlags.None, "interface bitmap", null, null, null)]
		[TagReference("bitm")]
		public TagReference interface_bitmap4 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "default color", null, null, null)]
		public ColorArgb default_color4;

		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", null, null, null)]
		public ColorArgb flashing_color4;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", null, null, null)]
		public float flash_period4;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", null, "time between flashes", null)]
		public float flash_delay4;

		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", null, null, null)]
		public short number_of_flashes4;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", null, null, null)]
		public b_flash_flags flash_flags4;

		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", null, "time of each flash", null)]
		public float flash_length4;

		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", null, null, null)]
		public ColorArgb disabled_color6;

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding32 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", null, null, null)]
		public short sequence_index6;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding33 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "multitex overlay", null, null, null)]
		public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay4 = new tag_block<global_hud_multitexture_overlay_definition>();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding34 = new byte[4];

		/// <summary>
		/// These 32 bytes follow the foreground group's closing 4, giving 36 padding bytes before
		/// the center section.
		/// </summary>
		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding35 = new byte[32];

		/// <summary>
		/// The center section keeps only the placement part of a group: offset, scales, scaling
		/// flags, and the 2-byte and 20-byte padding. It has no bitmap, colors or overlay block.
		/// </summary>
		public Explanation _explanationField8 = new Explanation("Motion sensor center", "The blips use this as a reference point");

		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", null, null, null)]
		public Point2d anchor_offset7;

		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", null, null, null)]
		public float width_scale7;

		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", null, null, null)]
		public float height_scale7;

		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", null, null, null)]
		public b_scaling_flags scaling_flags7;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding36 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding37 = new byte[20];

		public Explanation _explanationField9 = new Explanation("Auxilary overlays", null);

		/// <summary>
		/// anchor1 is laid out like the alignment anchor at the top of the class: an e_anchor
		/// followed by 2 and then 32 bytes of padding.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "anchor", null, null, null)]
		public e_anchor anchor1;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding38 = new byte[2];

		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding39 = new byte[32];

		/// <summary>
		/// overlays holds unit_hud_auxilary_overlay_block entries, and 16 bytes of padding follow
		/// it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overlays", null, null, null)]
		public tag_block<unit_hud_auxilary_overlay_block> overlays = new tag_block<unit_hud_auxilary_overlay_block>();

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding40 = new byte[16];

		public Explanation _explanationField10 = new Explanation("Hud warning sounds", null);

		/// <summary>
		/// The warning sounds and auxiliary meters are each a block of their own entry type, with
		/// no padding between them.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sounds", null, null, null)]
		public tag_block<unit_hud_sound_block> sounds = new tag_block<unit_hud_sound_block>();

		public Explanation _explanationField11 = new Explanation("Auxilary hud meters", null);

		[EditorMarkUp(EditorMarkUpFlags.None, "meters", null, null, null)]
		public tag_block<unit_hud_auxilary_panel_block> meters = new tag_block<unit_hud_auxilary_panel_block>();

		public Explanation _explanationField12 = new Explanation("NEW hud", null);

		/// <summary>
		/// new_hud names the "nhdt" group. It is the only reference in the class not marked "bitm".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "new hud", null, null, null)]
		[TagReference("nhdt")]
		public TagReference new_hud = new TagReference();

		/// <summary>
		/// Two trailing padding runs, 356 and then 48 bytes, end the field list.
		/// </summary>
		[Padding(PaddingType.Padding, 356)]
		public byte[] _padding41 = new byte[356];

		[Padding(PaddingType.Padding, 48)]
		public byte[] _padding42 = new byte[48];

		/// <summary>
		/// Stored as a short. Members take the implicit values 0 to 5 in declaration order, so
		/// inserting or reordering members changes the number each name maps to.
		/// </summary>
		public enum e_anchor : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "top left", null, null, null)]
			top_left,
			[EditorMarkUp(EditorMarkUpFlags.None, "top right", null, null, null)]
			top_right,
			[EditorMarkUp(EditorMarkUpFlags.None, "bottom left", null, null, null)]
			bottom_left,
			[EditorMarkUp(EditorMarkUpFlags.None, "bottom right", null, null, null)]
			bottom_right,
			[EditorMarkUp(EditorMarkUpFlags.None, "center", null, null, null)]
			center,
			[EditorMarkUp(EditorMarkUpFlags.None, "crosshair", null, null, null)]
			crosshair
		}

		/// <summary>
		/// A [Flags] set stored as a short. Each member is a distinct bit, so values combine with
		/// |.
		/// </summary>
		[Flags]
		public enum b_scaling_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "don't scale offset", null, null, null)]
			don_t_scale_offset = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't scale size", null, null, null)]
			don_t_scale_size = 2
		}

		/// <summary>
		/// Only bit 1 is named. The other bits of the short have no member.
		/// </summary>
		[Flags]
		public enum b_flash_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "reverse default/flashing colors", null, null, null)]
			reverse_default_flashing_colors = 1
		}

		/// <summary>
		/// A byte-sized [Flags] set using the five low bits, 1 to 16. Setting every named bit gives
		/// 31.
		/// </summary>
		[Flags]
		public enum b_flags : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "use min/max for state changes", null, null, null)]
			use_min_max_for_state_changes = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "interpolate between min/max flash colors as state changes", null, null, null)]
			interpolate_between_min_max_flash_colors_as_state_changes = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "interpolate color along hsv space", null, null, null)]
			interpolate_color_along_hsv_space = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "...more colors for hsv interpolation", null, null, null)]
			___more_colors_for_hsv_interpolation = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "invert interpolation", null, null, null)]
			invert_interpolation = 16
		}
	}
}
