/*
 * Describes a group of weapon HUD overlays: which weapon state they follow, which map types they
 * apply to, a shared overlay bitmap reference, and a list of weapon_hud_overlay_block entries. Its
 * two nested enums are plain value lists rather than flags, so each field names one value instead
 * of a combination.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Tags
{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition((uint)92,(uint)92,(uint)104,(uint)0,(uint)4,(uint)16)]
	public class weapon_hud_overlays_block
	{
		/// <summary>
		/// Values run consecutively from 0 to 7. A new instance defaults to 0, which is
		/// inventory_ammo.
		/// </summary>
		public enum e_state_attached_to : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "inventory ammo", "", "", "")]inventory_ammo = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "loaded ammo", "", "", "")]loaded_ammo = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "heat", "", "", "")]heat = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "age", "", "", "")]age = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary weapon inventory ammo", "", "", "")]secondary_weapon_inventory_ammo = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary weapon loaded ammo", "", "", "")]secondary_weapon_loaded_ammo = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "distance to target", "", "", "")]distance_to_target = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "elevation to target", "", "", "")]elevation_to_target = 7,
		};

		/// <summary>
		/// On a new instance this defaults to any, value 0.
		/// </summary>
		public enum e_can_use_on_map_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "any", "", "", "")]any = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "solo", "", "", "")]solo = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer", "", "", "")]multiplayer = 2,
		};

		[EditorMarkUp(EditorMarkUpFlags.None, "state attached to", "", "", "")]
		public e_state_attached_to state_attached_to;
		[EditorMarkUp(EditorMarkUpFlags.None, "can use on map type", "", "", "")]
		public e_can_use_on_map_type can_use_on_map_type;
		/// <summary>
		/// The padding arrays are sized to their attributes, 2, 2, 28 and 40 bytes, and are
		/// non-null from construction.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];
		[Padding(PaddingType.Padding, 28)]
		public byte[] _padding2 = new byte[28];
		[EditorMarkUp(EditorMarkUpFlags.None, "Overlay bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference overlay_bitmap = new TagReference();
		/// <summary>
		/// Starts as a fresh tag_block so the field is not null on a new object. Each entry carries
		/// its own type and flags, while state_attached_to and can_use_on_map_type are set once for
		/// the whole group.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "Overlays", "", "", "")]
		public tag_block<weapon_hud_overlay_block> overlays = new tag_block<weapon_hud_overlay_block>();
		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding3 = new byte[40];
	}
}
