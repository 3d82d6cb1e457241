/*
 * Declares field-only classes that describe weapon barrel, trigger and HUD tag blocks, with no
 * methods. Each class carries a TagBlockDefinition attribute. Each field carries EditorMarkUp
 * labels, a TagReference group code or a Padding size. Blocks nest through tag_block<T> fields and
 * point to other tags through TagReference fields. Padding byte arrays sit between the named
 * fields. Of these classes, weapon_hud_interface_block alone is also a tag group and derives from
 * TagInstance.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Holds a single damage reference tagged with the jpt! group code; the field is initialised to
	/// an empty TagReference, so a freshly built block never holds null there.
	/// </summary>
	[TagBlockDefinition(0x8, 0x8, 0x10, 1, 4, 1)]
	public class weapon_barrel_damage_effect_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None,"damage effect","","","")]
		[TagReference("jpt!")]
		public TagReference damage_effect = new TagReference();
	}

	/// <summary>
	/// The lower and upper shot counts are independent shorts and nothing in this class checks that
	/// lower is at most upper; the three effect references use the **** code while each matching
	/// damage reference uses jpt!, giving a firing, misfire and empty pair.
	/// </summary>
	[TagBlockDefinition(0x34, 0x34, 0x64, 1, 4, 3)]
	public class barrel_firing_effect_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None,"shot count lower bound","","the minimum number of times this firing effect will be used, once it has been chosen","")]
		public short shot_count_lower_bound;
		[EditorMarkUp(EditorMarkUpFlags.None,"shot count upper bound","","the maximum number of times this firing effect will be used, once it has been chosen","")]
		public short shot_count_upper_bound;
		/// <summary>
		/// This is the only field in the file whose markup passes BlockName instead of None.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName,"firing effect","","this effect is used when the weapon is loaded and fired normally","")]
		[TagReference("****")]
		public TagReference firing_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None,"misfire effect","","this effect is used when the weapon is loaded but fired while overheated","")]
		[TagReference("****")]
		public TagReference misfire_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None,"empty effect","","this effect is used when the weapon is not loaded","")]
		[TagReference("****")]
		public TagReference empty_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None,"firing damage","","this effect is used when the weapon is loaded and fired normally","")]
		[TagReference("jpt!")]
		public TagReference firing_damage = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None,"misfire damage","","this effect is used when the weapon is loaded but fired while overheated","")]
		[TagReference("jpt!")]
		public TagReference misfire_damage = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None,"empty damage","","this effect is used when the weapon is not loaded","")]
		[TagReference("jpt!")]
		public TagReference empty_damage = new TagReference();
	}

	[TagBlockDefinition(0xC, 0xC, 0xC, 0, 4, 1)]
	public class weapon_trigger_autofire_struct_block
	{
		/// <summary>
		/// Stored as a 16-bit value with implicit numbering: fire is 0, charge 1, track 2 and
		/// fire_other 3, so a zeroed block reads as fire.
		/// </summary>
		public enum e_secondary_action : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"fire","","","")]
			fire,
			[EditorMarkUp(EditorMarkUpFlags.None,"charge","","","")]
			charge,
			[EditorMarkUp(EditorMarkUpFlags.None,"track","","","")]
			track,
			[EditorMarkUp(EditorMarkUpFlags.None,"fire other","","","")]
			fire_other,
		}
		[EditorMarkUp(EditorMarkUpFlags.None,"autofire time","","","")]
		public float autofire_time;
		[EditorMarkUp(EditorMarkUpFlags.None,"autofire throw","","","")]
		public float autofire_throw;
		[EditorMarkUp(EditorMarkUpFlags.None,"secondary action","","","")]
		public e_secondary_action secondary_action;
		/// <summary>
		/// Reuses e_secondary_action as its type, so primary_action accepts exactly the same four
		/// values as secondary_action.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"primary action","","","")]
		public e_secondary_action primary_action;
		/// <summary>
		/// Explanation entries are ordinary instance fields given a title and an empty body string,
		/// and they carry no markup attribute.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("AUTOFIRE","");
	}

	[TagBlockDefinition(0x24, 0x24, 0x34, 0, 4, 1)]
	public class weapon_trigger_charging_struct_block
	{
		/// <summary>
		/// Numbered implicitly as none 0, explode 1 and discharge 2; a new block therefore starts
		/// at none.
		/// </summary>
		public enum e_overcharged_action : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"none","","","")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None,"explode","","","")]
			explode,
			[EditorMarkUp(EditorMarkUpFlags.None,"discharge","","","")]
			discharge,
		}
		/// <summary>
		/// charging_time and charged_time are separate floats in seconds; no code here relates one
		/// to the other.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"charging time","seconds","the amount of time it takes for this trigger to become fully charged","")]
		public float charging_time;
		[EditorMarkUp(EditorMarkUpFlags.None,"charged time","seconds","the amount of time this trigger can be charged before becoming overcharged","")]
		public float charged_time;
		[EditorMarkUp(EditorMarkUpFlags.None,"overcharged action","","","")]
		public e_overcharged_action overcharged_action;
		[EditorMarkUp(EditorMarkUpFlags.None,"charged illumination","[0,1]","the amount of illumination given off when the weapon is fully charged","")]
		public float charged_illumination;
		[EditorMarkUp(EditorMarkUpFlags.None,"spew time","seconds","length of time the weapon will spew (fire continuously) while discharging","")]
		public float spew_time;
		public Explanation _explanationField0 = new Explanation("CHARGING","");
		/// <summary>
		/// The array length is written twice, once in the attribute and once in the allocation;
		/// both say 2 here, and editing only one would leave them disagreeing.
		/// </summary>
		[Padding(PaddingType.Padding,0x2)]
		public byte[] _padding0 = new byte[0x2];
		[EditorMarkUp(EditorMarkUpFlags.None,"charging effect","","the charging effect is created once when the trigger begins to charge","")]
		[TagReference("****")]
		public TagReference charging_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None,"charging damage effect","","the charging effect is created once when the trigger begins to charge","")]
		[TagReference("jpt!")]
		public TagReference charging_damage_effect = new TagReference();
	}

	/// <summary>
	/// Both attributes give the same first three values (0x158, 0x158, 0x17C), so a change to one
	/// without the other would leave them out of step; the group code is wphi.
	/// </summary>
	[TagGroupDefinition(0x158, 0x158, 0x17C, 0, "wphi", "", "weapon_hud_interface")]
	[TagBlockDefinition(0x158, 0x158, 0x17C, 0, 4, 1)]
	public class weapon_hud_interface_block : TagInstance
	{
		/// <summary>
		/// A single-bit flag set in a short: use_parent_hud_flashing_parameters is value 1.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"use parent hud flashing parameters","","","")]
			use_parent_hud_flashing_parameters = (1 << 0),
		}
		[EditorMarkUp(EditorMarkUpFlags.None,"flags","","","")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None,"inventory ammo cutoff","","","")]
		public short inventory_ammo_cutoff;
		[EditorMarkUp(EditorMarkUpFlags.None,"loaded ammo cutoff","","","")]
		public short loaded_ammo_cutoff;
		[EditorMarkUp(EditorMarkUpFlags.None,"heat cutoff","","","")]
		public short heat_cutoff;
		[EditorMarkUp(EditorMarkUpFlags.None,"age cutoff","","","")]
		public short age_cutoff;
		/// <summary>
		/// e_anchor is declared further down the class; C# lets a nested type follow the field that
		/// uses it, and with no value set the field reads top_left (0).
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"anchor","","","")]
		public e_anchor anchor;
		[EditorMarkUp(EditorMarkUpFlags.None,"sequence index","","sequence index into the global hud icon bitmap","")]
		public short sequence_index;
		[EditorMarkUp(EditorMarkUpFlags.None,"width offset","","extra spacing beyond bitmap width for text alignment","")]
		public short width_offset;
		[EditorMarkUp(EditorMarkUpFlags.None,"offset from reference corner","","","")]
		public Point2d offset_from_reference_corner;
		[EditorMarkUp(EditorMarkUpFlags.None,"override icon color","","","")]
		public ColorArgb override_icon_color;
		/// <summary>
		/// A byte can hold 0 to 255; the [0,30] bound appears only in the label, and nothing in
		/// this class clamps the value.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"frame rate [0,30]","","","")]
		public byte frame_rate__0_30;
		/// <summary>
		/// Byte-sized flags using bits 1, 2 and 4; for example override_default_color together with
		/// width_offset_is_absolute_icon_width gives 2 | 4 = 6.
		/// </summary>
		[Flags]
		public enum b_flags1 : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"use text from string_list instead","","","")]
			use_text_from_string_list_instead = (1 << 0),
			[EditorMarkUp(EditorMarkUpFlags.None,"override default color","","","")]
			override_default_color = (1 << 1),
			[EditorMarkUp(EditorMarkUpFlags.None,"width offset is absolute icon width","","","")]
			width_offset_is_absolute_icon_width = (1 << 2),
		}
		/// <summary>
		/// Shares the editor label "flags" with the short field above; only the C# names flags and
		/// flags1 tell them apart.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"flags","","","")]
		public b_flags1 flags1;
		[EditorMarkUp(EditorMarkUpFlags.None,"text index","","","")]
		public short text_index;
		/// <summary>
		/// Points to the same wphi group this class defines, so one weapon HUD interface can
		/// reference another.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"child hud","","","")]
		[TagReference("wphi")]
		public TagReference child_hud = new TagReference();
		/// <summary>
		/// Each Explanation header here is followed by a 2-byte and a 0x20 (32-byte) padding run,
		/// 34 bytes in all per group.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Flash cutoffs","");
		[Padding(PaddingType.Padding,0x2)]
		public byte[] _padding0 = new byte[0x2];
		[Padding(PaddingType.Padding,0x20)]
		public byte[] _padding1 = new byte[0x20];
		public Explanation _explanationField1 = new Explanation("Weapon hud screen alignment","");
		[Padding(PaddingType.Padding,0x2)]
		public byte[] _padding2 = new byte[0x2];
		[Padding(PaddingType.Padding,0x20)]
		public byte[] _padding3 = new byte[0x20];
		/// <summary>
		/// Numbered top_left 0 through crosshair 5, stored in 16 bits.
		/// </summary>
		public enum e_anchor : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"top left","","","")]
			top_left,
			[EditorMarkUp(EditorMarkUpFlags.None,"top right","","","")]
			top_right,
			[EditorMarkUp(EditorMarkUpFlags.None,"bottom left","","","")]
			bottom_left,
			[EditorMarkUp(EditorMarkUpFlags.None,"bottom right","","","")]
			bottom_right,
			[EditorMarkUp(EditorMarkUpFlags.None,"center","","","")]
			center,
			[EditorMarkUp(EditorMarkUpFlags.None,"crosshair","","","")]
			crosshair,
		}
		/// <summary>
		/// Every tag_block field in this class starts as a new empty instance rather than null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"static elements","","","")]
		public tag_block<weapon_hud_static_block> static_elements = new tag_block<weapon_hud_static_block>();
		[EditorMarkUp(EditorMarkUpFlags.None,"meter elements","","","")]
		public tag_block<weapon_hud_meter_block> meter_elements = new tag_block<weapon_hud_meter_block>();
		[EditorMarkUp(EditorMarkUpFlags.None,"number elements","","","")]
		public tag_block<weapon_hud_number_block> number_elements = new tag_block<weapon_hud_number_block>();
		public Explanation _explanationField2 = new Explanation("Crosshairs", "Crosshairs always go in the center of the screen.\nCrosshairs can be attached to one of four different states:\n\n* Aim: Default crosshair. Frame 0 is the default state, frame 1 is the auto-aim state (frame rate ignored)\n* Zoom: Zoom overlay. Each zoom level has a corresponding frame (frame rate ignored)\n* Charge: Charging overlay. If you wish to display an animation for charging, put it here.\n* Flash: Similar to charging, but for low ammo/batter/heat states\n* Reload/Overheat: Similar to charging, but for reloading/overheating\n");
		/// <summary>
		/// The crosshair states described in the explanation text just above are not modelled as
		/// fields in this class.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"crosshairs","","","")]
		public tag_block<weapon_hud_crosshair_block> crosshairs = new tag_block<weapon_hud_crosshair_block>();
		[EditorMarkUp(EditorMarkUpFlags.None,"overlay elements","","","")]
		public tag_block<weapon_hud_overlays_block> overlay_elements = new tag_block<weapon_hud_overlays_block>();
		[Padding(PaddingType.Padding,0x4)]
		public byte[] _padding4 = new byte[0x4];
		public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();
		[EditorMarkUp(EditorMarkUpFlags.None,"screen effect","","","")]
		public tag_block<global_hud_screen_effect_definition> screen_effect = new tag_block<global_hud_screen_effect_definition>();
		/// <summary>
		/// 0x84 is 132 bytes of padding, and the final run at the end of the class is 0x30, which
		/// is 48 bytes.
		/// </summary>
		[Padding(PaddingType.Padding,0x84)]
		public byte[] _padding5 = new byte[0x84];
		public Explanation _explanationField3 = new Explanation("Messaging information","");
		[Padding(PaddingType.Padding,0x30)]
		public byte[] _padding6 = new byte[0x30];
	}

	/// <summary>
	/// Defines one static HUD element: which state it follows, which map types it appears on,
	/// placement and scale, flash timing and colours, and a bitmap with an optional multitexture
	/// overlay block.
	/// </summary>
	[TagBlockDefinition(0xA8, 0xA8, 0xB4, 0, 4, 0x10)]
	public class weapon_hud_static_block
	{
		/// <summary>
		/// Eight states numbered 0 to 7, from inventory_ammo 0 to elevation_to_target 7; a new
		/// block defaults to inventory_ammo.
		/// </summary>
		public enum e_state_attached_to : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"inventory ammo","","","")]
			inventory_ammo,
			[EditorMarkUp(EditorMarkUpFlags.None,"loaded ammo","","","")]
			loaded_ammo,
			[EditorMarkUp(EditorMarkUpFlags.None,"heat","","","")]
			heat,
			[EditorMarkUp(EditorMarkUpFlags.None,"age","","","")]
			age,
			[EditorMarkUp(EditorMarkUpFlags.None,"secondary weapon inventory ammo","","","")]
			secondary_weapon_inventory_ammo,
			[EditorMarkUp(EditorMarkUpFlags.None,"secondary weapon loaded ammo","","","")]
			secondary_weapon_loaded_ammo,
			[EditorMarkUp(EditorMarkUpFlags.None,"distance to target","","","")]
			distance_to_target,
			[EditorMarkUp(EditorMarkUpFlags.None,"elevation to target","","","")]
			elevation_to_target,
		}
		[EditorMarkUp(EditorMarkUpFlags.None,"state attached to","","","")]
		public e_state_attached_to state_attached_to;
		/// <summary>
		/// any is 0, so an element left at its default is usable on both solo and multiplayer map
		/// types.
		/// </summary>
		public enum e_can_use_on_map_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"any","","","")]
			any,
			[EditorMarkUp(EditorMarkUpFlags.None,"solo","","","")]
			solo,
			[EditorMarkUp(EditorMarkUpFlags.None,"multiplayer","","","")]
			multiplayer,
		}
		[EditorMarkUp(EditorMarkUpFlags.None,"can use on map type","","","")]
		public e_can_use_on_map_type can_use_on_map_type;
		[EditorMarkUp(EditorMarkUpFlags.None,"anchor offset","","","")]
		public Point2d anchor_offset;
		[EditorMarkUp(EditorMarkUpFlags.None,"width scale","","","")]
		public float width_scale;
		[EditorMarkUp(EditorMarkUpFlags.None,"height scale","","","")]
		public float height_scale;
		/// <summary>
		/// don_t_scale_offset is 1 and don_t_scale_size is 2; setting both gives 3.
		/// </summary>
		[Flags]
		public enum b_scaling_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"don't scale offset","","","")]
			don_t_scale_offset = (1 << 0),
			[EditorMarkUp(EditorMarkUpFlags.None,"don't scale size","","","")]
			don_t_scale_size = (1 << 1),
		}
		[EditorMarkUp(EditorMarkUpFlags.None,"scaling flags","","","")]
		public b_scaling_flags scaling_flags;
		[EditorMarkUp(EditorMarkUpFlags.None,"default color","","","")]
		public ColorArgb default_color;
		[EditorMarkUp(EditorMarkUpFlags.None,"flashing color","","","")]
		public ColorArgb flashing_color;
		/// <summary>
		/// flash_period, flash_delay, number_of_flashes and flash_length are stored as given; no
		/// method here derives or checks one against another.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"flash period","","","")]
		public float flash_period;
		[EditorMarkUp(EditorMarkUpFlags.None,"flash delay","","time between flashes","")]
		public float flash_delay;
		[EditorMarkUp(EditorMarkUpFlags.None,"number of flashes","","","")]
		public short number_of_flashes;
		/// <summary>
		/// reverse_default_flashing_colors is bit value 1 in a short.
		/// </summary>
		[Flags]
		public enum b_flash_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None,"reverse default/flashing colors","","","")]
			reverse_default_flashing_colors = (1 << 0),
		}
		[EditorMarkUp(EditorMarkUpFlags.None,"flash flags","","","")]
		public b_flash_flags flash_flags;
		[EditorMarkUp(EditorMarkUpFlags.None,"flash length","","time of each flash","")]
		public float flash_length;
		[EditorMarkUp(EditorMarkUpFlags.None,"disabled color","","","")]
		public ColorArgb disabled_color;
		[EditorMarkUp(EditorMarkUpFlags.None,"sequence index","","","")]
		public short sequence_index;
		/// <summary>
		/// The five padding runs from here to interface_bitmap add up to 2 + 2 + 28 + 2 + 20 = 54
		/// bytes.
		/// </summary>
		[Padding(PaddingType.Padding,0x2)]
		public byte[] _padding0 = new byte[0x2];
		[Padding(PaddingType.Padding,0x2)]
		public byte[] _padding1 = new byte[0x2];
		[Padding(PaddingType.Padding,0x1C)]
		public byte[] _padding2 = new byte[0x1C];
		[Padding(PaddingType.Padding,0x2)]
		public byte[] _padding3 = new byte[0x2];
		[Padding(PaddingType.Padding,0x14)]
		public byte[] _padding4 = new byte[0x14];
		[EditorMarkUp(EditorMarkUpFlags.None,"interface bitmap","","","")]
		[TagReference("bitm")]
		public TagReference interface_bitmap = new TagReference();
		[Padding(PaddingType.Padding,0x4)]
		public byte[] _padding5 = new byte[0x4];
		[Padding(PaddingType.Padding,0x2)]
		public byte[] _padding6 = new byte[0x2];
		/// <summary>
		/// Starts as an empty block of global_hud_multitexture_overlay_definition entries, never
		/// null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None,"multitex overlay","","","")]
		public tag_block<global_hud_multitexture_overlay_definition> multitex_overlay = new tag_block<global_hud_multitexture_overlay_definition>();
		/// <summary>
		/// The trailing padding runs total 4 + 0x28 (40) = 44 bytes after the overlay block.
		/// </summary>
		[Padding(PaddingType.Padding,0x4)]
		public byte[] _padding7 = new byte[0x4];
		[Padding(PaddingType.Padding,0x28)]
		public byte[] _padding8 = new byte[0x28];
	}
}
