/*
 * Holds one record of difficulty tuning values as plain public fields, with no methods or logic of
 * its own. The class and field attributes are its only link to the rest of the program: they carry
 * display names, description strings, padding sizes and the six block numbers to whatever code
 * inspects them. Every setting is a run of four floats in the fixed order easy, normal, hard,
 * impossible, so a difficulty is picked by its position within each run. After the 108 floats come
 * five Explanation objects and nine zero-filled byte arrays, each sized to match its Padding
 * attribute.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The class never reads these six arguments; only code that inspects the attribute does. For
	/// reference, the 108 floats below take 108 × 4 = 432 bytes, and the nine padding arrays take 8
	/// × 16 + 84 = 212 bytes.
	/// </summary>
	[TagBlockDefinition(644, 644, 644, 0, 4, 1)]
	public class difficulty_block
	{
		/// <summary>
		/// Enemy damage starts the first run. Its four fields set the order easy, normal, hard,
		/// impossible that every later run repeats. No field has an initializer, so a new instance
		/// holds 0.0f in every slot until values are assigned. A description that calls a value a
		/// multiplier would make a 0 there cancel damage.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy enemy damage", "", "enemy damage multiplier on easy difficulty", "")]
		public float easy_enemy_damage;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal enemy damage", "", "enemy damage multiplier on normal difficulty", "")]
		public float normal_enemy_damage;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard enemy damage", "", "enemy damage multiplier on hard difficulty", "")]
		public float hard_enemy_damage;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. enemy damage", "", "enemy damage multiplier on impossible difficulty", "")]
		public float imposs__enemy_damage;
		/// <summary>
		/// Vitality comes right after damage, with the same four-slot order. The name suffix and
		/// the description are the only things that tell this run apart from the damage run above.
		/// Swapping the two runs would compile without error, so keep the attributes and fields
		/// paired when editing.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy enemy vitality", "", "enemy maximum body vitality scale on easy difficulty", "")]
		public float easy_enemy_vitality;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal enemy vitality", "", "enemy maximum body vitality scale on normal difficulty", "")]
		public float normal_enemy_vitality;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard enemy vitality", "", "enemy maximum body vitality scale on hard difficulty", "")]
		public float hard_enemy_vitality;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. enemy vitality", "", "enemy maximum body vitality scale on impossible difficulty", "")]
		public float imposs__enemy_vitality;
		/// <summary>
		/// Shield scale is kept apart from body vitality, so an enemy's shield and body can be
		/// tuned on their own. For example, 2.0 here and 1.0 in the vitality run would double only
		/// the shield part.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy enemy shield", "", "enemy maximum shield vitality scale on easy difficulty", "")]
		public float easy_enemy_shield;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal enemy shield", "", "enemy maximum shield vitality scale on normal difficulty", "")]
		public float normal_enemy_shield;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard enemy shield", "", "enemy maximum shield vitality scale on hard difficulty", "")]
		public float hard_enemy_shield;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. enemy shield", "", "enemy maximum shield vitality scale on impossible difficulty", "")]
		public float imposs__enemy_shield;
		/// <summary>
		/// Recharge closes the four enemy health runs. It holds shield recharge scales, not
		/// maximums, so it pairs with the shield run above rather than replacing it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy enemy recharge", "", "enemy shield recharge scale on easy difficulty", "")]
		public float easy_enemy_recharge;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal enemy recharge", "", "enemy shield recharge scale on normal difficulty", "")]
		public float normal_enemy_recharge;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard enemy recharge", "", "enemy shield recharge scale on hard difficulty", "")]
		public float hard_enemy_recharge;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. enemy recharge", "", "enemy shield recharge scale on impossible difficulty", "")]
		public float imposs__enemy_recharge;
		/// <summary>
		/// The friend runs mirror the four enemy runs (damage, vitality, shield, recharge) in the
		/// same order and with the same difficulty order inside each. Anything that maps enemy runs
		/// to friend runs by position depends on that order.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy friend damage", "", "friend damage multiplier on easy difficulty", "")]
		public float easy_friend_damage;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal friend damage", "", "friend damage multiplier on normal difficulty", "")]
		public float normal_friend_damage;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard friend damage", "", "friend damage multiplier on hard difficulty", "")]
		public float hard_friend_damage;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. friend damage", "", "friend damage multiplier on impossible difficulty", "")]
		public float imposs__friend_damage;
		[EditorMarkUp(EditorMarkUpFlags.None, "easy friend vitality", "", "friend maximum body vitality scale on easy difficulty", "")]
		public float easy_friend_vitality;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal friend vitality", "", "friend maximum body vitality scale on normal difficulty", "")]
		public float normal_friend_vitality;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard friend vitality", "", "friend maximum body vitality scale on hard difficulty", "")]
		public float hard_friend_vitality;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. friend vitality", "", "friend maximum body vitality scale on impossible difficulty", "")]
		public float imposs__friend_vitality;
		[EditorMarkUp(EditorMarkUpFlags.None, "easy friend shield", "", "friend maximum shield vitality scale on easy difficulty", "")]
		public float easy_friend_shield;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal friend shield", "", "friend maximum shield vitality scale on normal difficulty", "")]
		public float normal_friend_shield;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard friend shield", "", "friend maximum shield vitality scale on hard difficulty", "")]
		public float hard_friend_shield;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. friend shield", "", "friend maximum shield vitality scale on impossible difficulty", "")]
		public float imposs__friend_shield;
		[EditorMarkUp(EditorMarkUpFlags.None, "easy friend recharge", "", "friend shield recharge scale on easy difficulty", "")]
		public float easy_friend_recharge;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal friend recharge", "", "friend shield recharge scale on normal difficulty", "")]
		public float normal_friend_recharge;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard friend recharge", "", "friend shield recharge scale on hard difficulty", "")]
		public float hard_friend_recharge;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. friend recharge", "", "friend shield recharge scale on impossible difficulty", "")]
		public float imposs__friend_recharge;
		/// <summary>
		/// Per its description this run is the only one that may be negative, so no non-negative
		/// rule should be applied to it when editing. Float parsing or assignment allows negative
		/// values for every field; nothing in this class enforces a range.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy infection forms", "", "toughness of infection forms (may be negative) on easy difficulty", "")]
		public float easy_infection_forms;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal infection forms", "", "toughness of infection forms (may be negative) on normal difficulty", "")]
		public float normal_infection_forms;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard infection forms", "", "toughness of infection forms (may be negative) on hard difficulty", "")]
		public float hard_infection_forms;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. infection forms", "", "toughness of infection forms (may be negative) on impossible difficulty", "")]
		public float imposs__infection_forms;
		/// <summary>
		/// The ranged fire runs begin here. The "ranged fire" Explanation further down names this
		/// group, although the Explanation objects are declared after every float.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy rate of fire", "", "enemy rate of fire scale on easy difficulty", "")]
		public float easy_rate_of_fire;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal rate of fire", "", "enemy rate of fire scale on normal difficulty", "")]
		public float normal_rate_of_fire;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard rate of fire", "", "enemy rate of fire scale on hard difficulty", "")]
		public float hard_rate_of_fire;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. rate of fire", "", "enemy rate of fire scale on impossible difficulty", "")]
		public float imposs__rate_of_fire;
		/// <summary>
		/// Projectile error is a fraction of each enemy's base firing error. For example, 0.5 would
		/// halve that base error and 1.0 would leave it unchanged.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy projectile error", "", "enemy projectile error scale, as a fraction of their base firing error. on easy difficulty", "")]
		public float easy_projectile_error;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal projectile error", "", "enemy projectile error scale, as a fraction of their base firing error. on normal difficulty", "")]
		public float normal_projectile_error;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard projectile error", "", "enemy projectile error scale, as a fraction of their base firing error. on hard difficulty", "")]
		public float hard_projectile_error;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. projectile error", "", "enemy projectile error scale, as a fraction of their base firing error. on impossible difficulty", "")]
		public float imposs__projectile_error;
		/// <summary>
		/// Burst error is described as reducing the distance between shots inside one burst. It is
		/// held separately from the projectile error run above, so the two can be scaled on their
		/// own.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy burst error", "", "enemy burst error scale; reduces intra-burst shot distance. on easy difficulty", "")]
		public float easy_burst_error;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal burst error", "", "enemy burst error scale; reduces intra-burst shot distance. on normal difficulty", "")]
		public float normal_burst_error;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard burst error", "", "enemy burst error scale; reduces intra-burst shot distance. on hard difficulty", "")]
		public float hard_burst_error;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. burst error", "", "enemy burst error scale; reduces intra-burst shot distance. on impossible difficulty", "")]
		public float imposs__burst_error;
		/// <summary>
		/// New-target delay is a scale factor. For example, 2.0 doubles the delay before an enemy
		/// takes a new target and 0.5 halves it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy new target delay", "", "enemy new-target delay scale factor. on easy difficulty", "")]
		public float easy_new_target_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal new target delay", "", "enemy new-target delay scale factor. on normal difficulty", "")]
		public float normal_new_target_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard new target delay", "", "enemy new-target delay scale factor. on hard difficulty", "")]
		public float hard_new_target_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. new target delay", "", "enemy new-target delay scale factor. on impossible difficulty", "")]
		public float imposs__new_target_delay;
		/// <summary>
		/// Burst separation scales the delay between bursts. It is distinct from burst error, which
		/// concerns shots within a burst.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy burst separation", "", "delay time between bursts scale factor for enemies. on easy difficulty", "")]
		public float easy_burst_separation;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal burst separation", "", "delay time between bursts scale factor for enemies. on normal difficulty", "")]
		public float normal_burst_separation;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard burst separation", "", "delay time between bursts scale factor for enemies. on hard difficulty", "")]
		public float hard_burst_separation;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. burst separation", "", "delay time between bursts scale factor for enemies. on impossible difficulty", "")]
		public float imposs__burst_separation;
		/// <summary>
		/// Tracking is described as an additional fraction, not a multiplier, so 0 adds no extra
		/// tracking rather than removing tracking.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy target tracking", "", "additional target tracking fraction for enemies. on easy difficulty", "")]
		public float easy_target_tracking;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal target tracking", "", "additional target tracking fraction for enemies. on normal difficulty", "")]
		public float normal_target_tracking;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard target tracking", "", "additional target tracking fraction for enemies. on hard difficulty", "")]
		public float hard_target_tracking;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. target tracking", "", "additional target tracking fraction for enemies. on impossible difficulty", "")]
		public float imposs__target_tracking;
		/// <summary>
		/// Leading follows the same additive-fraction wording as tracking above, so the same rule
		/// applies: a 0 adds nothing extra.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy target leading", "", "additional target leading fraction for enemies. on easy difficulty", "")]
		public float easy_target_leading;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal target leading", "", "additional target leading fraction for enemies. on normal difficulty", "")]
		public float normal_target_leading;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard target leading", "", "additional target leading fraction for enemies. on hard difficulty", "")]
		public float hard_target_leading;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. target leading", "", "additional target leading fraction for enemies. on impossible difficulty", "")]
		public float imposs__target_leading;
		/// <summary>
		/// Overcharge chance is a scale factor on a chance, so 0 scales it to none and 1.0 keeps
		/// the base chance.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy overcharge chance", "", "overcharge chance scale factor for enemies. on easy difficulty", "")]
		public float easy_overcharge_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal overcharge chance", "", "overcharge chance scale factor for enemies. on normal difficulty", "")]
		public float normal_overcharge_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard overcharge chance", "", "overcharge chance scale factor for enemies. on hard difficulty", "")]
		public float hard_overcharge_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. overcharge chance", "", "overcharge chance scale factor for enemies. on impossible difficulty", "")]
		public float imposs__overcharge_chance;
		/// <summary>
		/// Special-fire delay covers the shot types its description names, such as overcharge and
		/// banshee bombs. It is separate from the overcharge chance run above, which decides
		/// whether such a shot is chosen, while this run scales the wait between them.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy special fire delay", "", "delay between special-fire shots (overcharge, banshee bombs) scale factor for enemies. on easy difficulty", "")]
		public float easy_special_fire_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal special fire delay", "", "delay between special-fire shots (overcharge, banshee bombs) scale factor for enemies. on normal difficulty", "")]
		public float normal_special_fire_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard special fire delay", "", "delay between special-fire shots (overcharge, banshee bombs) scale factor for enemies. on hard difficulty", "")]
		public float hard_special_fire_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. special fire delay", "", "delay between special-fire shots (overcharge, banshee bombs) scale factor for enemies. on impossible difficulty", "")]
		public float imposs__special_fire_delay;
		/// <summary>
		/// This run is described as applying to all projectiles aimed at a player, not only to
		/// enemy fire. That sets it apart from the enemy-only runs around it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy guidance vs player", "", "guidance velocity scale factor for all projectiles targeted on a player. on easy difficulty", "")]
		public float easy_guidance_vs_player;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal guidance vs player", "", "guidance velocity scale factor for all projectiles targeted on a player. on normal difficulty", "")]
		public float normal_guidance_vs_player;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard guidance vs player", "", "guidance velocity scale factor for all projectiles targeted on a player. on hard difficulty", "")]
		public float hard_guidance_vs_player;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. guidance vs player", "", "guidance velocity scale factor for all projectiles targeted on a player. on impossible difficulty", "")]
		public float imposs__guidance_vs_player;
		/// <summary>
		/// Melee delay base is added to every melee attack, even when berserk, while the scale run
		/// below multiplies only non-berserk delays. So for a berserk attack only this base value
		/// applies.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy melee delay base", "", "delay period added to all melee attacks, even when berserk. on easy difficulty", "")]
		public float easy_melee_delay_base;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal melee delay base", "", "delay period added to all melee attacks, even when berserk. on normal difficulty", "")]
		public float normal_melee_delay_base;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard melee delay base", "", "delay period added to all melee attacks, even when berserk. on hard difficulty", "")]
		public float hard_melee_delay_base;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. melee delay base", "", "delay period added to all melee attacks, even when berserk. on impossible difficulty", "")]
		public float imposs__melee_delay_base;
		/// <summary>
		/// Worked case from the two descriptions: a non-berserk melee delay of 1.0 with scale 0.5
		/// becomes 0.5 after scaling. The base value from the run above is also added to every
		/// attack, but the code shows nothing about the order in which the two are combined.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy melee delay scale", "", "multiplier for all existing non-berserk melee delay times. on easy difficulty", "")]
		public float easy_melee_delay_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal melee delay scale", "", "multiplier for all existing non-berserk melee delay times. on normal difficulty", "")]
		public float normal_melee_delay_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard melee delay scale", "", "multiplier for all existing non-berserk melee delay times. on hard difficulty", "")]
		public float hard_melee_delay_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. melee delay scale", "", "multiplier for all existing non-berserk melee delay times. on impossible difficulty", "")]
		public float imposs__melee_delay_scale;
		/// <summary>
		/// The grenade runs begin here and match the "grenades" Explanation declared below. The
		/// description marks this value as a scale on the choice to throw a grenade.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy grenade chance scale", "", "scale factor affecting the desicions to throw a grenade. on easy difficulty", "")]
		public float easy_grenade_chance_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal grenade chance scale", "", "scale factor affecting the desicions to throw a grenade. on normal difficulty", "")]
		public float normal_grenade_chance_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard grenade chance scale", "", "scale factor affecting the desicions to throw a grenade. on hard difficulty", "")]
		public float hard_grenade_chance_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. grenade chance scale", "", "scale factor affecting the desicions to throw a grenade. on impossible difficulty", "")]
		public float imposs__grenade_chance_scale;
		/// <summary>
		/// The description states that lower values mean more frequent throws, so the direction is
		/// reversed compared with the chance run above. For example, 0.5 halves the delay between
		/// grenades from one encounter, and 2.0 doubles it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy grenade timer scale", "", "scale factor affecting the delay period between grenades thrown from the same encounter (lower is more often). on easy difficulty", "")]
		public float easy_grenade_timer_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal grenade timer scale", "", "scale factor affecting the delay period between grenades thrown from the same encounter (lower is more often). on normal difficulty", "")]
		public float normal_grenade_timer_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard grenade timer scale", "", "scale factor affecting the delay period between grenades thrown from the same encounter (lower is more often). on hard difficulty", "")]
		public float hard_grenade_timer_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. grenade timer scale", "", "scale factor affecting the delay period between grenades thrown from the same encounter (lower is more often). on impossible difficulty", "")]
		public float imposs__grenade_timer_scale;
		/// <summary>
		/// Three major-upgrade runs follow, suffixed normal, few and many, all holding fractions of
		/// actors. For example, 0.25 would upgrade about one in four actors.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy major upgrade (normal)", "", "fraction of actors upgraded to their major variant. on easy difficulty", "")]
		public float easy_major_upgrade__normal;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal major upgrade (normal)", "", "fraction of actors upgraded to their major variant. on normal difficulty", "")]
		public float normal_major_upgrade__normal;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard major upgrade (normal)", "", "fraction of actors upgraded to their major variant. on hard difficulty", "")]
		public float hard_major_upgrade__normal;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. major upgrade (normal)", "", "fraction of actors upgraded to their major variant. on impossible difficulty", "")]
		public float imposs__major_upgrade__normal;
		/// <summary>
		/// The few-suffixed run is read as written; its name and its description string are
		/// separate values, and neither is checked against the other by this class.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy major upgrade (few)", "", "fraction of actors upgraded to their major variant when mix = normal. on easy difficulty", "")]
		public float easy_major_upgrade__few;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal major upgrade (few)", "", "fraction of actors upgraded to their major variant when mix = normal. on normal difficulty", "")]
		public float normal_major_upgrade__few;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard major upgrade (few)", "", "fraction of actors upgraded to their major variant when mix = normal. on hard difficulty", "")]
		public float hard_major_upgrade__few;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. major upgrade (few)", "", "fraction of actors upgraded to their major variant when mix = normal. on impossible difficulty", "")]
		public float imposs__major_upgrade__few;
		/// <summary>
		/// The many-suffixed run is the last of the three placement runs and matches the
		/// "placement" Explanation below.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy major upgrade (many)", "", "fraction of actors upgraded to their major variant when mix = many. on easy difficulty", "")]
		public float easy_major_upgrade__many;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal major upgrade (many)", "", "fraction of actors upgraded to their major variant when mix = many. on normal difficulty", "")]
		public float normal_major_upgrade__many;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard major upgrade (many)", "", "fraction of actors upgraded to their major variant when mix = many. on hard difficulty", "")]
		public float hard_major_upgrade__many;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. major upgrade (many)", "", "fraction of actors upgraded to their major variant when mix = many. on impossible difficulty", "")]
		public float imposs__major_upgrade__many;
		/// <summary>
		/// Ram chance is the only vehicle run and the last float run, so it ends the 108-float span
		/// of 27 runs × 4 difficulties. Fields appended after it go among the Explanation and
		/// padding members.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "easy player vehicle ram chance", "", "Chance of deciding to ram the player in a vehicle on easy difficulty", "")]
		public float easy_player_vehicle_ram_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "normal player vehicle ram chance", "", "Chance of deciding to ram the player in a vehicle on normal difficulty", "")]
		public float normal_player_vehicle_ram_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "hard player vehicle ram chance", "", "Chance of deciding to ram the player in a vehicle on hard difficulty", "")]
		public float hard_player_vehicle_ram_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "imposs. player vehicle ram chance", "", "Chance of deciding to ram the player in a vehicle on impossible difficulty", "")]
		public float imposs__player_vehicle_ram_chance;

		/// <summary>
		/// Each Explanation is built per instance by its field initializer, holding a heading and a
		/// description string, and carries no float data. The headings name the groups: health,
		/// ranged fire, grenades, placement and vehicles.
		/// </summary>
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField0 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("health", "scale values for enemy health and damage settings");
		/// <summary>
		/// Each padding array is allocated zero-filled per instance, and its length equals the size
		/// in its Padding attribute. Keep the two numbers equal if either one changes.
		/// </summary>
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding0 = new byte[16];
		/// <summary>
		/// The ranged fire heading, followed by its own 16-byte padding array.
		/// </summary>
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField1 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("ranged fire", "difficulty-affecting values for enemy ranged combat settings");
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding1 = new byte[16];
		/// <summary>
		/// The grenades heading comes before three consecutive 16-byte padding arrays, the longest
		/// run of padding between two headings.
		/// </summary>
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField2 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("grenades", "difficulty-affecting values for enemy grenade behavior");
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding2 = new byte[16];
		/// <summary>
		/// This is the second of the three 16-byte arrays after the grenades heading. No
		/// Explanation separates it from its neighbours, so it adds only zero bytes.
		/// </summary>
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding3 = new byte[16];
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding4 = new byte[16];
		/// <summary>
		/// Two headings come one after the other here with no padding between them, placement and
		/// then vehicles.
		/// </summary>
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField3 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("placement", "difficulty-affecting values for enemy placement");
		/// <summary>
		/// The vehicles heading is followed by three 16-byte arrays and one 84-byte array, the last
		/// members of the class.
		/// </summary>
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField4 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("vehicles", "difficulty-affecting values for vehicle driving/combat");
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding5 = new byte[16];
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding6 = new byte[16];
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding7 = new byte[16];
		/// <summary>
		/// The final padding is 84 bytes rather than 16, and its array length matches that size. It
		/// brings the total padding to 8 × 16 + 84 = 212 bytes.
		/// </summary>
		[Padding(PaddingType.Padding, 84)]
		public byte[] _padding8 = new byte[84];
	}
}
