/*
 * Describes fixed binary layouts for several tag blocks as plain classes whose public fields are
 * declared in byte-offset order, with each offset and size noted above the field and Padding byte
 * arrays filling the reserved gaps. Attributes carry the layout data: the TagBlockDefinition
 * arguments repeat the summary's size first, alignment fifth and max count last. TagReference
 * names the tag group a reference may point to, and EditorMarkUp gives each field and enum member
 * a readable label. grenade_and_powerup_struct_block nests two tag_block lists whose elements each
 * hold one equipment reference. The two event blocks share one field layout and differ only in
 * their event enum, and short-backed enums keep each selector at two bytes.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

// warning disable 1591
#pragma warning disable 1591

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Size: 16
	/// Max count: 1
	/// Struct Alignment: 4
	/// </summary>
	[TagBlockDefinition(16, 16, 24, 1, 4, 1)]
	public class grenade_and_powerup_struct_block
	{
		// Offset 0, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.None, "grenades", "", "", "")]
		public tag_block<grenade_block> grenades = new tag_block<grenade_block>();
		
		// Offset 8, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.None, "powerups", "", "", "")]
		public tag_block<powerup_block> powerups = new tag_block<powerup_block>();
	}
	
	/// <summary>
	/// Size: 8
	/// Max count: 20
	/// Struct Alignment: 4
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 20)]
	public class grenade_block
	{
		// Offset 0, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "grenade", "", "", "")]
		[TagReference("eqip")]
		public TagReference grenade = new TagReference();
	}
	
	/// <summary>
	/// Size: 8
	/// Max count: 20
	/// Struct Alignment: 4
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 20)]
	public class powerup_block
	{
		// Offset 0, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "equipment", "", "", "")]
		[TagReference("eqip")]
		public TagReference equipment = new TagReference();
	}

	/// <summary>
	/// Size: 8
	/// Max count: 60
	/// Struct Alignment: 4
	/// </summary>
	[TagBlockDefinition(8, 8, 16, 0, 4, 60)]
	public class sounds_block
	{
		// Offset 0, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound = new TagReference();
	}

	/// <summary>
	/// Size: 168
	/// Max count: 128
	/// Struct Alignment: 4
	/// </summary>
	[TagBlockDefinition(168, 540, 244, 0, 4, 128)]
	public class game_engine_flavor_event_block
	{
		/// <summary>
		/// Bit flags stored in the two-byte flags field at offset 0. quantity_message is bit 0 with
		/// value 1, so a stored value of 1 sets it and 0 clears it, and higher bits have no named
		/// member.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "quantity message", "", "", "")]
			quantity_message = 1 << 0,
		};

		/// <summary>
		/// Event selector read from the two-byte field at offset 2. Members run 0 through 12
		/// without gaps, so the stored short indexes this list; for example, a stored 7 reads as
		/// kill_frenzy.
		/// </summary>
		public enum e_event : short
		{
			/// <summary>
			/// double_kill is 0, so a newly constructed block's event field holds this member until
			/// something else is assigned.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "double kill", "", "", "")]
			double_kill = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "triple kill", "", "", "")]
			triple_kill = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "killtacular", "", "", "")]
			killtacular = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "killing spree", "", "", "")]
			killing_spree = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "running riot", "", "", "")]
			running_riot = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "well placed kill", "", "", "")]
			well_placed_kill = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "broke killing spree", "", "", "")]
			broke_killing_spree = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "kill frenzy", "", "", "")]
			kill_frenzy = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "killtrocity", "", "", "")]
			killtrocity = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "killimajaro", "", "", "")]
			killimajaro = 9,
			/// <summary>
			/// Member names that start with a digit are not valid C# identifiers, so these three
			/// take a leading underscore while the editor label keeps the plain text such as "15 in
			/// a row".
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "15 in a row", "", "", "")]
			_15_in_a_row = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "20 in a row", "", "", "")]
			_20_in_a_row = 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "25 in a row", "", "", "")]
			_25_in_a_row = 12,
		};

		/// <summary>
		/// Audience selector stored at offset 4 with values 0 through 4, where all = 4 follows the
		/// four cause/effect player/team choices. Its default of 0 means an unset audience reads as
		/// cause_player.
		/// </summary>
		public enum e_audience : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
			cause_player = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
			cause_team = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
			effect_player = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
			effect_team = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "all", "", "", "")]
			all = 4,
		};

		/// <summary>
		/// Types both required_field at offset 6 and excluded_audience at offset 8. Unlike
		/// e_audience it reserves 0 for none, so every shared choice sits one higher: cause_player
		/// is 0 in e_audience but 1 here. Casting between the two enums by number would therefore
		/// pick the wrong member.
		/// </summary>
		public enum e_required_field : short
		{
			/// <summary>
			/// Zero is the default of an unset enum field, so a freshly constructed block reads as
			/// none for both fields that use this enum.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
			cause_player = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
			cause_team = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
			effect_player = 3,
			/// <summary>
			/// effect_team is the highest value at 4, so a stored short above 4 has no named member
			/// in either field using this enum.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
			effect_team = 4,
		};

		// Offset 0, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags; // b_flags
		
		// Offset 2, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "event", "", "", "")]
		public e_event @event; // e_event
		
		// Offset 4, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "audience", "", "", "")]
		public e_audience audience; // e_audience
		
		// Offset 6, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.None, "required field", "", "", "")]
		public e_required_field required_field; // e_required_field
		
		// Offset 8, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.None, "excluded audience", "", "", "")]
		public e_required_field excluded_audience; // e_required_field
		
		// Offset 12, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "primary string duration", "seconds", "", "")]
		public Int32 primary_string_duration = new Int32();
		
		// Offset 16, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "sound delay (announcer only)", "", "", "")]
		public Single sound_delay__announcer_only = new Single();

		/// <summary>
		/// A separate one-bit flag set for the two-byte field at offset 20, declared next to the
		/// field it types. announcer_sound is bit 0 with value 1.
		/// </summary>
		[Flags]
		public enum b_sound_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "announcer sound", "", "", "")]
			announcer_sound = 1 << 0,
		};

		// Offset 20, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.None, "sound flags", "", "", "")]
		public b_sound_flags sound_flags; // b_sound_flags
		
		// Offset 22, Size: 2
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding0 = new Byte[2];
		
		// Offset 24, Size: 2
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding1 = new Byte[2];
		
		// Offset 26, Size: 2
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding2 = new Byte[2];
		
		// Offset 28, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "display string", "", "", "")]
		public string_id display_string = (string_id)0; // string_id
		
		// Offset 32, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "primary string", "", "", "")]
		public string_id primary_string = (string_id)0; // string_id
		
		// Offset 36, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "plural display string", "", "", "")]
		public string_id plural_display_string = (string_id)0; // string_id
		
		// Offset 40, Size: 28
		[Padding(PaddingType.Padding, 28)]
		public Byte[] _padding3 = new Byte[28];
		
		// Offset 68, Size: 2
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding4 = new Byte[2];
		
		// Offset 72, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound = new TagReference();
		
		// Offset 80, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.None, "extra sounds", "", "", "")]
		[TagStruct("masd")]
		public sound_response_extra_sounds_struct_block extra_sounds = new sound_response_extra_sounds_struct_block();
		
		// Offset 88, Size: 4
		[Padding(PaddingType.Padding, 4)]
		public Byte[] _padding5 = new Byte[4];
		
		// Offset 92, Size: 16
		[Padding(PaddingType.Padding, 16)]
		public Byte[] _padding6 = new Byte[16];
		
		// Offset 108, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.None, "sound permutations", "", "", "")]
		public tag_block<sound_response_definition_block> sound_permutations = new tag_block<sound_response_definition_block>();
	}

	/// <summary>
	/// Size: 168
	/// Max count: 128
	/// Struct Alignment: 4
	/// </summary>
	[TagBlockDefinition(168, 540, 244, 0, 4, 128)]
	public class game_engine_juggernaut_event_block
	{
		/// <summary>
		/// This block uses the same field order, offsets and attributes as
		/// game_engine_flavor_event_block, and only the e_event members differ. Code that reads
		/// either block can share one offset map, but a layout edit made in only one of the two
		/// blocks leaves them out of step.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "quantity message", "", "", "")]
			quantity_message = 1 << 0,
		};

		/// <summary>
		/// Only three events exist here, 0 through 2. The stored short at offset 2 indexes this
		/// list, so a value of 1 reads as new_juggernaut and values of 3 or above have no named
		/// member.
		/// </summary>
		public enum e_event : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "game start", "", "", "")]
			game_start = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "new juggernaut", "", "", "")]
			new_juggernaut = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "juggernaut killed", "", "", "")]
			juggernaut_killed = 2,
		};

		/// <summary>
		/// Matches the flavor block's audience enum value for value, with 0 as the default
		/// cause_player.
		/// </summary>
		public enum e_audience : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
			cause_player = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
			cause_team = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
			effect_player = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
			effect_team = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "all", "", "", "")]
			all = 4,
		};

		/// <summary>
		/// Uses the same offset-by-one numbering as the flavor block: none is 0 and each
		/// player/team choice is one higher than its e_audience value. For example, effect_team is
		/// 4 here and 3 in e_audience.
		/// </summary>
		public enum e_required_field : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
			cause_player = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
			cause_team = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
			effect_player = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
			effect_team = 4,
		};

		// Offset 0, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags; // b_flags
		
		// Offset 2, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "event", "", "", "")]
		public e_event @event; // e_event
		
		// Offset 4, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "audience", "", "", "")]
		public e_audience audience; // e_audience
		
		// Offset 6, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.None, "required field", "", "", "")]
		public e_required_field required_field; // e_required_field
		
		// Offset 8, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.None, "excluded audience", "", "", "")]
		public e_required_field excluded_audience; // e_required_field
		
		// Offset 12, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "primary string duration", "seconds", "", "")]
		public Int32 primary_string_duration = new Int32();
		
		// Offset 16, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "sound delay (announcer only)", "", "", "")]
		public Single sound_delay__announcer_only = new Single();

		/// <summary>
		/// Announcer sound flag for the two-byte field at offset 20, which sits just before the
		/// padding at offset 22.
		/// </summary>
		[Flags]
		public enum b_sound_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "announcer sound", "", "", "")]
			announcer_sound = 1 << 0,
		};

		// Offset 20, Size: 2
		[EditorMarkUp(EditorMarkUpFlags.None, "sound flags", "", "", "")]
		public b_sound_flags sound_flags; // b_sound_flags
		
		// Offset 22, Size: 2
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding0 = new Byte[2];
		
		// Offset 24, Size: 2
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding1 = new Byte[2];
		
		// Offset 26, Size: 2
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding2 = new Byte[2];
		
		// Offset 28, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "display string", "", "", "")]
		public string_id display_string = (string_id)0; // string_id
		
		// Offset 32, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "primary string", "", "", "")]
		public string_id primary_string = (string_id)0; // string_id
		
		// Offset 36, Size: 4
		[EditorMarkUp(EditorMarkUpFlags.None, "plural display string", "", "", "")]
		public string_id plural_display_string = (string_id)0; // string_id
		
		// Offset 40, Size: 28
		[Padding(PaddingType.Padding, 28)]
		public Byte[] _padding3 = new Byte[28];
		
		// Offset 68, Size: 2
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding4 = new Byte[2];
		
		// Offset 72, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound = new TagReference();
		
		// Offset 80, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.None, "extra sounds", "", "", "")]
		[TagStruct("masd")]
		public sound_response_extra_sounds_struct_block extra_sounds = new sound_response_extra_sounds_struct_block();
		
		// Offset 88, Size: 4
		[Padding(PaddingType.Padding, 4)]
		public Byte[] _padding5 = new Byte[4];
		
		// Offset 92, Size: 16
		[Padding(PaddingType.Padding, 16)]
		public Byte[] _padding6 = new Byte[16];
		
		// Offset 108, Size: 8
		[EditorMarkUp(EditorMarkUpFlags.None, "sound permutations", "", "", "")]
		public tag_block<sound_response_definition_block> sound_permutations = new tag_block<sound_response_definition_block>();
	}

}
#pragma warning restore 1591
