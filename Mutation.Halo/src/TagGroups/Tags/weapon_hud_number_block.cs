/*
 * Describes one numeric readout of a weapon HUD tag as plain fields with attributes and no
 * methods. The enums pick the weapon state the number shows and the kind of map it is used on.
 * Four flags types set leading zeros, zoom-only display, a trailing m, swapped flash colours,
 * scaling and division by clip size. The other fields give position, scale, colours, flash timing
 * and digit counts. Ten padding arrays follow.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(160, 160, 160, 0, 4, 16)]
	public class weapon_hud_number_block
	{
		/// <summary>
		/// Members are written as the plain numbers 1, 2 and 4 rather than shifts, but each is
		/// still a single bit; show_leading_zeros | draw_a_trailing_m is 5. The type is
		/// byte-backed, so it can hold up to eight bits.
		/// </summary>
		[Flags]
		public enum b_flags : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "show leading zeros", "", "", "")]
			show_leading_zeros = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "only show when zoomed", "", "", "")]
			only_show_when_zoomed = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "draw a trailing m", "", "", "")]
			draw_a_trailing_m = 4,
		}

		/// <summary>
		/// A flags type with one member, stored in a short, where 0 means no flag is set and 1
		/// swaps the colours.
		/// </summary>
		[Flags]
		public enum b_flash_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "reverse default/flashing colors", "", "", "")]
			reverse_default_flashing_colors = 1,
		}

		/// <summary>
		/// The same two bits as the meter block's scaling flags, declared again as a distinct type.
		/// </summary>
		[Flags]
		public enum b_scaling_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "don't scale offset", "", "", "")]
			don_t_scale_offset = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't scale size", "", "", "")]
			don_t_scale_size = 2,
		}

		/// <summary>
		/// Stored in a short like the flash and scaling flags, while b_flags above is stored in a
		/// byte.
		/// </summary>
		[Flags]
		public enum b_weapon_specific_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "divide number by clip size", "", "", "")]
			divide_number_by_clip_size = 1,
		}

		/// <summary>
		/// A separate nested type with the same values as the crosshair and meter versions, so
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
		/// Values 0 to 7 without gaps, mirroring the meter block's enum of the same name.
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
		[EditorMarkUp(EditorMarkUpFlags.None, "anchor offset", "", "", "")]
		public Point2d anchor_offset;
		[EditorMarkUp(EditorMarkUpFlags.None, "width scale", "", "", "")]
		public float width_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "height scale", "", "", "")]
		public float height_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "scaling flags", "", "", "")]
		public b_scaling_flags scaling_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "default color", "", "", "")]
		public ColorArgb default_color;
		[EditorMarkUp(EditorMarkUpFlags.None, "flashing color", "", "", "")]
		public ColorArgb flashing_color;
		/// <summary>
		/// The flash timing values are floats, with the time between flashes and the time of each
		/// flash given by their own labels, while the count of flashes is a short.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flash period", "", "", "")]
		public float flash_period;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash delay", "", "time between flashes", "")]
		public float flash_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "number of flashes", "", "", "")]
		public short number_of_flashes;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash flags", "", "", "")]
		public b_flash_flags flash_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "flash length", "", "time of each flash", "")]
		public float flash_length;
		[EditorMarkUp(EditorMarkUpFlags.None, "disabled color", "", "", "")]
		public ColorArgb disabled_color;
		/// <summary>
		/// The digit counts are bytes, limited to 0 to 255.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum number of digits", "", "", "")]
		public byte maximum_number_of_digits;
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "number of fractional digits", "", "", "")]
		public byte number_of_fractional_digits;
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon specific flags", "", "", "")]
		public b_weapon_specific_flags weapon_specific_flags;

		/// <summary>
		/// Ten padding arrays sized 2, 2, 28, 2, 20, 4, 1, 12, 2 and 36, 109 bytes in all, each
		/// matching its Padding attribute.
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
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding5 = new byte[4];
		[Padding(PaddingType.Padding, 1)]
		public byte[] _padding6 = new byte[1];
		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding7 = new byte[12];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding8 = new byte[2];
		[Padding(PaddingType.Padding, 36)]
		public byte[] _padding9 = new byte[36];
	}
}
