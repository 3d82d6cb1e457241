/*
 * Describes how a character uses one weapon: firing ranges, ballistic aiming, surprise and death
 * behaviour, special fire, drop amounts and per-difficulty accuracy. It also holds the weapon and
 * melee damage references and a list of firing patterns. Every member is a public field annotated
 * for the editor with label, unit and help text. Padding arrays match their Padding sizes, and
 * Explanation fields hold fixed heading text. The class has no methods, so nothing here enforces
 * the stated units or ranges. Reference members start as new objects, and numeric and enum fields
 * start at zero.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(204, 204, 224, 1, 4, 100)]
	public class character_weapons_block
	{

		/// <summary>
		/// Zero by default, so no behaviour flags are set; values combine bitwise, so 3 sets both
		/// bursting_inhibits_movement and must_crouch_to_shoot.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "weapons flags", "", "", "")]public b_weapons_flags weapons_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum firing range", "world units", "we can only fire our weapon at targets within this distance", "")]public float maximum_firing_range;
		/// <summary>
		/// Forms a pair with maximum_firing_range, but nothing in this class checks that the
		/// minimum stays below the maximum.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "minimum firing range", "", "weapon will not be fired at target closer than given distance", "")]public float minimum_firing_range;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal combat range", "world units", "", "")]public RealBounds normal_combat_range;
		/// <summary>
		/// Float fields default to 0, so a new block starts with this offset off, under the zero =
		/// never rule in its help text.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bombardment range", "", "we offset our burst targets randomly by this range when firing at non-visible enemies (zero = never)", "")]public float bombardment_range;
		[EditorMarkUp(EditorMarkUpFlags.None, "Max special target distance", "world units", "Specific target regions on a vehicle or unit will be fired upon only under the given distance", "")]public float max_special_target_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "timid combat range", "world units", "", "")]public RealBounds timid_combat_range;
		[EditorMarkUp(EditorMarkUpFlags.None, "aggressive combat range", "world units", "", "")]public RealBounds aggressive_combat_range;
		/// <summary>
		/// Follows the same zero = never rule as bombardment_range; the default of 0 leaves
		/// super-ballistic aiming off until it is set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "super-ballistic range", "", "we try to aim our shots super-ballistically if target is outside this range (zero = never)", "")]public float super_ballistic_range;
		/// <summary>
		/// Per the help text, this works with ballistic_fraction_bounds: with firing bounds 10 to
		/// 30 and fraction bounds 0.2 to 0.8, a target at 10 uses 0.2 and one at 30 uses 0.8; the
		/// text gives only these endpoints.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "Ballistic firing bounds", "world units", "At the min range, the min ballistic fraction is used, at the max, the max ballistic fraction is used", "")]public RealBounds ballistic_firing_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "Ballistic fraction bounds", "[0-1]", "Controls speed and degree of arc. 0 = high, slow, 1 = low, fast", "")]public RealBounds ballistic_fraction_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "first burst delay time", "seconds", "", "")]public RealBounds first_burst_delay_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "surprise delay time", "seconds", "", "")]public float surprise_delay_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "surprise fire-wildly time", "seconds", "", "")]public float surprise_fire_wildly_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "death fire-wildly chance", "[0,1]", "", "")]public float death_fire_wildly_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "death fire-wildly time", "seconds", "", "")]public float death_fire_wildly_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "custom stand gun offset", "", "custom standing gun offset for overriding the default in the base actor", "")]public RealVector3d custom_stand_gun_offset;
		[EditorMarkUp(EditorMarkUpFlags.None, "custom crouch gun offset", "", "custom crouching gun offset for overriding the default in the base actor", "")]public RealVector3d custom_crouch_gun_offset;
		/// <summary>
		/// Defaults to none (0), and special_fire_situation defaults to never (0), so a new block
		/// uses no special fire.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "special-fire mode", "", "the type of special weapon fire that we can use", "")]public e_special_fire_mode special_fire_mode;
		[EditorMarkUp(EditorMarkUpFlags.None, "special-fire situation", "", "when we will decide to use our special weapon fire mode", "")]public e_special_fire_situation special_fire_situation;
		[EditorMarkUp(EditorMarkUpFlags.None, "special-fire chance", "[0,1]", "how likely we are to use our special weapon fire mode", "")]public float special_fire_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "special-fire delay", "seconds", "how long we must wait between uses of our special weapon fire mode", "")]public float special_fire_delay;
		/// <summary>
		/// Per its help text, a value of 0 leaves damage unchanged, and 0 is also the default.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "special damage modifier", "[0,1]", "damage modifier for special weapon fire (applied in addition to the normal damage modifier. zero = no change)", "")]public float special_damage_modifier;
		[EditorMarkUp(EditorMarkUpFlags.None, "special projectile error", "degrees", "projectile error angle for special weapon fire (applied in addition to the normal error)", "")]public float special_projectile_error;
		/// <summary>
		/// Measured in clips, not rounds: 0.3 to 0.5 means 30 to 50 percent of one clip is loaded,
		/// while drop_weapon_ammo below counts rounds.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "drop weapon loaded", "", "amount of ammo loaded into the weapon that we drop (in fractions of a clip, e.g. 0.3 to 0.5)", "")]public RealBounds drop_weapon_loaded;
		[EditorMarkUp(EditorMarkUpFlags.None, "drop weapon ammo", "", "total number of rounds in the weapon that we drop (ignored for energy weapons)", "")]public ShortBounds drop_weapon_ammo;
		/// <summary>
		/// Each difficulty has its own bounds and time. For example, normal bounds 0.2 to 0.8 with
		/// a time of 2 move accuracy from 0.2 to 0.8 over 2 units of time, and heroic and legendary
		/// repeat the pattern.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "normal accuracy bounds", "", "Indicates starting and ending accuracies at normal difficulty", "")]public RealBounds normal_accuracy_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal accuracy time", "", "The amount of time it takes the accuracy to go from starting to ending", "")]public float normal_accuracy_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "heroic accuracy bounds", "", "Indicates starting and ending accuracies at heroic difficulty", "")]public RealBounds heroic_accuracy_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "heroic accuracy time", "", "The amount of time it takes the accuracy to go from starting to ending", "")]public float heroic_accuracy_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "legendary accuracy bounds", "", "Indicates starting and ending accuracies at legendary difficulty", "")]public RealBounds legendary_accuracy_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "legendary accuracy time", "", "The amount of time it takes the accuracy to go from starting to ending", "")]public float legendary_accuracy_time;
		/// <summary>
		/// Marked BlockName, as weapon is in character_firing_pattern_properties_block; starts as a
		/// new TagReference rather than null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "weapon", "", "", "")][TagReference("weap")]public TagReference weapon = new TagReference();

		/// <summary>
		/// Each padding array length, here 24, tracks the size in its Padding attribute, so the two
		/// change together.
		/// </summary>
		[Padding(PaddingType.Useless, 24)] public byte[] _padding0 = new byte[24];

		/// <summary>
		/// The Explanation fields follow the order of the data field groups above: combat ranges,
		/// ballistic firing, behaviour, special-case firing, weapon drop, then accuracy.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Combat ranges", "");

		public Explanation _explanationField1 = new Explanation("Ballistic Firing", "");

		[Padding(PaddingType.Useless, 24)] public byte[] _padding1 = new byte[24];

		public Explanation _explanationField2 = new Explanation("Behavior", "");

		[Padding(PaddingType.Useless, 12)] public byte[] _padding2 = new byte[12];

		[Padding(PaddingType.Useless, 12)] public byte[] _padding3 = new byte[12];

		public Explanation _explanationField3 = new Explanation("special-case firing properties", "");

		[Padding(PaddingType.Useless, 24)] public byte[] _padding4 = new byte[24];

		public Explanation _explanationField4 = new Explanation("Weapon drop when killed", "");

		[Padding(PaddingType.Useless, 24)] public byte[] _padding5 = new byte[24];

		/// <summary>
		/// As this text describes, with two firing_patterns entries and accuracy 0.25, each pattern
		/// value is 0.75 times the first entry's value plus 0.25 times the second's; at 0 only the
		/// first entry applies, and at 1 only the second.
		/// </summary>
		public Explanation _explanationField5 = new Explanation("Accuracy", "Parameters control how accuracy changes over the duration of a series of bursts\nAccuracy is an analog value between 0 and 1. At zero, the parameters of the first\nfiring-pattern block is used. At 1, the parameters in the second block is used. In\nbetween, all the values are linearly interpolated");

		[Padding(PaddingType.Useless, 4)] public byte[] _padding6 = new byte[4];

		[Padding(PaddingType.Useless, 4)] public byte[] _padding7 = new byte[4];

		[Padding(PaddingType.Useless, 4)] public byte[] _padding8 = new byte[4];

		/// <summary>
		/// The four padding arrays in a row total 60 bytes (4 + 4 + 4 + 48) before firing_patterns.
		/// </summary>
		[Padding(PaddingType.Useless, 48)] public byte[] _padding9 = new byte[48];
		/// <summary>
		/// Has the same element type as firing_patterns in
		/// character_firing_pattern_properties_block and starts as a new tag_block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "firing patterns", "", "", "")]public tag_block<character_firing_pattern_block> firing_patterns = new tag_block<character_firing_pattern_block>();
		/// <summary>
		/// Its TagReference attribute names the "jpt!" group rather than "weap", so this reference
		/// targets a different group than weapon does.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "weapon melee damage", "", "", "")][TagReference("jpt!")]public TagReference weapon_melee_damage = new TagReference();

		/// <summary>
		/// Each value is a power of two and so one bit of the 4-byte uint; 4 on its own sets only
		/// use_extended_safe_to_save_range.
		/// </summary>
		[Flags]
		public enum b_weapons_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "bursting inhibits movement", "", "", "")]
			bursting_inhibits_movement = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "must crouch to shoot", "", "", "")]
			must_crouch_to_shoot = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "use extended safe-to-save range", "", "", "")]
			use_extended_safe_to_save_range = 4,
		};

		/// <summary>
		/// Short-backed; none is 0, so a zeroed field means no special fire mode.
		/// </summary>
		public enum e_special_fire_mode : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "overcharge", "", "", "")]overcharge = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary trigger", "", "", "")]secondary_trigger = 2,
		};
		/// <summary>
		/// Values run from 0 to 3, and never is 0, which matches the field default.
		/// </summary>
		public enum e_special_fire_situation : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "never", "", "", "")]never = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "enemy visible", "", "", "")]enemy_visible = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "enemy out of sight", "", "", "")]enemy_out_of_sight = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "strafing", "", "", "")]strafing = 3,
		};
	}
}
