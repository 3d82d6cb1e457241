/*
 * Declares the layout of several tag blocks as plain classes whose fields are described by
 * attributes. TagBlockDefinition sits on each class. EditorMarkUp gives the label, units and help
 * text for a field. TagReference names the group code a reference is declared against. Padding
 * marks unnamed byte runs with their size. The classes hold no behavior and share no state, so
 * each is a standalone record whose meaning lives in its attributes. Reference fields and padding
 * arrays are created with the instance, so they are not null on a fresh object, while numeric
 * fields start at zero.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using static Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Wraps a single reference to a tag of group "vehi", so a list of these blocks forms a list of
	/// vehicle tags.
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 20)]
	public class vehicles_block1
	{
		[EditorMarkUp(BlockName, "vehicle", "", "", "")]
		[TagReference("vehi")]
		public TagReference vehicle = new TagReference();
	};
	/// <summary>
	/// Same single-reference shape as vehicles_block1, but declared against group "snd!".
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 60)]
	public class sounds_block1
	{
		[EditorMarkUp(BlockName, "sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound = new TagReference();
	};
	/// <summary>
	/// Holds player tuning: movement speeds and accelerations, stun limits, first person idle and
	/// binocular settings, and the player's effect and sound references.
	/// </summary>
	[TagBlockDefinition(284, 284, 372, 0, 4, 1)]
	public class player_information_block
	{
		[EditorMarkUp(None, "walking speed", "world units per second", "", "")]
		public float walking_speed;
		[EditorMarkUp(None, "run forward", "world units per second", "", "")]
		public float run_forward;
		[EditorMarkUp(None, "run backward", "world units per second", "", "")]
		public float run_backward;
		[EditorMarkUp(None, "run sideways", "world units per second", "", "")]
		public float run_sideways;
		[EditorMarkUp(None, "run acceleration", "world units per second squared", "", "")]
		public float run_acceleration;
		[EditorMarkUp(None, "sneak forward", "world units per second", "", "")]
		public float sneak_forward;
		[EditorMarkUp(None, "sneak backward", "world units per second", "", "")]
		public float sneak_backward;
		[EditorMarkUp(None, "sneak sideways", "world units per second", "", "")]
		public float sneak_sideways;
		[EditorMarkUp(None, "sneak acceleration", "world units per second squared", "", "")]
		public float sneak_acceleration;
		[EditorMarkUp(None, "airborne acceleration", "world units per second squared", "", "")]
		public float airborne_acceleration;
		/// <summary>
		/// A three-dimensional point rather than a scalar, unlike the speed and acceleration values
		/// before it.
		/// </summary>
		[EditorMarkUp(None, "grenade origin", "", "", "")]
		public RealPoint3d grenade_origin;
		[EditorMarkUp(None, "stun movement penalty", "[0,1]", "1.0 prevents moving while stunned", "")]
		public float stun_movement_penalty;
		[EditorMarkUp(None, "stun turning penalty", "[0,1]", "1.0 prevents turning while stunned", "")]
		public float stun_turning_penalty;
		[EditorMarkUp(None, "stun jumping penalty", "[0,1]", "1.0 prevents jumping while stunned", "")]
		public float stun_jumping_penalty;
		/// <summary>
		/// The minimum and maximum stun times clamp stun duration from both sides, so keep the
		/// minimum at or below the maximum; with 0.5 and 2.0, every stun lasts between 0.5 and 2.0
		/// seconds.
		/// </summary>
		[EditorMarkUp(None, "minimum stun time", "seconds", "all stunning damage will last for at least this long", "")]
		public float minimum_stun_time;
		[EditorMarkUp(None, "maximum stun time", "seconds", "no stunning damage will last for longer than this", "")]
		public float maximum_stun_time;
		/// <summary>
		/// RealBounds stores a range rather than a single value, here in seconds.
		/// </summary>
		[EditorMarkUp(None, "first person idle time", "seconds", "", "")]
		public RealBounds first_person_idle_time;
		[EditorMarkUp(None, "first person skip fraction", "[0,1]", "", "")]
		public float first_person_skip_fraction;
		/// <summary>
		/// The zoom count is an integer, while the zoom range beside it is a RealBounds pair.
		/// </summary>
		[EditorMarkUp(None, "binoculars zoom count", "", "", "")]
		public int binoculars_zoom_count;
		[EditorMarkUp(None, "binoculars zoom range", "", "", "")]
		public RealBounds binoculars_zoom_range;
		/// <summary>
		/// Marked Advanced instead of None, unlike the other references in this block, and declared
		/// against group "unit".
		/// </summary>
		[EditorMarkUp(Advanced, "unused", "", "", "")]
		[TagReference("unit")]
		public TagReference unused = new TagReference();
		/// <summary>
		/// Six padding runs follow back to back with no named field between them, totalling
		/// 28+4+16+12+8+16 = 84 bytes. Each array's length matches the size in its Padding
		/// attribute and should be kept equal to it.
		/// </summary>
		[Padding(PaddingType.Padding, 28)]
		public byte[] _padding0 = new byte[28];
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding2 = new byte[16];
		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding3 = new byte[12];
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding4 = new byte[8];
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding5 = new byte[16];
		[EditorMarkUp(None, "coop respawn effect", "", "", "")]
		[TagReference("effe")]
		public TagReference coop_respawn_effect = new TagReference();
		[EditorMarkUp(None, "binoculars zoom in sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference binoculars_zoom_in_sound = new TagReference();
		[EditorMarkUp(None, "binoculars zoom out sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference binoculars_zoom_out_sound = new TagReference();
		/// <summary>
		/// Sixteen bytes separate the binocular sounds from the camouflage sounds.
		/// </summary>
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding6 = new byte[16];
		/// <summary>
		/// This reference and every one after it to the end of the block are declared against
		/// "snd!".
		/// </summary>
		[EditorMarkUp(None, "active camouflage on", "", "", "")]
		[TagReference("snd!")]
		public TagReference active_camouflage_on = new TagReference();
		[EditorMarkUp(None, "active camouflage off", "", "", "")]
		[TagReference("snd!")]
		public TagReference active_camouflage_off = new TagReference();
		[EditorMarkUp(None, "active camouflage error", "", "", "")]
		[TagReference("snd!")]
		public TagReference active_camouflage_error = new TagReference();
		[EditorMarkUp(None, "active camouflage ready", "", "", "")]
		[TagReference("snd!")]
		public TagReference active_camouflage_ready = new TagReference();
		[EditorMarkUp(None, "flashlight on", "", "", "")]
		[TagReference("snd!")]
		public TagReference flashlight_on = new TagReference();
		[EditorMarkUp(None, "flashlight off", "", "", "")]
		[TagReference("snd!")]
		public TagReference flashlight_off = new TagReference();
		[EditorMarkUp(None, "ice cream", "", "", "")]
		[TagReference("snd!")]
		public TagReference ice_cream = new TagReference();
	};
	/// <summary>
	/// Holds the models and unit used to represent a player: first person hands and body, then a
	/// third person unit and variant.
	/// </summary>
	[TagBlockDefinition(188, 312, 212, 0, 4, 4)]
	public class player_representation_block
	{
		[EditorMarkUp(None, "first person hands", "", "", "")]
		[TagReference("mode")]
		public TagReference first_person_hands = new TagReference();
		[EditorMarkUp(None, "first person body", "", "", "")]
		[TagReference("mode")]
		public TagReference first_person_body = new TagReference();
		/// <summary>
		/// Two padding runs, 40+120 = 160 bytes in all, sit between the first person body and the
		/// third person unit.
		/// </summary>
		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding0 = new byte[40];
		[Padding(PaddingType.Padding, 120)]
		public byte[] _padding1 = new byte[120];
		[EditorMarkUp(None, "third person unit", "", "", "")]
		[TagReference("unit")]
		public TagReference third_person_unit = new TagReference();
		/// <summary>
		/// Starts as string_id cast from zero until a variant is assigned.
		/// </summary>
		[EditorMarkUp(None, "third person variant", "", "", "")]
		public string_id third_person_variant = (string_id)0;
	};
	/// <summary>
	/// Holds falling distances and the damage references applied for falls, vehicle collisions and
	/// flaming death.
	/// </summary>
	[TagBlockDefinition(104, 104, 152, 0, 4, 1)]
	public class falling_damage_block
	{
		/// <summary>
		/// The harmful distance is a range in world units, while the maximum falling distance is a
		/// single value in the same units.
		/// </summary>
		[EditorMarkUp(None, "harmful falling distance", "world units", "", "")]
		public RealBounds harmful_falling_distance;
		[EditorMarkUp(None, "maximum falling distance", "world units", "", "")]
		public float maximum_falling_distance;
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding0 = new byte[8];
		/// <summary>
		/// Every damage reference in this block is declared against group "jpt!".
		/// </summary>
		[EditorMarkUp(None, "falling damage", "", "", "")]
		[TagReference("jpt!")]
		public TagReference falling_damage = new TagReference();
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding1 = new byte[8];
		[EditorMarkUp(None, "distance damage", "", "", "")]
		[TagReference("jpt!")]
		public TagReference distance_damage = new TagReference();
		/// <summary>
		/// This reference and the next two, all vehicle related, are marked Advanced; flaming death
		/// damage returns to None.
		/// </summary>
		[EditorMarkUp(Advanced, "vehicle environment collision damage effect", "", "", "")]
		[TagReference("jpt!")]
		public TagReference vehicle_environment_collision_damage_effect = new TagReference();
		[EditorMarkUp(Advanced, "vehicle killed unit damage effect", "", "", "")]
		[TagReference("jpt!")]
		public TagReference vehicle_killed_unit_damage_effect = new TagReference();
		[EditorMarkUp(Advanced, "vehicle collision damage", "", "", "")]
		[TagReference("jpt!")]
		public TagReference vehicle_collision_damage = new TagReference();
		[EditorMarkUp(None, "flaming death damage", "", "", "")]
		[TagReference("jpt!")]
		public TagReference flaming_death_damage = new TagReference();
		/// <summary>
		/// Trailing 28 bytes of padding close the block.
		/// </summary>
		[Padding(PaddingType.Padding, 28)]
		public byte[] _padding2 = new byte[28];
	};
	/// <summary>
	/// Holds per-material ground physics scales, the new material names, a vehicle terrain
	/// explanation and a melee hit sound.
	/// </summary>
	[TagBlockDefinition(36, 284, 44, 0, 4, 33)]
	public class old_materials_block
	{
		/// <summary>
		/// Per its description, a value of 0.9 leaves 90% of the velocity parallel to the ground
		/// after one tick.
		/// </summary>
		[EditorMarkUp(None, "ground friction scale", "", "fraction of original velocity parallel to the ground after one tick", "")]
		public float ground_friction_scale;
		/// <summary>
		/// Both normal values are cosines, so they fall in [-1,1]; a falloff at 60 degrees
		/// corresponds to 0.5.
		/// </summary>
		[EditorMarkUp(None, "ground friction normal k1 scale", "", "cosine of angle at which friction falls off", "")]
		public float ground_friction_normal_k1_scale;
		[EditorMarkUp(None, "ground friction normal k0 scale", "", "cosine of angle at which friction is zero", "")]
		public float ground_friction_normal_k0_scale;
		[EditorMarkUp(None, "ground depth scale", "", "depth a point mass rests in the ground", "")]
		public float ground_depth_scale;
		/// <summary>
		/// Works like the friction scale, but on the velocity perpendicular to the ground; a value
		/// of 0.2 keeps 20% of it after one tick.
		/// </summary>
		[EditorMarkUp(None, "ground damp fraction scale", "", "fraction of original velocity perpendicular to the ground after one tick", "")]
		public float ground_damp_fraction_scale;
		/// <summary>
		/// Every padding run in this block uses PaddingType.Useless, whereas the other blocks use
		/// PaddingType.Padding.
		/// </summary>
		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding0 = new byte[4];
		[EditorMarkUp(None, "new material name", "", "", "")]
		public string_id new_material_name = (string_id)0;
		[EditorMarkUp(None, "new general material name", "", "", "")]
		public string_id new_general_material_name = (string_id)0;
		/// <summary>
		/// Two adjacent runs, 88+48 = 136 bytes, lie between the material names and the
		/// explanation.
		/// </summary>
		[Padding(PaddingType.Useless, 88)]
		public byte[] _padding1 = new byte[88];
		[Padding(PaddingType.Useless, 48)]
		public byte[] _padding2 = new byte[48];
		/// <summary>
		/// Carries a heading and text as constructor arguments and, unlike the fields around it,
		/// has no attribute.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("vehicle terrain parameters", "the following fields modify the way a vehicle drives over terrain of this material type.");
		/// <summary>
		/// Two adjacent runs, 76+624 = 700 bytes, come before the melee hit sound.
		/// </summary>
		[Padding(PaddingType.Useless, 76)]
		public byte[] _padding3 = new byte[76];
		[Padding(PaddingType.Useless, 624)]
		public byte[] _padding4 = new byte[624];
		/// <summary>
		/// The only tag reference in this block, declared against "snd!" and placed last.
		/// </summary>
		[EditorMarkUp(None, "melee hit sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference melee_hit_sound = new TagReference();
	};
}
