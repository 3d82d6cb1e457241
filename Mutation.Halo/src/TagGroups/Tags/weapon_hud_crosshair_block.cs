/*
 * Describes one crosshair entry of a weapon HUD tag as plain fields with attributes and no
 * methods. Two short-backed enums choose which crosshair the entry is and on which kind of map it
 * may be used. They are followed by padding, a reference to a bitm tag, a block of overlay items
 * and more padding. Every field carries a readable label in its EditorMarkUp attribute, and each
 * padding array is sized to match its Padding attribute.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(92, 92, 104, 0, 4, 19)]
	public class weapon_hud_crosshair_block
	{
		/// <summary>
		/// Nested in this class, so it is a separate type from the like-named enums in the meter
		/// and number blocks even though the names and values match; moving a value from one to
		/// another needs a cast.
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
		/// Values run from 0 to 18 with no gaps and are stored as a short; a new kind belongs after
		/// 18 so that numbers already stored keep naming the same crosshair.
		/// </summary>
		public enum e_crosshair_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "aim", "", "", "")]
			aim = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "zoom", "", "", "")]
			zoom = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "charge", "", "", "")]
			charge = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "should reload", "", "", "")]
			should_reload = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash heat", "", "", "")]
			flash_heat = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash inventory ammo", "", "", "")]
			flash_inventory_ammo = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash battery", "", "", "")]
			flash_battery = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "reload/overheat", "", "", "")]
			reload_overheat = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash when firing and no ammo", "", "", "")]
			flash_when_firing_and_no_ammo = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash when throwing and no grenade", "", "", "")]
			flash_when_throwing_and_no_grenade = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "low ammo and none left to reload", "", "", "")]
			low_ammo_and_none_left_to_reload = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "should reload secondary trigger", "", "", "")]
			should_reload_secondary_trigger = 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash secondary inventory ammo", "", "", "")]
			flash_secondary_inventory_ammo = 12,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash secondary reload", "", "", "")]
			flash_secondary_reload = 13,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash when firing secondary trigger with no ammo", "", "", "")]
			flash_when_firing_secondary_trigger_with_no_ammo = 14,
			[EditorMarkUp(EditorMarkUpFlags.None, "low secondary ammo and none left to reload", "", "", "")]
			low_secondary_ammo_and_none_left_to_reload = 15,
			[EditorMarkUp(EditorMarkUpFlags.None, "primary trigger ready", "", "", "")]
			primary_trigger_ready = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary trigger ready", "", "", "")]
			secondary_trigger_ready = 17,
			[EditorMarkUp(EditorMarkUpFlags.None, "flash when firing with depleted battery", "", "", "")]
			flash_when_firing_with_depleted_battery = 18,
		}

		/// <summary>
		/// Declared as the short-backed enum, so a reader that goes by the underlying type, as
		/// ReadValueType does, takes two bytes for it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "crosshair type", "", "", "")]
		public e_crosshair_type crosshair_type;

		[EditorMarkUp(EditorMarkUpFlags.None, "can use on map type", "", "", "")]
		public e_can_use_on_map_type can_use_on_map_type;

		/// <summary>
		/// Each padding array is created with the length its attribute states (2, 2 and 28 here, 40
		/// at the end, 72 bytes in all); changing one without the other leaves them disagreeing.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];

		[Padding(PaddingType.Padding, 28)]
		public byte[] _padding2 = new byte[28];

		/// <summary>
		/// The attribute names bitm as the group this reference is meant for, and the initializer
		/// means a new entry never holds a null reference.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "Crosshair bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference crosshair_bitmap = new TagReference();

		/// <summary>
		/// Created empty rather than null, so code can add weapon_hud_crosshair_item_block elements
		/// to a fresh entry straight away.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "Crosshair overlays", "", "", "")]
		public tag_block<weapon_hud_crosshair_item_block> crosshair_overlays = new tag_block<weapon_hud_crosshair_item_block>();

		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding3 = new byte[40];
	}
}
