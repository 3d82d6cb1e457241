/*
 * Defines the weapon tag group (weap), an item_block subclass whose fields are laid out in editor
 * order under Explanation headings, and embeds structs for melee, aim assist, tracking and the
 * player interface. BuildPredictedResources clears predicted_resources and refills it from the
 * weapon's own references: the zoom sounds, each first-person render model, the ready and
 * overheated effects, and the firing, misfire and empty effects of every barrel. It resolves these
 * through TagCacheOwner, which has to be a TagDependencyCache when the method runs. MergeWithTag
 * uses another weapon_block, read through that weapon's own cache, to fill this weapon's empty
 * first-person model and animation references. It writes them through a TagFile and reports
 * whether anything changed.
 */
using System;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Cache;
using TagReference = Mutation.Halo.TagGroups.FieldTypes.TagReference;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The group tag "weap" and parent "item" match the base class item_block, and the first four
    /// numbers are the same as those of the block definition on the next line.
    /// </summary>
    [TagGroupDefinition(796, 2656, 1128, 3, "weap", "item", "weapon")]
	[TagBlockDefinition(796, 2656, 1128, 3, 4, 1)]
	public class weapon_block : item_block
	{
		/// <summary>
		/// Each flag is a distinct power of two from 1 to 0x20000000, so the 30 flags use bits 0 to
		/// 29 and leave bits 30 and 31 unset; several can be combined, for example 0x3 is vertical
		/// heat display plus mutually exclusive triggers.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "vertical heat display", "", "", "")]
			vertical_heat_display = 1u,
			[EditorMarkUp(EditorMarkUpFlags.None, "mutually exclusive triggers", "", "", "")]
			mutually_exclusive_triggers = 2u,
			[EditorMarkUp(EditorMarkUpFlags.None, "attacks automatically on bump", "", "", "")]
			attacks_automatically_on_bump = 4u,
			[EditorMarkUp(EditorMarkUpFlags.None, "must be readied", "", "", "")]
			must_be_readied = 8u,
			[EditorMarkUp(EditorMarkUpFlags.None, "doesn't count toward maximum", "", "", "")]
			doesn_t_count_toward_maximum = 0x10u,
			[EditorMarkUp(EditorMarkUpFlags.None, "aim assists only when zoomed", "", "", "")]
			aim_assists_only_when_zoomed = 0x20u,
			[EditorMarkUp(EditorMarkUpFlags.None, "prevents grenade throwing", "", "", "")]
			prevents_grenade_throwing = 0x40u,
			[EditorMarkUp(EditorMarkUpFlags.None, "must be picked up", "", "", "")]
			must_be_picked_up = 0x80u,
			[EditorMarkUp(EditorMarkUpFlags.None, "holds triggers when dropped", "", "", "")]
			holds_triggers_when_dropped = 0x100u,
			[EditorMarkUp(EditorMarkUpFlags.None, "prevents melee attack", "", "", "")]
			prevents_melee_attack = 0x200u,
			[EditorMarkUp(EditorMarkUpFlags.None, "detonates when dropped", "", "", "")]
			detonates_when_dropped = 0x400u,
			[EditorMarkUp(EditorMarkUpFlags.None, "cannot fire at maximum age", "", "", "")]
			cannot_fire_at_maximum_age = 0x800u,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary trigger overrides grenades", "", "", "")]
			secondary_trigger_overrides_grenades = 0x1000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "(OBSOLETE)does not depower active camo in multilplayer", "", "", "")]
			_obsolete_does_not_depower_active_camo_in_multilplayer = 0x2000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "enables integrated night vision", "", "", "")]
			enables_integrated_night_vision = 0x4000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "AIs use weapon melee damage", "", "", "")]
			ais_use_weapon_melee_damage = 0x8000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "forces no binoculars", "", "", "")]
			forces_no_binoculars = 0x10000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "loop fp firing animation", "", "", "")]
			loop_fp_firing_animation = 0x20000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "prevents sprinting", "", "", "")]
			prevents_sprinting = 0x40000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "cannot fire while boosting", "", "", "")]
			cannot_fire_while_boosting = 0x80000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "prevents driving", "", "", "")]
			prevents_driving = 0x100000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "prevents gunning", "", "", "")]
			prevents_gunning = 0x200000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "can be dual wielded", "", "", "")]
			can_be_dual_wielded = 0x400000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "can only be dual wielded", "", "", "")]
			can_only_be_dual_wielded = 0x800000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "melee only", "", "", "")]
			melee_only = 0x1000000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "cant fire if parent dead", "", "", "")]
			cant_fire_if_parent_dead = 0x2000000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "weapon ages with each kill", "", "", "")]
			weapon_ages_with_each_kill = 0x4000000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "weapon uses old dual fire error code", "", "", "")]
			weapon_uses_old_dual_fire_error_code = 0x8000000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "primary trigger melee attacks", "", "", "")]
			primary_trigger_melee_attacks = 0x10000000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "cannot be used by player", "", "", "")]
			cannot_be_used_by_player = 0x20000000u
		}

		/// <summary>
		/// Short-backed, with implicit values 0 to 4 in declaration order, so inserting or
		/// reordering members changes the stored numbers of existing tags.
		/// </summary>
		public enum e_secondary_trigger_mode : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "normal", "", "", "")]
			normal,
			[EditorMarkUp(EditorMarkUpFlags.None, "slaved to primary", "", "", "")]
			slaved_to_primary,
			[EditorMarkUp(EditorMarkUpFlags.None, "inhibits primary", "", "", "")]
			inhibits_primary,
			[EditorMarkUp(EditorMarkUpFlags.None, "loads alterate ammunition", "", "", "")]
			loads_alterate_ammunition,
			[EditorMarkUp(EditorMarkUpFlags.None, "loads multiple primary ammunition", "", "", "")]
			loads_multiple_primary_ammunition
		}

		/// <summary>
		/// Byte-backed, with 42 members numbered 0 to 41 in declaration order; the one-byte padding
		/// after the field that uses it makes up the second byte.
		/// </summary>
		public enum e_melee_damage_reporting_type : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "teh guardians!!1!!1!", "", "", "")]
			teh_guardians__1__1 = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "falling damage", "", "", "")]
			falling_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "generic collision damage", "", "", "")]
			generic_collision_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "generic melee damage", "", "", "")]
			generic_melee_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "generic explosion", "", "", "")]
			generic_explosion,
			[EditorMarkUp(EditorMarkUpFlags.None, "magnum pistol", "", "", "")]
			magnum_pistol,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma pistol", "", "", "")]
			plasma_pistol,
			[EditorMarkUp(EditorMarkUpFlags.None, "needler", "", "", "")]
			needler,
			[EditorMarkUp(EditorMarkUpFlags.None, "smg", "", "", "")]
			smg,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma rifle", "", "", "")]
			plasma_rifle,
			[EditorMarkUp(EditorMarkUpFlags.None, "battle rifle", "", "", "")]
			battle_rifle,
			[EditorMarkUp(EditorMarkUpFlags.None, "carbine", "", "", "")]
			carbine,
			[EditorMarkUp(EditorMarkUpFlags.None, "shotgun", "", "", "")]
			shotgun,
			[EditorMarkUp(EditorMarkUpFlags.None, "sniper rifle", "", "", "")]
			sniper_rifle,
			[EditorMarkUp(EditorMarkUpFlags.None, "beam rifle", "", "", "")]
			beam_rifle,
			[EditorMarkUp(EditorMarkUpFlags.None, "rocket launcher", "", "", "")]
			rocket_launcher,
			[EditorMarkUp(EditorMarkUpFlags.None, "flak cannon", "", "", "")]
			flak_cannon,
			[EditorMarkUp(EditorMarkUpFlags.None, "brute shot", "", "", "")]
			brute_shot,
			[EditorMarkUp(EditorMarkUpFlags.None, "disintegrator", "", "", "")]
			disintegrator,
			[EditorMarkUp(EditorMarkUpFlags.None, "brute plasma rifle", "", "", "")]
			brute_plasma_rifle,
			[EditorMarkUp(EditorMarkUpFlags.None, "energy sword", "", "", "")]
			energy_sword,
			[EditorMarkUp(EditorMarkUpFlags.None, "frag grenade", "", "", "")]
			frag_grenade,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma grenade", "", "", "")]
			plasma_grenade,
			[EditorMarkUp(EditorMarkUpFlags.None, "flag melee damage", "", "", "")]
			flag_melee_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb melee damage", "", "", "")]
			bomb_melee_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb explosion damage", "", "", "")]
			bomb_explosion_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "ball melee damage", "", "", "")]
			ball_melee_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "human turret", "", "", "")]
			human_turret,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma turret", "", "", "")]
			plasma_turret,
			[EditorMarkUp(EditorMarkUpFlags.None, "banshee", "", "", "")]
			banshee,
			[EditorMarkUp(EditorMarkUpFlags.None, "ghost", "", "", "")]
			ghost,
			[EditorMarkUp(EditorMarkUpFlags.None, "mongoose", "", "", "")]
			mongoose,
			[EditorMarkUp(EditorMarkUpFlags.None, "scorpion", "", "", "")]
			scorpion,
			[EditorMarkUp(EditorMarkUpFlags.None, "spectre driver", "", "", "")]
			spectre_driver,
			[EditorMarkUp(EditorMarkUpFlags.None, "spectre gunner", "", "", "")]
			spectre_gunner,
			[EditorMarkUp(EditorMarkUpFlags.None, "warthog driver", "", "", "")]
			warthog_driver,
			[EditorMarkUp(EditorMarkUpFlags.None, "warthog gunner", "", "", "")]
			warthog_gunner,
			[EditorMarkUp(EditorMarkUpFlags.None, "wraith", "", "", "")]
			wraith,
			[EditorMarkUp(EditorMarkUpFlags.None, "tank", "", "", "")]
			tank,
			[EditorMarkUp(EditorMarkUpFlags.None, "sentinel beam", "", "", "")]
			sentinel_beam,
			[EditorMarkUp(EditorMarkUpFlags.None, "sentinel rpg", "", "", "")]
			sentinel_rpg,
			[EditorMarkUp(EditorMarkUpFlags.None, "teleporter", "", "", "")]
			teleporter
		}

		/// <summary>
		/// Values 0 to 2 in declaration order, stored as a short and followed by two bytes of
		/// padding.
		/// </summary>
		public enum e_movement_penalized : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "always", "", "", "")]
			always,
			[EditorMarkUp(EditorMarkUpFlags.None, "when zoomed", "", "", "")]
			when_zoomed,
			[EditorMarkUp(EditorMarkUpFlags.None, "when zoomed or reloading", "", "", "")]
			when_zoomed_or_reloading
		}

		/// <summary>
		/// Values 0 to 4 by declaration order; none is 0 and is the value of a new weapon.
		/// </summary>
		public enum e_multiplayer_weapon_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "ctf flag", "", "", "")]
			ctf_flag,
			[EditorMarkUp(EditorMarkUpFlags.None, "oddball ball", "", "", "")]
			oddball_ball,
			[EditorMarkUp(EditorMarkUpFlags.None, "headhunter head", "", "", "")]
			headhunter_head,
			[EditorMarkUp(EditorMarkUpFlags.None, "juggernaut powerup", "", "", "")]
			juggernaut_powerup
		}

		/// <summary>
		/// Values 0 to 5 by declaration order; undefined is 0 and is the value of a new weapon.
		/// </summary>
		public enum e_weapon_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "undefined", "", "", "")]
			undefined,
			[EditorMarkUp(EditorMarkUpFlags.None, "shotgun", "", "", "")]
			shotgun,
			[EditorMarkUp(EditorMarkUpFlags.None, "needler", "", "", "")]
			needler,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma pistol", "", "", "")]
			plasma_pistol,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma rifle", "", "", "")]
			plasma_rifle,
			[EditorMarkUp(EditorMarkUpFlags.None, "rocket launcher", "", "", "")]
			rocket_launcher
		}

		/// <summary>
		/// Heading for the fields that follow; the markers its text names are not checked anywhere
		/// in this class.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("$$$ WEAPON $$$", "All weapons should have 'primary trigger' and 'secondary trigger' markers as appropriate.\nBlurred permutations are called '$primary-blur' and '$secondary-blur'.");

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

        /// <summary>
        /// An unnamed string_id with no editor markup, placed between the flags and the
        /// obsolete-export heading; unlike the named string_ids it is not set to 0 here.
        /// </summary>
        public string_id _noNameField0;

		public Explanation _explanationField1 = new Explanation("old obsolete export to functions", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "secondary trigger mode", "", "", "")]
		public e_secondary_trigger_mode secondary_trigger_mode;

		/// <summary>
		/// Its tip ties it to the second trigger loading alternate ammunition, the secondary
		/// trigger mode loads_alterate_ammunition.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum alternate shots loaded", "", "if the second trigger loads alternate ammunition, this is the maximum number of shots that can be loaded at a time", "")]
		public short maximum_alternate_shots_loaded;

		[EditorMarkUp(EditorMarkUpFlags.None, "turn on time", "", "how long after being readied it takes this weapon to switch its 'turned_on' attachment to 1.0", "")]
		public float turn_on_time;

		/// <summary>
		/// Given in seconds; the turn on time above has no unit in its markup.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "ready time", "seconds", "", "")]
		public float ready_time;

		/// <summary>
		/// One of only two weapon-level effect references that BuildPredictedResources follows,
		/// together with overheated; the ready damage effect below is not followed.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "ready effect", "", "", "")]
		[Attributes.TagReference("****")]
		public TagReference ready_effect = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "ready damage effect", "", "", "")]
		[Attributes.TagReference("jpt!")]
		public TagReference ready_damage_effect = new TagReference();

		public Explanation _explanationField2 = new Explanation("heat", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "heat recovery threshold", "[0,1]", "the heat value a weapon must return to before leaving the overheated state, once it has become overheated in the first place", "")]
		public float heat_recovery_threshold;

		/// <summary>
		/// Together with the recovery threshold this forms a band: with recovery 0.3 and overheated
		/// 0.9, the weapon becomes overheated once heat passes 0.9 and stays that way until heat
		/// falls back to 0.3.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overheated threshold", "[0,1]", "the heat value over which a weapon first becomes overheated (should be greater than the heat recovery threshold)", "")]
		public float overheated_threshold;

		[EditorMarkUp(EditorMarkUpFlags.None, "heat detonation threshold", "[0,1]", "the heat value above which the weapon has a chance of exploding each time it is fired", "")]
		public float heat_detonation_threshold;

		/// <summary>
		/// Works with the threshold above: with a threshold of 0.95 and a fraction of 0.1, each
		/// shot fired at heat above 0.95 has a 10% chance to explode the weapon.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "heat detonation fraction", "[0,1]", "the percent chance (between 0.0 and 1.0) the weapon will explode when fired over the heat detonation threshold", "")]
		public float heat_detonation_fraction;

		/// <summary>
		/// The second effect reference that BuildPredictedResources follows;
		/// overheated_damage_effect next to it is not.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overheated", "", "", "")]
		[Attributes.TagReference("****")]
		public TagReference overheated = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "overheated damage effect", "", "", "")]
		[Attributes.TagReference("jpt!")]
		public TagReference overheated_damage_effect = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "heat loss per second", "[0,1]", "the amount of heat lost each second when the weapon is not being fired", "")]
		public float heat_loss_per_second;

		[EditorMarkUp(EditorMarkUpFlags.None, "heat illumination", "[0,1]", "the amount of illumination given off when the weapon is overheated", "")]
		public float heat_illumination;

		/// <summary>
		/// Its tip text is the same as that of heat loss per second, so the editor shows the two
		/// fields with the same tip.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overheated heat loss per second", "[0,1]", "the amount of heat lost each second when the weapon is not being fired", "")]
		public float overheated_heat_loss_per_second;

		/// <summary>
		/// Not followed by BuildPredictedResources, and neither is the detonation damage effect.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "detonation", "", "", "")]
		[Attributes.TagReference("****")]
		public TagReference detonation = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "detonation damage effect", "", "", "")]
		[Attributes.TagReference("jpt!")]
		public TagReference detonation_damage_effect = new TagReference();

		/// <summary>
		/// Both player melee references accept only jpt! tags.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "player melee damage", "", "", "")]
		[Attributes.TagReference("jpt!")]
		public TagReference player_melee_damage = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "player melee response", "", "", "")]
		[Attributes.TagReference("jpt!")]
		public TagReference player_melee_response = new TagReference();

		public Explanation _explanationField3 = new Explanation("melee aim assist", "magnetism angle: the maximum angle that magnetism works at full strength\nmagnetism range: the maximum distance that magnetism works at full strength\nthrottle magnitude: additional throttle to apply towards target when melee-ing w/ magnetism\nthrottle minimum distance: minimum distance to target that throttle magnetism kicks in\nthrottle maximum adjustment angle: maximum angle throttle magnetism will have an effect, relative to the players movement throttle\n");

		/// <summary>
		/// Embedded masd struct, created here so the field is never null on a new weapon.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "melee aim assist", "", "", "")]
		[TagStruct("masd")]
		public melee_aim_assist_struct_block melee_aim_assist = new melee_aim_assist_struct_block();

		public Explanation _explanationField4 = new Explanation("melee damage parameters", "damage pyramid angles: defines the frustum from the camera that the melee-attack uses to find targets\ndamage pyramid depth: how far the melee attack searches for a target");

		/// <summary>
		/// Embedded mdps struct, created here like the other embedded structs.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "melee damage parameters", "", "", "")]
		[TagStruct("mdps")]
		public melee_damage_parameters_struct_block melee_damage_parameters = new melee_damage_parameters_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "melee damage reporting type", "", "", "")]
		public e_melee_damage_reporting_type melee_damage_reporting_type;

		/// <summary>
		/// One byte that goes with the one-byte reporting type, so the two together take two bytes
		/// before magnification levels.
		/// </summary>
		[Padding(PaddingType.Padding, 1)]
		public byte[] _padding0 = new byte[1];

		public Explanation _explanationField5 = new Explanation("zoom", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "magnification levels", "", "the number of magnification levels this weapon allows", "")]
		public short magnification_levels;

		/// <summary>
		/// Bounds given as a RealBounds pair, next to the count of levels above.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "magnification range", "", "", "")]
		public RealBounds magnification_range;

		public Explanation _explanationField6 = new Explanation("weapon aim assist", "");

		/// <summary>
		/// Embedded easd aim assist struct.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon aim assist", "", "", "")]
		[TagStruct("easd")]
		public aim_assist_struct_block weapon_aim_assist = new aim_assist_struct_block();

		public Explanation _explanationField7 = new Explanation("movement", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "movement penalized", "", "", "")]
		public e_movement_penalized movement_penalized;

		/// <summary>
		/// Two bytes of padding after the short movement penalized field, so those two fields take
		/// four bytes before the penalty floats.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "forward movement penalty", "", "percent slowdown to forward movement for units carrying this weapon", "")]
		public float forward_movement_penalty;

		/// <summary>
		/// Applies to sideways and backward movement, while the field above covers forward movement
		/// only.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sideways movement penalty", "", "percent slowdown to sideways and backward movement for units carrying this weapon", "")]
		public float sideways_movement_penalty;

		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding2 = new byte[4];

		public Explanation _explanationField8 = new Explanation("AI targeting parameters", "");

		/// <summary>
		/// The only field under the AI targeting heading.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "AI scariness", "", "", "")]
		public float ai_scariness;

		public Explanation _explanationField9 = new Explanation("miscellaneous", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "weapon power-on time", "seconds", "", "")]
		public float weapon_power_on_time;

		[EditorMarkUp(EditorMarkUpFlags.None, "weapon power-off time", "seconds", "", "")]
		public float weapon_power_off_time;

		/// <summary>
		/// Neither power effect is added by BuildPredictedResources.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon power-on effect", "", "", "")]
		[Attributes.TagReference("****")]
		public TagReference weapon_power_on_effect = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "weapon power-off effect", "", "", "")]
		[Attributes.TagReference("****")]
		public TagReference weapon_power_off_effect = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "age heat recovery penalty", "", "how much the weapon's heat recovery is penalized as it ages", "")]
		public float age_heat_recovery_penalty;

		[EditorMarkUp(EditorMarkUpFlags.None, "age rate of fire penalty", "", "how much the weapon's rate of fire is penalized as it ages", "")]
		public float age_rate_of_fire_penalty;

		[EditorMarkUp(EditorMarkUpFlags.None, "age misfire start", "[0,1]", "the age threshold when the weapon begins to misfire", "")]
		public float age_misfire_start;

		/// <summary>
		/// Works with misfire start: with a start of 0.5 and a chance of 0.2, the tips give no
		/// misfires below age 0.5 and a 20% chance per shot at age 1.0; nothing here defines the
		/// chance between those ages.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "age misfire chance", "[0,1]", "at age 1.0, the misfire chance per shot", "")]
		public float age_misfire_chance;

		/// <summary>
		/// Not predicted; only the two zoom sounds below are added to the predicted resources.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "pickup sound", "", "", "")]
		[Attributes.TagReference("snd!")]
		public TagReference pickup_sound = new TagReference();

		/// <summary>
		/// BuildPredictedResources adds both zoom sounds as sound resources, each only when its
		/// datum is not uint.MaxValue.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "zoom-in sound", "", "", "")]
		[Attributes.TagReference("snd!")]
		public TagReference zoom_in_sound = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "zoom-out sound", "", "", "")]
		[Attributes.TagReference("snd!")]
		public TagReference zoom_out_sound = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "active camo ding", "", "how much to decrease active camo when a round is fired", "")]
        public float active_camo_ding;

		/// <summary>
		/// Per its tip this is a rate per tick, while the ding above is an amount per round fired.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "active camo regrowth rate", "", "how fast to increase active camo (per tick) when a round is fired", "")]
        public float active_camo_regrowth_rate;

		/// <summary>
		/// Initialized to string_id 0 like the other named string_ids.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "handle node", "", "the node that get's attached to the unit's hand", "")]
		public string_id handle_node = 0;

		public Explanation _explanationField10 = new Explanation("weapon labels", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "weapon class", "", "", "")]
		public string_id weapon_class = 0;

		[EditorMarkUp(EditorMarkUpFlags.None, "weapon name", "", "", "")]
		public string_id weapon_name = 0;

		[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer weapon type", "", "", "")]
		public e_multiplayer_weapon_type multiplayer_weapon_type;

		/// <summary>
		/// Stored as a short, the same as the multiplayer weapon type above.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon type", "", "", "")]
		public e_weapon_type weapon_type;

		public Explanation _explanationField11 = new Explanation("more miscellaneous", "");

		/// <summary>
		/// Embedded wtsf tracking struct.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "tracking", "", "", "")]
		[TagStruct("wtsf")]
		public weapon_tracking_struct_block tracking = new weapon_tracking_struct_block();

		/// <summary>
		/// Embedded wItS struct; both methods read its first_person list, so it is created here and
		/// is not null on a new weapon.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "player interface", "", "", "")]
		[TagStruct("wItS")]
		public weapon_interface_struct_block player_interface = new weapon_interface_struct_block();

		/// <summary>
		/// Rebuilt by BuildPredictedResources, which clears it first, so hand edits are lost at the
		/// next rebuild.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "predicted resources", "", "", "")]
        public tag_block<predicted_resource_block> predicted_resources = new tag_block<predicted_resource_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "magazines", "", "", "")]
		public tag_block<magazines> magazines = new tag_block<magazines>();

		[EditorMarkUp(EditorMarkUpFlags.None, "new triggers", "", "", "")]
		public tag_block<weapon_triggers> new_triggers = new tag_block<weapon_triggers>();

		/// <summary>
		/// BuildPredictedResources walks every barrel's firing effects list.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "barrels", "", "", "")]
		public tag_block<weapon_barrels> barrels = new tag_block<weapon_barrels>();

		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding3 = new byte[8];

		/// <summary>
		/// Sixteen bytes marked Useless, following the eight-byte Padding above.
		/// </summary>
		[Padding(PaddingType.Useless, 16)]
		public byte[] _padding4 = new byte[16];

		public Explanation _explanationField12 = new Explanation("first-person movement control", "");

		[EditorMarkUp(EditorMarkUpFlags.None, "max movement acceleration", "", "", "")]
		public float max_movement_acceleration;

		[EditorMarkUp(EditorMarkUpFlags.None, "max movement velocity", "", "", "")]
		public float max_movement_velocity;

		[EditorMarkUp(EditorMarkUpFlags.None, "max turning acceleration", "", "", "")]
		public float max_turning_acceleration;

		[EditorMarkUp(EditorMarkUpFlags.None, "max turning velocity", "", "", "")]
		public float max_turning_velocity;

		/// <summary>
		/// Accepts only vehi tags.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "deployed vehicle", "", "", "")]
		[Attributes.TagReference("vehi")]
		public TagReference deployed_vehicle = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "age effect", "", "", "")]
		[Attributes.TagReference("effe")]
		public TagReference age_effect = new TagReference();

		/// <summary>
		/// Accepts only weap tags, so it can point at another weapon tag.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "aged weapon", "", "", "")]
		[Attributes.TagReference("weap")]
		public TagReference aged_weapon = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "first person weapon offset", "", "", "")]
		public RealVector3d first_person_weapon_offset;

		/// <summary>
		/// Two-component vector, while the offset above has three components.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "first person scope size", "", "", "")]
		public RealVector2d first_person_scope_size;

        /// <summary>
        /// Regenerates predicted_resources from the references held by this weapon and its
        /// first-person models, calling predicted_resource_block helpers for each. TagCacheOwner is
        /// cast to TagDependencyCache, so if it is some other type the cast throws
        /// InvalidCastException and the list is left part-filled.
        /// </summary>
        public void BuildPredictedResources()
        {
            // Starts from an empty list, so the result depends only on the current references and
            // repeated calls do not pile up entries from earlier runs.
            predicted_resources.Clear();
            // Zoom sounds are skipped when their datum equals uint.MaxValue; the effect references
            // further down are handed to the helper without this test.
            if (zoom_in_sound.Datum != uint.MaxValue) predicted_resource_block.AddPredictedResource(predicted_resources, predicted_resource_block.e_type.sound, zoom_in_sound.Datum, -1);
            if (zoom_out_sound.Datum != uint.MaxValue) predicted_resource_block.AddPredictedResource(predicted_resources, predicted_resource_block.e_type.sound, zoom_out_sound.Datum, -1);

            // Visits every first-person entry, and each model found contributes its own resources
            // through the render-model helper.
            for (int i = 0; i < player_interface.first_person.Count; ++i)
            {
                var model = TagCacheOwner.GetTagInstance<render_model_block>(player_interface.first_person[i].first_person_model.Datum, SerializationFlags.None);
                // An entry whose model can't be got as a render_model_block is skipped rather than
                // ending the loop.
                if (model == null) continue;
                predicted_resource_block.AddPredictedResourcesForRenderModelBlock((TagDependencyCache)TagCacheOwner, model, predicted_resources, true, false);
            }

            // Only ready_effect and overheated are followed among the weapon's own effect
            // references; detonation, power-on, power-off and age effects are not.
            predicted_resource_block.AddPredictedResourcesForEffectReference((TagDependencyCache)TagCacheOwner, ready_effect.Datum, predicted_resources);
            predicted_resource_block.AddPredictedResourcesForEffectReference((TagDependencyCache)TagCacheOwner, overheated.Datum, predicted_resources);


            // For every barrel and each of its firing effect entries, three references are passed
            // on; for example, 2 barrels with 3 entries each give 6 entries and 18 helper calls.
            for(int i = 0; i < barrels.Count; ++i)
            {
                for(int j = 0; j < barrels[i].firing_effects.Count; ++j)
                {
                    predicted_resource_block.AddPredictedResourcesForEffectReference((TagDependencyCache)TagCacheOwner, barrels[i].firing_effects[j].firing_effect.Datum, predicted_resources);
                    predicted_resource_block.AddPredictedResourcesForEffectReference((TagDependencyCache)TagCacheOwner, barrels[i].firing_effects[j].misfire_effect.Datum, predicted_resources);
                    predicted_resource_block.AddPredictedResourcesForEffectReference((TagDependencyCache)TagCacheOwner, barrels[i].firing_effects[j].empty_effect.Datum, predicted_resources);
                }
            }
        }

        /// <summary>
        /// Fills this weapon's empty first-person model and animation references from otherWeapon,
        /// pairing entries by index. It never overwrites a reference that is already set. It
        /// returns true if at least one reference was assigned, and false when the first_person
        /// counts differ or nothing was empty.
        /// </summary>
        public bool MergeWithTag(TagFile existingTag, weapon_block otherWeapon)
        {
            bool hasChangedData = false;
            // Entries are paired by position, so a count mismatch stops the whole merge; for
            // example, 2 entries here against 3 there changes nothing and returns false.
            if (this.player_interface.first_person.Count == otherWeapon.player_interface.first_person.Count)
            {
                for (int i = 0; i < this.player_interface.first_person.Count; i++)
                {
                    // A model is copied only when this side's datum is uint.MaxValue and the other
                    // side's is not.
                    if (player_interface.first_person[i].first_person_model.Datum == uint.MaxValue && otherWeapon.player_interface.first_person[i].first_person_model.Datum != uint.MaxValue)
                    {
                        // The path is looked up through otherWeapon's own TagCacheOwner because
                        // the datum belongs to that cache, and existingTag is then given the path
                        // and the field to set.
                        var importTagPath = otherWeapon.TagCacheOwner[otherWeapon.player_interface.first_person[i].first_person_model.Datum].GetFullTagPath();
                        existingTag.AssignTagReference(this.player_interface.first_person[i].first_person_model, importTagPath);
                        hasChangedData = true;
                    }
                    // Tested on its own, so an entry can have its animations imported while its
                    // model is kept, or the other way round.
                    if (player_interface.first_person[i].first_person_animations.Datum == uint.MaxValue && otherWeapon.player_interface.first_person[i].first_person_animations.Datum != uint.MaxValue)
                    {
                        var importTagPath = otherWeapon.TagCacheOwner[otherWeapon.player_interface.first_person[i].first_person_animations.Datum].GetFullTagPath();
                        existingTag.AssignTagReference(this.player_interface.first_person[i].first_person_animations, importTagPath);
                        hasChangedData = true;
                    }
                }
            }
            // True if at least one model or animation reference was assigned.
            return hasChangedData;
        }
    }
}
