/*
 * Describes one meter of a weapon HUD tag as plain fields with attributes and no methods. The
 * enums choose which weapon state drives the meter and on which kind of map it appears. The other
 * fields place and scale the meter, set its colours at minimum, maximum, flash, empty and disabled
 * states, and control its alpha and value scale. Two flags types change how scaling and colour
 * interpolation behave. Padding arrays, a bitm reference and an unlabelled block of g_null_block
 * end the class.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(168, 168, 180, 0, 4, 16)]
	public class weapon_hud_meter_block
	{
		/// <summary>
		/// Byte-backed flags whose members are separate bits (1, 2, 4, 8, 16), so several combine
		/// with |; for example, use_min_max_for_state_changes | invert_interpolation is 17. A byte
		/// has room for only eight such bits, and a ninth value, 1 &lt;&lt; 8, would not compile.
		/// </summary>
		[Flags]
		public enum b_flags : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "use min/max for state changes", "", "", "")]
			use_min_max_for_state_changes = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "interpolate between min/max flash colors as state changes", "", "", "")]
			interpolate_between_min_max_flash_colors_as_state_changes = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "interpolate color along hsv space", "", "", "")]
			interpolate_color_along_hsv_space = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "...more colors for hsv interpolation", "", "", "")]
			___more_colors_for_hsv_interpolation = 1 << 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "invert interpolation", "", "", "")]
			invert_interpolation = 1 << 4,
		}

		/// <summary>
		/// Short-backed, unlike b_flags, so it takes two bytes when read through its underlying
		/// type; both bits set gives 3.
		/// </summary>
		[Flags]
		public enum b_scaling_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "don't scale offset", "", "", "")]
			don_t_scale_offset = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't scale size", "", "", "")]
			don_t_scale_size = 1 << 1,
		}

		/// <summary>
		/// A separate nested type from the crosshair and number versions with the same values, so
		/// assigning between them needs a cast.
		/// </summary>
		public enum e_can_use_on_map_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "any", "", "", "")]
			any = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "solo", "", "", "")]
			solo = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer", "", "", "")]
			multiplayer = 2,
		}

		/// <summary>
		/// Values 0 to 7 without gaps. The number block declares a matching enum of its own, which
		/// is again a distinct type.
		/// </summary>
		public enum e_state_attached_to : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "inventory ammo", "", "", "")]
			inventory_ammo = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "loaded ammo", "", "", "")]
			loaded_ammo = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "heat", "", "", "")]
			heat = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "age", "", "", "")]
			age = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary weapon inventory ammo", "", "", "")]
			secondary_weapon_inventory_ammo = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary weapon loaded ammo", "", "", "")]
			secondary_weapon_loaded_ammo = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "distance to target", "", "", "")]
			distance_to_target = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "elevation to target", "", "", "")]
			elevation_to_target = 7,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "state attached to", "", "", "")]
		public e_state_attached_to state_attached_to;

		[EditorMarkUp(EditorMarkUpFlags.None, "can use on map type", "", "", "")]
		public e_can_use_on_map_type can_use_on_map_type;
		/// <summary>
		/// A Point2d value, so when it is read through ReadPoint2d its layout comes from the field
		/// order and kSizeOf of Point2d.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", "", "", "")]
		public Point2d anchor_offset;
		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", "", "", "")]
		public float width_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", "", "", "")]
		public float height_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", "", "", "")]
		public b_scaling_flags scaling_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "color at meter minimum", "", "", "")]
		public ColorRgb color_at_meter_minimum;
		[EditorMarkUp(EditorMarkUpFlags.None, "color at meter maximum", "", "", "")]
		public ColorRgb color_at_meter_maximum;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash color", "", "", "")]
		public ColorRgb flash_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "empty color", "", "", "")]
		public ColorArgb empty_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		/// <summary>
		/// A byte, so the stored value is limited to 0 to 255.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "minumum meter value", "", "", "")]
		public byte minumum_meter_value;
		/// <summary>
		/// A short, while the alpha fields around it are single bytes.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sequence index", "", "", "")]
		public short sequence_index;
		[EditorMarkUp(EditorMarkUpFlags.None, "alpha multiplier", "", "", "")]
		public byte alpha_multiplier;
		[EditorMarkUp(EditorMarkUpFlags.None, "alpha bias", "", "", "")]
		public byte alpha_bias;
		[EditorMarkUp(EditorMarkUpFlags.None, "value scale", "", "used for non-integral values, i.e. health and shields", "")]
		public short value_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "opacity", "", "", "")]
		public float opacity;
		[EditorMarkUp(EditorMarkUpFlags.None, "translucency", "", "", "")]
		public float translucency;
		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
		public ColorArgb disabled_color;

		/// <summary>
		/// Padding arrays are allocated at the lengths their attributes give: 2, 2, 28, 2 and 20
		/// here, then 4 and 40 after the bitmap reference, 98 bytes in all. Keep each length in
		/// step with its attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];

		[Padding(PaddingType.Padding, 28)]
		public byte[] _padding2 = new byte[28];

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding3 = new byte[2];

		[Padding(PaddingType.Padding, 20)]
		public byte[] _padding4 = new byte[20];

		/// <summary>
		/// The attribute names bitm as the referenced group, and the initializer keeps the field
		/// from starting as null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "meter bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference meter_bitmap = new TagReference();

		/// <summary>
		/// This is the only field of the class without an EditorMarkUp label. Like the other
		/// blocks, it starts empty rather than null.
		/// </summary>
		public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding5 = new byte[4];

		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding6 = new byte[40];
	}
}
