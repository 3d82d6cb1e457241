/*
 * Describes a starting profile: a name, starting health and shield damage, two pairs of round
 * counts, four grenade counts, a primary and a secondary weapon reference, and 20 trailing bytes
 * of padding. Each grenade count is a single byte, so it ranges from 0 to 255.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x44, 0x44, 0x54, 0, 0x04, 0x100)]
	public class scenario_profiles_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "")]
		public String32 name;

		[EditorMarkUp(EditorMarkUpFlags.None, "starting health damage", "[0,1]", "")]
		public float starting_health_damage;

		[EditorMarkUp(EditorMarkUpFlags.None, "starting shield damage", "[0,1]", "")]
		public float starting_shield_damage;

		[EditorMarkUp(EditorMarkUpFlags.None, "rounds loaded", "")]
		public Int16 rounds_loaded;

		[EditorMarkUp(EditorMarkUpFlags.None, "rounds total", "")]
		public Int16 rounds_total;

		/// <summary>
		/// This pair repeats the editor labels of the pair above; the 1 suffix only keeps the C#
		/// field names distinct, and both pairs are stored.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "rounds loaded", "")]
		public Int16 rounds_loaded1;

		[EditorMarkUp(EditorMarkUpFlags.None, "rounds total", "")]
		public Int16 rounds_total1;

		[EditorMarkUp(EditorMarkUpFlags.None, "starting fragmentation grenade count", "")]
		public byte starting_fragmentation_grenade_count;

		[EditorMarkUp(EditorMarkUpFlags.None, "starting plasma grenade count", "")]
		public byte starting_plasma_grenade_count;

		/// <summary>
		/// These two grenade counts carry the Advanced markup flag, while the first two use None.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "starting <unknown2> grenade count", "")]
		public byte starting__unknown2__grenade_count;

		[EditorMarkUp(EditorMarkUpFlags.Advanced, "starting <unknown3> grenade count", "")]
		public byte starting__unknown3__grenade_count;

		/// <summary>
		/// Both weapon references accept only tags of group weap and start as new TagReference
		/// objects rather than null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "primary weapon", "", "")]
		[TagReference("weap")]
		public TagReference primary_weapon = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "secondary weapon", "", "")]
		[TagReference("weap")]
		public TagReference secondary_weapon = new TagReference();

		/// <summary>
		/// This 20-byte run is marked PaddingType.Useless, unlike the other padding fields here,
		/// which use PaddingType.Padding.
		/// </summary>
		[Padding(PaddingType.Useless, 0x14)]
		public byte[] _padding0 = new byte[0x14];
	}
}
