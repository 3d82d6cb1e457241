/*
 * Holds one record of match criteria and a chosen line: who speaks, who listens, the event type,
 * damage, danger, attitude, actor and cause categories, spatial relation, a flag word and a
 * condition mask, followed by three string_id values with padding arrays between them. The class
 * has no methods. It is plain data marked with attributes that other code reads. Every enum-typed
 * field takes its type from one of the enums nested below, and several enums serve two fields
 * each. Because all fields are public and mutable, any caller holding an instance can change any
 * criterion directly.
 */
using System;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The six numeric arguments are passed unchanged to the attribute, and nothing in this file
	/// computes or checks them. The fields carry no explicit offsets, so declaration order is the
	/// only ordering the class expresses. Moving a field changes where it appears to any reader
	/// that walks fields in order. Counting only widths the language fixes: fourteen 16-bit members
	/// (thirteen short-based enums and one short) make 28 bytes, the uint condition mask adds 4,
	/// and the padding arrays add 2 + 4 + 4 + 2 + 8 = 20, for 52 bytes. That total excludes the
	/// three string_id fields, whose width is not given here.
	/// </summary>
	[TagBlockDefinition(64 /* 0x00000040 */, 436 /* 0x000001B4 */, 64 /* 0x00000040 */, 0, 4, 1000)]
	public class vocalization_patterns_block
	{
		/// <summary>
		/// This field has no initializer, so a new instance starts at numeric 0. In
		/// e_dialogue_type, 0 is death, not a neutral value, so a freshly constructed record
		/// already selects death until it is assigned.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "dialogue type", "", "", "")]
		public vocalization_patterns_block.e_dialogue_type dialogue_type;
		/// <summary>
		/// This is a plain signed 16-bit integer with range -32768 to 32767, and nothing in this
		/// file bounds it further. Unlike the enum fields, no named set of values constrains what
		/// may be stored here.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "vocalization index", "", "", "")]
		public short vocalization_index;
		/// <summary>
		/// This field shares e_speaker_type with listener_target, so both draw from the same twelve
		/// values, subject = 0 through peer = 11. A new instance leaves both at 0, which is
		/// subject.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "speaker type", "", "", "")]
		public vocalization_patterns_block.e_speaker_type speaker_type;
		/// <summary>
		/// This field is a bit set, not a single choice, so several b_flags values may be combined
		/// with bitwise OR. For example, subject_visible | friends_present = 1 | 4 = 5. A value of
		/// 0 sets none of the flags.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public vocalization_patterns_block.b_flags flags;
		/// <summary>
		/// This field uses the same value set as speaker_type, so a single e_speaker_type member
		/// can name either role. The description string in the attribute is the only explanation of
		/// the field the file gives.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "listener/target", "", "who/what am I speaking to/of?", "")]
		public vocalization_patterns_block.e_speaker_type listener_target;
		/// <summary>
		/// The six hostility values run from none = 0 to traitor = 5, in declaration order. The
		/// markup text ties this value to the subject and cause fields further down. This file does
		/// not enforce that link; it only records it in the description.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "hostility", "", "The relationship between the subject and the cause", "")]
		public vocalization_patterns_block.e_hostility hostility;
		/// <summary>
		/// The value is a single damage category, none = 0 through shotgun = 12, not a combinable
		/// set, because e_damage_type carries no Flags attribute.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "damage type", "", "", "")]
		public vocalization_patterns_block.e_damage_type damage_type;
		/// <summary>
		/// The description asks for a minimum. That reading relies on e_danger_level staying an
		/// ascending scale, from none = 0 through body_extended_damage = 8, so keep new members
		/// appended rather than inserted.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "danger level", "", "Speaker must have danger level of at least this much", "")]
		public vocalization_patterns_block.e_danger_level danger_level;
		/// <summary>
		/// A new instance starts at normal = 0. The other choices are timid = 1 and aggressive = 2.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "attitude", "", "", "")]
		public vocalization_patterns_block.e_attitude attitude;
		/// <summary>
		/// This field and cause_actor_type both use e_subject_actor_type. That enum contains two
		/// entries shown as none, at values 0 and 15, and they are distinct numbers.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "subject actor type", "", "", "")]
		public vocalization_patterns_block.e_subject_actor_type subject_actor_type;
		/// <summary>
		/// The type is the same as for subject_actor_type even though this field describes the
		/// cause side. Renaming or splitting the enum therefore affects both fields together.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "cause actor type", "", "", "")]
		public vocalization_patterns_block.e_subject_actor_type cause_actor_type;
		/// <summary>
		/// cause_type and subject_type both use e_cause_type, which has 25 sequential values from
		/// none = 0 to grenade = 24. A change to that enum moves both fields.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "cause type", "", "", "")]
		public vocalization_patterns_block.e_cause_type cause_type;
		/// <summary>
		/// This field's type is named for the cause but is applied here to the subject. The enum's
		/// name does not limit which role it describes.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "subject type", "", "", "")]
		public vocalization_patterns_block.e_cause_type subject_type;
		/// <summary>
		/// The markup text states the direction of the relation: the cause is measured relative to
		/// the subject. Swapping the subject and cause data would therefore change the meaning of
		/// the stored value.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "spatial relation", "", "with respect to the subject, the cause is ...", "")]
		public vocalization_patterns_block.e_spatial_relation spatial_relation;
		/// <summary>
		/// This 32-bit unsigned mask combines b_conditions bits. For example, alert | visible_enemy
		/// = 4 | 128 = 132. A mask of 0 selects no condition at all.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "Conditions", "", "", "")]
		public vocalization_patterns_block.b_conditions conditions;
		/// <summary>
		/// The field is set from the integer 0 through the explicit conversion that string_id
		/// defines. This file assigns no further meaning to that starting value.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "vocalization name", "", "", "")]
		public string_id vocalization_name = (string_id)0;
		/// <summary>
		/// This is the first of several padding arrays. Each is sized to match the byte count in
		/// its Padding attribute, here 2. Because instance field initializers run once per
		/// construction, every object gets its own arrays rather than sharing one instance.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2]
		{
			(byte) 0,
			(byte) 0
		};
		/// <summary>
		/// This four-byte array follows directly on the previous two-byte one. Together they place
		/// 6 padding bytes between vocalization_name and _padding2.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4]
		{
			(byte) 0,
			(byte) 0,
			(byte) 0,
			(byte) 0
		};
		/// <summary>
		/// A third consecutive padding array, also 4 bytes, brings the gap before
		/// cause_ai_type_name to 10 bytes in total.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding2 = new byte[4]
		{
			(byte) 0,
			(byte) 0,
			(byte) 0,
			(byte) 0
		};
		/// <summary>
		/// Like vocalization_name, this field starts from the integer 0 through the explicit
		/// string_id conversion.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "cause ai type name", "", "", "")]
		public string_id cause_ai_type_name = (string_id)0;
		/// <summary>
		/// This is the only padding between the two AI type name fields. Its length of 2 matches
		/// its attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding3 = new byte[2]
		{
			(byte) 0,
			(byte) 0
		};
		/// <summary>
		/// This field is initialized the same way as the other two string_id fields, so all three
		/// start from the same converted value.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "subject ai type name", "", "", "")]
		public string_id subject_ai_type_name = (string_id)0;
		/// <summary>
		/// Unlike the other padding fields, this array is created with new byte[8] and no element
		/// list. The language still zero-fills it, so its contents match the explicitly zeroed
		/// arrays above.
		/// </summary>
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding4 = new byte[8];

		/// <summary>
		/// The Flags attribute marks these values as combinable. The thirteen members use the
		/// single bits 1 through 4096 (bits 0 to 12), so no two members overlap and any OR of them
		/// can be split back into its parts. New members should take unused powers of two, 8192 or
		/// higher.
		/// </summary>
		[Flags]
		public enum b_conditions : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "asleep", "", "", "")]
			asleep = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "idle", "", "", "")]
			idle = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "alert", "", "", "")]
			alert = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "active", "", "", "")]
			active = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "uninspected orphan", "", "", "")]
			uninspected_orphan = 16, // 0x00000010
			[EditorMarkUp(EditorMarkUpFlags.None, "definite orphan", "", "", "")]
			definite_orphan = 32, // 0x00000020
			[EditorMarkUp(EditorMarkUpFlags.None, "certain orphan", "", "", "")]
			certain_orphan = 64, // 0x00000040
			[EditorMarkUp(EditorMarkUpFlags.None, "visible enemy", "", "", "")]
			visible_enemy = 128, // 0x00000080
			[EditorMarkUp(EditorMarkUpFlags.None, "clear los enemy", "", "", "")]
			clear_los_enemy = 256, // 0x00000100
			[EditorMarkUp(EditorMarkUpFlags.None, "dangerous enemy", "", "", "")]
			dangerous_enemy = 512, // 0x00000200
			[EditorMarkUp(EditorMarkUpFlags.None, "no vehicle", "", "", "")]
			no_vehicle = 1024, // 0x00000400
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle driver", "", "", "")]
			vehicle_driver = 2048, // 0x00000800
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle passenger", "", "", "")]
			vehicle_passenger = 4096, // 0x00001000
		}

		/// <summary>
		/// These nine single-bit values, 1 through 256, sit in a signed 16-bit type. Any bit up to
		/// 0x4000 can be added as an ordinary positive literal. Bit 0x8000 cannot be written as the
		/// positive constant 32768, because that constant does not fit in short; it would need a
		/// negative literal instead.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "subject visible", "", "", "")]
			subject_visible = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause visible", "", "", "")]
			cause_visible = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "friends present", "", "", "")]
			friends_present = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "subject is speaker's target", "", "", "")]
			subject_is_speaker_s_target = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause is speaker's target", "", "", "")]
			cause_is_speaker_s_target = 16, // 0x0010
			[EditorMarkUp(EditorMarkUpFlags.None, "cause is player or speaker is player ally", "", "", "")]
			cause_is_player_or_speaker_is_player_ally = 32, // 0x0020
			[EditorMarkUp(EditorMarkUpFlags.None, "speaker is searching", "", "", "")]
			speaker_is_searching = 64, // 0x0040
			[EditorMarkUp(EditorMarkUpFlags.None, "speaker is following player", "", "", "")]
			speaker_is_following_player = 128, // 0x0080
			[EditorMarkUp(EditorMarkUpFlags.None, "cause is primary player ally", "", "", "")]
			cause_is_primary_player_ally = 256, // 0x0100
		}

		/// <summary>
		/// The members have no explicit numbers, so they take 0, 1 and 2 in declaration order. Any
		/// value other than these can still be stored through a cast, and this file does not reject
		/// it.
		/// </summary>
		public enum e_attitude : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "Normal", "", "", "")]
			normal,
			[EditorMarkUp(EditorMarkUpFlags.None, "Timid", "", "", "")]
			timid,
			[EditorMarkUp(EditorMarkUpFlags.None, "Aggressive", "", "", "")]
			aggressive,
		}

		/// <summary>
		/// The values are implicit and sequential. For example, player = 1, turret = 8 and grenade
		/// = 24. Inserting a member anywhere shifts every value after it, which changes the meaning
		/// of numbers already stored in subject_type or cause_type.
		/// </summary>
		public enum e_cause_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "player", "", "", "")]
			player,
			[EditorMarkUp(EditorMarkUpFlags.None, "actor", "", "", "")]
			actor,
			[EditorMarkUp(EditorMarkUpFlags.None, "biped", "", "", "")]
			biped,
			[EditorMarkUp(EditorMarkUpFlags.None, "body", "", "", "")]
			body,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle", "", "", "")]
			vehicle,
			[EditorMarkUp(EditorMarkUpFlags.None, "projectile", "", "", "")]
			projectile,
			[EditorMarkUp(EditorMarkUpFlags.None, "actor or player", "", "", "")]
			actor_or_player,
			[EditorMarkUp(EditorMarkUpFlags.None, "turret", "", "", "")]
			turret,
			[EditorMarkUp(EditorMarkUpFlags.None, "unit in vehicle", "", "", "")]
			unit_in_vehicle,
			[EditorMarkUp(EditorMarkUpFlags.None, "unit in turret", "", "", "")]
			unit_in_turret,
			[EditorMarkUp(EditorMarkUpFlags.None, "driver", "", "", "")]
			driver,
			[EditorMarkUp(EditorMarkUpFlags.None, "gunner", "", "", "")]
			gunner,
			[EditorMarkUp(EditorMarkUpFlags.None, "passenger", "", "", "")]
			passenger,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat", "", "", "")]
			postcombat,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat_won", "", "", "")]
			postcombat_won,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat_lost", "", "", "")]
			postcombat_lost,
			[EditorMarkUp(EditorMarkUpFlags.None, "player masterchief", "", "", "")]
			player_masterchief,
			[EditorMarkUp(EditorMarkUpFlags.None, "player dervish", "", "", "")]
			player_dervish,
			[EditorMarkUp(EditorMarkUpFlags.None, "heretic", "", "", "")]
			heretic,
			[EditorMarkUp(EditorMarkUpFlags.None, "majorly scary", "", "", "")]
			majorly_scary,
			[EditorMarkUp(EditorMarkUpFlags.None, "last man in vehicle", "", "", "")]
			last_man_in_vehicle,
			[EditorMarkUp(EditorMarkUpFlags.None, "male", "", "", "")]
			male,
			[EditorMarkUp(EditorMarkUpFlags.None, "female", "", "", "")]
			female,
			[EditorMarkUp(EditorMarkUpFlags.None, "grenade", "", "", "")]
			grenade,
		}

		/// <summary>
		/// There are thirteen sequential values. The member vehicle here is 9, while in
		/// e_cause_type vehicle is 5, so the two enums are not interchangeable by number even where
		/// names match.
		/// </summary>
		public enum e_damage_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "falling", "", "", "")]
			falling,
			[EditorMarkUp(EditorMarkUpFlags.None, "bullet", "", "", "")]
			bullet,
			[EditorMarkUp(EditorMarkUpFlags.None, "grenade", "", "", "")]
			grenade,
			[EditorMarkUp(EditorMarkUpFlags.None, "explosive", "", "", "")]
			explosive,
			[EditorMarkUp(EditorMarkUpFlags.None, "sniper", "", "", "")]
			sniper,
			[EditorMarkUp(EditorMarkUpFlags.None, "melee", "", "", "")]
			melee,
			[EditorMarkUp(EditorMarkUpFlags.None, "flame", "", "", "")]
			flame,
			[EditorMarkUp(EditorMarkUpFlags.None, "mounted weapon", "", "", "")]
			mounted_weapon,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle", "", "", "")]
			vehicle,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma", "", "", "")]
			plasma,
			[EditorMarkUp(EditorMarkUpFlags.None, "needle", "", "", "")]
			needle,
			[EditorMarkUp(EditorMarkUpFlags.None, "shotgun", "", "", "")]
			shotgun,
		}

		/// <summary>
		/// This is an ordered scale from none = 0 to body_extended_damage = 8. The danger_level
		/// field's description treats it as a minimum threshold, so value order carries meaning
		/// here.
		/// </summary>
		public enum e_danger_level : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "broadly facing", "", "", "")]
			broadly_facing,
			[EditorMarkUp(EditorMarkUpFlags.None, "shooting near", "", "", "")]
			shooting_near,
			[EditorMarkUp(EditorMarkUpFlags.None, "shooting at", "", "", "")]
			shooting_at,
			[EditorMarkUp(EditorMarkUpFlags.None, "extremely close", "", "", "")]
			extremely_close,
			[EditorMarkUp(EditorMarkUpFlags.None, "shield damage", "", "", "")]
			shield_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "shield extended damage", "", "", "")]
			shield_extended_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "body damage", "", "", "")]
			body_damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "body extended damage", "", "", "")]
			body_extended_damage,
		}

		/// <summary>
		/// Every member is numbered implicitly, so its position is its value. Tracing from the top:
		/// death = 0, the two unused entries = 1 and 2, damage = 3, damage_unused_1 = 4,
		/// damage_unused_2 = 5 and sighted_new = 6. Removing or reordering any entry, including
		/// those labeled unused, renumbers everything below it.
		/// </summary>
		public enum e_dialogue_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "death", "", "", "")]
			death,
			/// <summary>
			/// The next two members share the display text unused with many later entries, but each
			/// has a distinct identifier and a distinct number. The display label is therefore not
			/// a unique key.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused1,
			[EditorMarkUp(EditorMarkUpFlags.None, "damage", "", "", "")]
			damage,
			[EditorMarkUp(EditorMarkUpFlags.None, "damage unused 1", "", "", "")]
			damage_unused_1,
			[EditorMarkUp(EditorMarkUpFlags.None, "damage unused 2", "", "", "")]
			damage_unused_2,
			/// <summary>
			/// Continuing the count: sighted_new = 6, sighted_new_major = 7, unused2 = 8 and
			/// sighted_old = 9, then sighted_first = 10 and sighted_special = 11.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "sighted_new", "", "", "")]
			sighted_new,
			[EditorMarkUp(EditorMarkUpFlags.None, "sighted_new major", "", "", "")]
			sighted_new_major,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused2,
			[EditorMarkUp(EditorMarkUpFlags.None, "sighted_old", "", "", "")]
			sighted_old,
			[EditorMarkUp(EditorMarkUpFlags.None, "sighted_first", "", "", "")]
			sighted_first,
			[EditorMarkUp(EditorMarkUpFlags.None, "sighted_special", "", "", "")]
			sighted_special,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused3,
			/// <summary>
			/// heard_new = 13 and heard_old = 15, with an entry labeled unused at 14 between them.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "heard_new", "", "", "")]
			heard_new,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused4,
			[EditorMarkUp(EditorMarkUpFlags.None, "heard_old", "", "", "")]
			heard_old,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused5,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused6,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused7,
			[EditorMarkUp(EditorMarkUpFlags.None, "acknowledge_multiple", "", "", "")]
			acknowledge_multiple,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused8,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused9,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused10,
			[EditorMarkUp(EditorMarkUpFlags.None, "found_unit", "", "", "")]
			found_unit,
			[EditorMarkUp(EditorMarkUpFlags.None, "found_unit_presearch", "", "", "")]
			found_unit_presearch,
			[EditorMarkUp(EditorMarkUpFlags.None, "found_unit_pursuit", "", "", "")]
			found_unit_pursuit,
			[EditorMarkUp(EditorMarkUpFlags.None, "found_unit_self_preserving", "", "", "")]
			found_unit_self_preserving,
			[EditorMarkUp(EditorMarkUpFlags.None, "found_unit_retreating", "", "", "")]
			found_unit_retreating,
			[EditorMarkUp(EditorMarkUpFlags.None, "throwing_grenade", "", "", "")]
			throwing_grenade,
			[EditorMarkUp(EditorMarkUpFlags.None, "noticed_grenade", "", "", "")]
			noticed_grenade,
			[EditorMarkUp(EditorMarkUpFlags.None, "fighting", "", "", "")]
			fighting,
			[EditorMarkUp(EditorMarkUpFlags.None, "charging", "", "", "")]
			charging,
			[EditorMarkUp(EditorMarkUpFlags.None, "suppressing_fire", "", "", "")]
			suppressing_fire,
			[EditorMarkUp(EditorMarkUpFlags.None, "grenade_uncover", "", "", "")]
			grenade_uncover,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused11,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused12,
			[EditorMarkUp(EditorMarkUpFlags.None, "dive", "", "", "")]
			dive,
			[EditorMarkUp(EditorMarkUpFlags.None, "evade", "", "", "")]
			evade,
			[EditorMarkUp(EditorMarkUpFlags.None, "avoid", "", "", "")]
			avoid,
			[EditorMarkUp(EditorMarkUpFlags.None, "surprised", "", "", "")]
			surprised,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused13,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused14,
			[EditorMarkUp(EditorMarkUpFlags.None, "presearch", "", "", "")]
			presearch,
			[EditorMarkUp(EditorMarkUpFlags.None, "presearch_start", "", "", "")]
			presearch_start,
			[EditorMarkUp(EditorMarkUpFlags.None, "search", "", "", "")]
			search,
			[EditorMarkUp(EditorMarkUpFlags.None, "search_start", "", "", "")]
			search_start,
			[EditorMarkUp(EditorMarkUpFlags.None, "investigate_failed", "", "", "")]
			investigate_failed,
			[EditorMarkUp(EditorMarkUpFlags.None, "uncover_failed", "", "", "")]
			uncover_failed,
			[EditorMarkUp(EditorMarkUpFlags.None, "pursuit_failed", "", "", "")]
			pursuit_failed,
			[EditorMarkUp(EditorMarkUpFlags.None, "investigate_start", "", "", "")]
			investigate_start,
			[EditorMarkUp(EditorMarkUpFlags.None, "abandoned_search_space", "", "", "")]
			abandoned_search_space,
			[EditorMarkUp(EditorMarkUpFlags.None, "abandoned_search_time", "", "", "")]
			abandoned_search_time,
			[EditorMarkUp(EditorMarkUpFlags.None, "presearch_failed", "", "", "")]
			presearch_failed,
			[EditorMarkUp(EditorMarkUpFlags.None, "abandoned_search_restricted", "", "", "")]
			abandoned_search_restricted,
			[EditorMarkUp(EditorMarkUpFlags.None, "investigate_pursuit_start", "", "", "")]
			investigate_pursuit_start,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat_inspect_body", "", "", "")]
			postcombat_inspect_body,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_slow_down", "", "", "")]
			vehicle_slow_down,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_get_in", "", "", "")]
			vehicle_get_in,
			[EditorMarkUp(EditorMarkUpFlags.None, "idle", "", "", "")]
			idle,
			[EditorMarkUp(EditorMarkUpFlags.None, "taunt", "", "", "")]
			taunt,
			[EditorMarkUp(EditorMarkUpFlags.None, "taunt_reply", "", "", "")]
			taunt_reply,
			[EditorMarkUp(EditorMarkUpFlags.None, "retreat", "", "", "")]
			retreat,
			[EditorMarkUp(EditorMarkUpFlags.None, "retreat_from_scary_target", "", "", "")]
			retreat_from_scary_target,
			[EditorMarkUp(EditorMarkUpFlags.None, "retreat_from_dead_leader", "", "", "")]
			retreat_from_dead_leader,
			[EditorMarkUp(EditorMarkUpFlags.None, "retreat_from_proximity", "", "", "")]
			retreat_from_proximity,
			[EditorMarkUp(EditorMarkUpFlags.None, "retreat_from_low_shield", "", "", "")]
			retreat_from_low_shield,
			[EditorMarkUp(EditorMarkUpFlags.None, "flee", "", "", "")]
			flee,
			[EditorMarkUp(EditorMarkUpFlags.None, "cowering", "", "", "")]
			cowering,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused15,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused16,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused17,
			[EditorMarkUp(EditorMarkUpFlags.None, "cover", "", "", "")]
			cover,
			[EditorMarkUp(EditorMarkUpFlags.None, "covered", "", "", "")]
			covered,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused18,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused19,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused20,
			[EditorMarkUp(EditorMarkUpFlags.None, "pursuit_start", "", "", "")]
			pursuit_start,
			[EditorMarkUp(EditorMarkUpFlags.None, "pursuit_sync_start", "", "", "")]
			pursuit_sync_start,
			[EditorMarkUp(EditorMarkUpFlags.None, "pursuit_sync_join", "", "", "")]
			pursuit_sync_join,
			[EditorMarkUp(EditorMarkUpFlags.None, "pursuit_sync_quorum", "", "", "")]
			pursuit_sync_quorum,
			/// <summary>
			/// Both this enum and e_damage_type define a member named melee, each with its own
			/// number. Code must use the enum matching the field it reads.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "melee", "", "", "")]
			melee,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused21,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused22,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused23,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_falling", "", "", "")]
			vehicle_falling,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_woohoo", "", "", "")]
			vehicle_woohoo,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_scared", "", "", "")]
			vehicle_scared,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_crazy", "", "", "")]
			vehicle_crazy,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused24,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused25,
			[EditorMarkUp(EditorMarkUpFlags.None, "leap", "", "", "")]
			leap,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused26,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused27,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat_win", "", "", "")]
			postcombat_win,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat_lose", "", "", "")]
			postcombat_lose,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat_neutral", "", "", "")]
			postcombat_neutral,
			[EditorMarkUp(EditorMarkUpFlags.None, "shoot_corpse", "", "", "")]
			shoot_corpse,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat start", "", "", "")]
			postcombat_start,
			[EditorMarkUp(EditorMarkUpFlags.None, "inspect_body_start", "", "", "")]
			inspect_body_start,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat_status", "", "", "")]
			postcombat_status,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused28,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_entry_start_driver", "", "", "")]
			vehicle_entry_start_driver,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_enter", "", "", "")]
			vehicle_enter,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_entry_start_gun", "", "", "")]
			vehicle_entry_start_gun,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_entry_start_passenger", "", "", "")]
			vehicle_entry_start_passenger,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle_exit", "", "", "")]
			vehicle_exit,
			[EditorMarkUp(EditorMarkUpFlags.None, "evict_driver", "", "", "")]
			evict_driver,
			[EditorMarkUp(EditorMarkUpFlags.None, "evict_gunner", "", "", "")]
			evict_gunner,
			[EditorMarkUp(EditorMarkUpFlags.None, "evict_passenger", "", "", "")]
			evict_passenger,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused29,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused30,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_advance", "", "", "")]
			new_order_advance,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_charge", "", "", "")]
			new_order_charge,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_fallback", "", "", "")]
			new_order_fallback,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_retreat", "", "", "")]
			new_order_retreat,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_moveon", "", "", "")]
			new_order_moveon,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_arrival", "", "", "")]
			new_order_arrival,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_entervcl", "", "", "")]
			new_order_entervcl,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_exitvcl", "", "", "")]
			new_order_exitvcl,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_fllplr", "", "", "")]
			new_order_fllplr,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_leaveplr", "", "", "")]
			new_order_leaveplr,
			[EditorMarkUp(EditorMarkUpFlags.None, "new_order_support", "", "", "")]
			new_order_support,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused31,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused32,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused33,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused34,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused35,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused36,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused37,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused38,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused39,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused40,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused41,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused42,
			[EditorMarkUp(EditorMarkUpFlags.None, "emerge", "", "", "")]
			emerge,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused43,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused44,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused45,
			[EditorMarkUp(EditorMarkUpFlags.None, "curse", "", "", "")]
			curse,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused46,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused47,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused48,
			[EditorMarkUp(EditorMarkUpFlags.None, "threaten", "", "", "")]
			threaten,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused49,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused50,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused51,
			[EditorMarkUp(EditorMarkUpFlags.None, "cover_friend", "", "", "")]
			cover_friend,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused52,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused53,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused54,
			[EditorMarkUp(EditorMarkUpFlags.None, "strike", "", "", "")]
			strike,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused55,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused56,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused57,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused58,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused59,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused60,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused61,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused62,
			[EditorMarkUp(EditorMarkUpFlags.None, "gloat", "", "", "")]
			gloat,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused63,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused64,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused65,
			[EditorMarkUp(EditorMarkUpFlags.None, "greet", "", "", "")]
			greet,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused66,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused67,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused68,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused69,
			[EditorMarkUp(EditorMarkUpFlags.None, "player_look", "", "", "")]
			player_look,
			[EditorMarkUp(EditorMarkUpFlags.None, "player_look_longtime", "", "", "")]
			player_look_longtime,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused70,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused71,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused72,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused73,
			[EditorMarkUp(EditorMarkUpFlags.None, "panic_grenade_attached", "", "", "")]
			panic_grenade_attached,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused74,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused75,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused76,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused77,
			[EditorMarkUp(EditorMarkUpFlags.None, "help response", "", "", "")]
			help_response,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused78,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused79,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused80,
			[EditorMarkUp(EditorMarkUpFlags.None, "remind", "", "", "")]
			remind,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused81,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused82,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused83,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused84,
			[EditorMarkUp(EditorMarkUpFlags.None, "weapon_trade_better", "", "", "")]
			weapon_trade_better,
			[EditorMarkUp(EditorMarkUpFlags.None, "weapon_trade_worse", "", "", "")]
			weapon_trade_worse,
			/// <summary>
			/// The identifier is spelled exactly like its display label, so renaming the member
			/// alone would break the match between the two.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "weapon_reade_equal", "", "", "")]
			weapon_reade_equal,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused85,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused86,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused87,
			[EditorMarkUp(EditorMarkUpFlags.None, "betray", "", "", "")]
			betray,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused88,
			[EditorMarkUp(EditorMarkUpFlags.None, "forgive", "", "", "")]
			forgive,
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused89,
			[EditorMarkUp(EditorMarkUpFlags.None, "reanimate", "", "", "")]
			reanimate,
			/// <summary>
			/// This is the last member, so new dialogue values appended after it leave every
			/// existing number unchanged.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
			unused90,
		}

		/// <summary>
		/// The values run none = 0, self = 1, neutral = 2, friend = 3, enemy = 4 and traitor = 5.
		/// friend and enemy also exist in e_speaker_type, with numbers 2 and 4 there.
		/// </summary>
		public enum e_hostility : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "self", "", "", "")]
			self,
			[EditorMarkUp(EditorMarkUpFlags.None, "neutral", "", "", "")]
			neutral,
			[EditorMarkUp(EditorMarkUpFlags.None, "friend", "", "", "")]
			friend,
			[EditorMarkUp(EditorMarkUpFlags.None, "enemy", "", "", "")]
			enemy,
			[EditorMarkUp(EditorMarkUpFlags.None, "traitor", "", "", "")]
			traitor,
		}

		/// <summary>
		/// Distance bands and directions share one enum, so a single stored value selects either
		/// one distance band or one direction, never both at once. Values run none = 0 through
		/// below__delta_1_wu = 9.
		/// </summary>
		public enum e_spatial_relation : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none,
			/// <summary>
			/// The identifiers drop the comparison signs from their labels, so the less-than bands
			/// and the greater-than band differ only by name prefix. The display text is the only
			/// place the comparison is written.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "very near (<1wu)", "", "", "")]
			very_near___1wu,
			[EditorMarkUp(EditorMarkUpFlags.None, "near (<2.5wus)", "", "", "")]
			near___2_5wus,
			[EditorMarkUp(EditorMarkUpFlags.None, "medium range (<5wus)", "", "", "")]
			medium_range___5wus,
			[EditorMarkUp(EditorMarkUpFlags.None, "far (<10wus)", "", "", "")]
			far___10wus,
			/// <summary>
			/// This member's label says greater than 10 while far___10wus says less than 10. Their
			/// identifiers end in the same suffix, so read the label, not the name, when choosing
			/// between them.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "very far (>10wus)", "", "", "")]
			very_far___10wus,
			[EditorMarkUp(EditorMarkUpFlags.None, "in front of", "", "", "")]
			in_front_of,
			[EditorMarkUp(EditorMarkUpFlags.None, "behind", "", "", "")]
			behind,
			[EditorMarkUp(EditorMarkUpFlags.None, "above (delta>1 wu)", "", "", "")]
			above__delta_1_wu,
			[EditorMarkUp(EditorMarkUpFlags.None, "below (delta>1 wu)", "", "", "")]
			below__delta_1_wu,
		}

		/// <summary>
		/// Twelve sequential values, subject = 0 through peer = 11, are used by both speaker_type
		/// and listener_target. A new record leaves both fields at subject.
		/// </summary>
		public enum e_speaker_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "subject", "", "", "")]
			subject,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause", "", "", "")]
			cause,
			[EditorMarkUp(EditorMarkUpFlags.None, "friend", "", "", "")]
			friend,
			[EditorMarkUp(EditorMarkUpFlags.None, "target", "", "", "")]
			target,
			[EditorMarkUp(EditorMarkUpFlags.None, "enemy", "", "", "")]
			enemy,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle", "", "", "")]
			vehicle,
			[EditorMarkUp(EditorMarkUpFlags.None, "joint", "", "", "")]
			joint,
			[EditorMarkUp(EditorMarkUpFlags.None, "squad", "", "", "")]
			squad,
			[EditorMarkUp(EditorMarkUpFlags.None, "leader", "", "", "")]
			leader,
			[EditorMarkUp(EditorMarkUpFlags.None, "joint_leader", "", "", "")]
			joint_leader,
			[EditorMarkUp(EditorMarkUpFlags.None, "clump", "", "", "")]
			clump,
			[EditorMarkUp(EditorMarkUpFlags.None, "peer", "", "", "")]
			peer,
		}

		/// <summary>
		/// There are 21 sequential values from none = 0 to juggernaut = 20. Adding a member in the
		/// middle shifts both subject_actor_type and cause_actor_type for any stored data.
		/// </summary>
		public enum e_subject_actor_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "elite", "", "", "")]
			elite,
			[EditorMarkUp(EditorMarkUpFlags.None, "jackal", "", "", "")]
			jackal,
			[EditorMarkUp(EditorMarkUpFlags.None, "grunt", "", "", "")]
			grunt,
			[EditorMarkUp(EditorMarkUpFlags.None, "hunter", "", "", "")]
			hunter,
			[EditorMarkUp(EditorMarkUpFlags.None, "engineer", "", "", "")]
			engineer,
			[EditorMarkUp(EditorMarkUpFlags.None, "assassin", "", "", "")]
			assassin,
			[EditorMarkUp(EditorMarkUpFlags.None, "player", "", "", "")]
			player,
			[EditorMarkUp(EditorMarkUpFlags.None, "marine", "", "", "")]
			marine,
			[EditorMarkUp(EditorMarkUpFlags.None, "crew", "", "", "")]
			crew,
			[EditorMarkUp(EditorMarkUpFlags.None, "combat form", "", "", "")]
			combat_form,
			[EditorMarkUp(EditorMarkUpFlags.None, "infection form", "", "", "")]
			infection_form,
			[EditorMarkUp(EditorMarkUpFlags.None, "carrier form", "", "", "")]
			carrier_form,
			[EditorMarkUp(EditorMarkUpFlags.None, "monitor", "", "", "")]
			monitor,
			[EditorMarkUp(EditorMarkUpFlags.None, "sentinel", "", "", "")]
			sentinel,
			/// <summary>
			/// This member holds value 15, separate from none = 0 above. Code comparing against
			/// none matches only 0, not this entry.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none1,
			[EditorMarkUp(EditorMarkUpFlags.None, "mounted weapon", "", "", "")]
			mounted_weapon,
			[EditorMarkUp(EditorMarkUpFlags.None, "brute", "", "", "")]
			brute,
			[EditorMarkUp(EditorMarkUpFlags.None, "prophet", "", "", "")]
			prophet,
			[EditorMarkUp(EditorMarkUpFlags.None, "bugger", "", "", "")]
			bugger,
			[EditorMarkUp(EditorMarkUpFlags.None, "juggernaut", "", "", "")]
			juggernaut,
		}
	}
}
