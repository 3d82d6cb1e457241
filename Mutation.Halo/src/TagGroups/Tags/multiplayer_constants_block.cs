/*
 * Declares the fixed multiplayer tuning values as a plain data class with no behaviour. These
 * cover spawn bias, teleporter recharge, grenade and vehicle danger weights, radii and lead times,
 * a flag reset distance, a hill shader, three bomb effect references and two string ids. The
 * attributes supply each field's editor label and, on some fields, a unit or help text. The
 * padding arrays hold unnamed bytes between the named fields.
 */
#pragma warning disable CS1591


using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The layout attribute carries the block's numeric figures. The fields below, unnamed padding
	/// runs included, are listed in block order, so adding, removing or moving one changes where
	/// every later field sits.
	/// </summary>
	[TagBlockDefinition(352, 600, 384, 0, 4, 1)]
	public class multiplayer_constants_block
	{
		
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum random spawn bias")]
		public float maximum_random_spawn_bias;
		/// <summary>
		/// The fourth markup string is the unit shown beside the value; the lead-time fields use it
		/// the same way.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "teleporter recharge time", "", "seconds")]
		public float teleporter_recharge_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade danger weight")]
		public float grenade_danger_weight;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade danger inner radius")]
		public float grenade_danger_inner_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade danger outer radius")]
		public float grenade_danger_outer_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade danger lead time", "", "seconds")]
		public float grenade_danger_lead_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "vehicle danger min speed", "", "wu/sec")]
		public float vehicle_danger_min_speed;
		[EditorMarkUp(EditorMarkUpFlags.None, "vehicle danger weight")]
		public float vehicle_danger_weight;
		[EditorMarkUp(EditorMarkUpFlags.None, "vehicle danger radius")]
		public float vehicle_danger_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "vehicle danger lead time", "", "seconds")]
		public float vehicle_danger_lead_time;
		/// <summary>
		/// Here the fourth markup string holds an explanation rather than a unit.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "vehicle nearby player dist", "", "how nearby a player is to count a vehicle as 'occupied'")]
		public float vehicle_nearby_player_dist;
		[EditorMarkUp(EditorMarkUpFlags.None, "flag reset stop distance")]
		public float flag_reset_stop_distance;
		/// <summary>
		/// Three padding runs of 84, 32 and 32 bytes separate the float settings from the hill
		/// shader reference. Each array is allocated at the size its Padding attribute names, so
		/// the two numbers have to be changed together.
		/// </summary>
		[Padding(type: PaddingType.Padding, size: 84)]
		public byte[] _padding0 = new byte[84];
		[Padding(type: PaddingType.Padding, size: 32)]
		public byte[] _padding1 = new byte[32];
		[Padding(type: PaddingType.Padding, size: 32)]
		public byte[] _padding2 = new byte[32];
		/// <summary>
		/// Each TagReference attribute names the one group tag its reference accepts, and each
		/// reference starts as a fresh empty TagReference.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "hill shader")]
		[TagReference("shad")]
		public TagReference hill_shader = new TagReference();
		[Padding(type: PaddingType.Padding, size: 16)]
		public byte[] _padding3 = new byte[16];
		[EditorMarkUp(EditorMarkUpFlags.None, "bomb explode effect")]
		[TagReference("effe")]
		public TagReference bomb_explode_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "bomb explode dmg effect")]
		[TagReference("jpt!")]
		public TagReference bomb_explode_dmg_effect = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "bomb defuse effect")]
		[TagReference("effe")]
		public TagReference bomb_defuse_effect = new TagReference();
		/// <summary>
		/// Both string ids start at zero through an explicit cast from int.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bomb defusal string")]
		public string_id bomb_defusal_string = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "blocked teleporter string")]
		public string_id blocked_teleporter_string = (string_id)0;
		/// <summary>
		/// A 4-byte run and three 32-byte runs close the block. As above, each array length must
		/// match its attribute.
		/// </summary>
		[Padding(type: PaddingType.Padding, size: 4)]
		public byte[] _padding4 = new byte[4];
		[Padding(type: PaddingType.Padding, size: 32)]
		public byte[] _padding5 = new byte[32];
		[Padding(type: PaddingType.Padding, size: 32)]
		public byte[] _padding6 = new byte[32];
		[Padding(type: PaddingType.Padding, size: 32)]
		public byte[] _padding7 = new byte[32];
	}
}
