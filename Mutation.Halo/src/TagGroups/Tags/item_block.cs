/*
 * Describes the editable data of an item tag by extending object_block with item fields. These
 * cover behavior flags, a sort order, on-ground scales, a detonation delay range, a set of HUD
 * message string ids, sound and effect references and a block of predicted bitmaps. Each field
 * carries an EditorMarkUp label, and sometimes a unit, for the editor. TagReference attributes
 * limit which tag group a reference may point to, and Padding fields reserve byte runs between the
 * real fields.
 */
using System;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(300, 1664, 412, 0, "item", "obje", "item")]
	[TagBlockDefinition(300, 1664, 412, 0, 4, 1)]
	public class item_block : object_block
	{
		/// <summary>
		/// Bit flags stored as a uint, and values combine by OR. For example, 0x1 | 0x4 = 0x5 marks
		/// an item that always maintains z up and is unaffected by gravity, while leaving destroyed
		/// by explosions clear.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "always maintains z up", "", "", "")]
			always_maintains_z_up = 0x1u,
			[EditorMarkUp(EditorMarkUpFlags.None, "destroyed by explosions", "", "", "")]
			destroyed_by_explosions = 0x2u,
			[EditorMarkUp(EditorMarkUpFlags.None, "unaffected by gravity", "", "", "")]
			unaffected_by_gravity = 0x4u
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		[EditorMarkUp(EditorMarkUpFlags.None, "OLD message index", "", "", "")]
		public short old_message_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "sort order", "", "", "")]
		public short sort_order;

		[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer on-ground scale", "", "", "")]
		public float multiplayer_on_ground_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "campaign on-ground scale", "", "", "")]
		public float campaign_on_ground_scale;

		/// <summary>
		/// A pair of lower and upper bounds; the "seconds" argument is only the unit label the
		/// editor shows beside it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "detonation delay", "seconds", "", "")]
		public RealBounds detonation_delay;

		/// <summary>
		/// Explanation fields hold no tag data, only a heading and description text shown among the
		/// fields; the second one introduces the message ids that follow.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("$$$ ITEM $$$", "");

		public Explanation _explanationField1 = new Explanation("NEW hud messages", "everything you need to display stuff");

		/// <summary>
		/// Each message field is a string_id that starts at 0u, one for each HUD situation named in
		/// its label.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "pickup message", "", "", "")]
		public string_id pickup_message = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "swap message", "", "", "")]
		public string_id swap_message = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "pickup or dual msg", "", "", "")]
		public string_id pickup_or_dual_msg = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "swap or dual msg", "", "", "")]
		public string_id swap_or_dual_msg = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "dual-only msg", "", "", "")]
		public string_id dual_only_msg = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "picked up msg", "", "", "")]
		public string_id picked_up_msg = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "singluar quantity msg", "", "", "")]
		public string_id singluar_quantity_msg = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "plural quantity msg", "", "", "")]
		public string_id plural_quantity_msg = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "switch-to msg", "", "", "")]
		public string_id switch_to_msg = 0u;

		[EditorMarkUp(EditorMarkUpFlags.None, "switch-to from ai msg", "", "", "")]
		public string_id switch_to_from_ai_msg = 0u;

		/// <summary>
		/// The array length is set to match the 148 in the Padding attribute, so change both
		/// together to keep the reserved run the same size.
		/// </summary>
		[Padding(PaddingType.Useless, 148)]
		public byte[] _padding0 = new byte[148];

		/// <summary>
		/// Marked ReadOnly, so the editor shows this reference but does not let it be edited; it
		/// accepts only "foot" tags.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "UNUSED", "", "", "")]
		[TagReference("foot")]
		public TagReference unused = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "collision sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference collision_sound = new TagReference();

		/// <summary>
		/// A variable-length list of predicted_bitmaps_block entries, each naming one bitmap tag.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "predicted bitmaps", "", "", "")]
		public tag_block<predicted_bitmaps_block> predicted_bitmaps = new tag_block<predicted_bitmaps_block>();

		[Padding(PaddingType.Useless, 92)]
		public byte[] _padding1 = new byte[92];

		/// <summary>
		/// The three detonation references accept "jpt!" for the damage effect and "effe" for the
		/// two effects.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "detonation damage effect", "", "", "")]
		[TagReference("jpt!")]
		public TagReference detonation_damage_effect = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "detonating effect", "", "", "")]
		[TagReference("effe")]
		public TagReference detonating_effect = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "detonation effect", "", "", "")]
		[TagReference("effe")]
		public TagReference detonation_effect = new TagReference();
	}
}
