/*
 * Describes one starting-equipment entry: two option flags, four game-type selectors, and six item
 * collection references framed by two 48-byte padding runs. Every selector uses the same e_type_0
 * enum, and every reference accepts only tags of group itmc.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x9C, 0x9C, 0xCC, 0, 0x04, 0xC8)]
	public class scenario_starting_equipment_block
	{
		/// <summary>
		/// no grenades is bit 0 and plasma grenades bit 1; setting both gives 0b11, which is 3.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "no grenades", "")]
			no_grenades = 0b1,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma grenades", "")]
			plasma_grenades = 0b10
		}
		/// <summary>
		/// Implicit values count from none = 0 to all except race &amp; ctf = 14; ctf is 1 and all
		/// games is 12. Since the enum is short-backed, each selector takes two bytes.
		/// </summary>
		public enum e_type_0 : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "ctf", "")]
			ctf,
			[EditorMarkUp(EditorMarkUpFlags.None, "slayer", "")]
			slayer,
			[EditorMarkUp(EditorMarkUpFlags.None, "oddball", "")]
			oddball,
			[EditorMarkUp(EditorMarkUpFlags.None, "king of the hill", "")]
			king_of_the_hill,
			[EditorMarkUp(EditorMarkUpFlags.None, "race", "")]
			race,
			[EditorMarkUp(EditorMarkUpFlags.None, "headhunter", "")]
			headhunter,
			[EditorMarkUp(EditorMarkUpFlags.None, "juggernaut", "")]
			juggernaut,
			[EditorMarkUp(EditorMarkUpFlags.None, "territories", "")]
			territories,
			[EditorMarkUp(EditorMarkUpFlags.None, "stub", "")]
			stub,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignored3", "")]
			ignored3,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignored4", "")]
			ignored4,
			[EditorMarkUp(EditorMarkUpFlags.None, "all games", "")]
			all_games,
			[EditorMarkUp(EditorMarkUpFlags.None, "all except ctf", "")]
			all_except_ctf,
			[EditorMarkUp(EditorMarkUpFlags.None, "all except race & ctf", "")]
			all_except_race___ctf
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "")]
		public b_flags flags;

		/// <summary>
		/// All four selectors default to 0, which is none, until set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "type 0", "", "")]
		public e_type_0 type_0;

		[EditorMarkUp(EditorMarkUpFlags.None, "type 1", "", "")]
		public e_type_0 type_1;

		[EditorMarkUp(EditorMarkUpFlags.None, "type 2", "", "")]
		public e_type_0 type_2;

		[EditorMarkUp(EditorMarkUpFlags.None, "type 3", "", "")]
		public e_type_0 type_3;

		/// <summary>
		/// 48 bytes of padding between the last selector and the first item collection; later
		/// fields depend on it staying this size.
		/// </summary>
		[Padding(PaddingType.Padding, 0x30)]
		public byte[] _padding0 = new byte[0x30];

		/// <summary>
		/// Each of the six references is created by its initializer, so none of them is null on a
		/// newly constructed block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "item collection 1", "", "")]
		[TagReference("itmc")]
		public TagReference item_collection_1 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "item collection 2", "", "")]
		[TagReference("itmc")]
		public TagReference item_collection_2 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "item collection 3", "", "")]
		[TagReference("itmc")]
		public TagReference item_collection_3 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "item collection 4", "", "")]
		[TagReference("itmc")]
		public TagReference item_collection_4 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "item collection 5", "", "")]
		[TagReference("itmc")]
		public TagReference item_collection_5 = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "item collection 6", "", "")]
		[TagReference("itmc")]
		public TagReference item_collection_6 = new TagReference();

		/// <summary>
		/// A second 48-byte padding run closes the block after item collection 6.
		/// </summary>
		[Padding(PaddingType.Padding, 0x30)]
		public byte[] _padding1 = new byte[0x30];
	}
}
