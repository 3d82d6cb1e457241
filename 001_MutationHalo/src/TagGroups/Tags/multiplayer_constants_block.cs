#pragma warning disable CS1591


using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(352, 600, 384, 0, 4, 1)]
	public class multiplayer_constants_block
	{
		
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "maximum random spawn bias", description: "", defaultStr: "", possibleStr: "")]
		public float maximum_random_spawn_bias;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "teleporter recharge time", description: "seconds", defaultStr: "", possibleStr: "")]
		public float teleporter_recharge_time;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "grenade danger weight", description: "", defaultStr: "", possibleStr: "")]
		public float grenade_danger_weight;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "grenade danger inner radius", description: "", defaultStr: "", possibleStr: "")]
		public float grenade_danger_inner_radius;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "grenade danger outer radius", description: "", defaultStr: "", possibleStr: "")]
		public float grenade_danger_outer_radius;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "grenade danger lead time", description: "seconds", defaultStr: "", possibleStr: "")]
		public float grenade_danger_lead_time;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "vehicle danger min speed", description: "wu/sec", defaultStr: "", possibleStr: "")]
		public float vehicle_danger_min_speed;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "vehicle danger weight", description: "", defaultStr: "", possibleStr: "")]
		public float vehicle_danger_weight;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "vehicle danger radius", description: "", defaultStr: "", possibleStr: "")]
		public float vehicle_danger_radius;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "vehicle danger lead time", description: "seconds", defaultStr: "", possibleStr: "")]
		public float vehicle_danger_lead_time;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "vehicle nearby player dist", description: "", defaultStr: "how nearby a player is to count a vehicle as 'occupied'", possibleStr: "")]
		public float vehicle_nearby_player_dist;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "flag reset stop distance", description: "", defaultStr: "", possibleStr: "")]
		public float flag_reset_stop_distance;
		[Padding(type: PaddingType.Padding, size: 84)]
		public byte[] _padding0 = new byte[84];
		[Padding(type: PaddingType.Padding, size: 32)]
		public byte[] _padding1 = new byte[32];
		[Padding(type: PaddingType.Padding, size: 32)]
		public byte[] _padding2 = new byte[32];
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "hill shader", description: "", defaultStr: "", possibleStr: "")]
		[TagReference(groupTags: "shad")]
		public TagReference hill_shader = new TagReference();
		[Padding(type: PaddingType.Padding, size: 16)]
		public byte[] _padding3 = new byte[16];
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "bomb explode effect", description: "", defaultStr: "", possibleStr: "")]
		[TagReference(groupTags: "effe")]
		public TagReference bomb_explode_effect = new TagReference();
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "bomb explode dmg effect", description: "", defaultStr: "", possibleStr: "")]
		[TagReference(groupTags: "jpt!")]
		public TagReference bomb_explode_dmg_effect = new TagReference();
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "bomb defuse effect", description: "", defaultStr: "", possibleStr: "")]
		[TagReference(groupTags: "effe")]
		public TagReference bomb_defuse_effect = new TagReference();
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "bomb defusal string", description: "", defaultStr: "", possibleStr: "")]
		public string_id bomb_defusal_string = (string_id)0;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "blocked teleporter string", description: "", defaultStr: "", possibleStr: "")]
		public string_id blocked_teleporter_string = (string_id)0;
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
