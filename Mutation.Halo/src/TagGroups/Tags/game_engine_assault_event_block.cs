#pragma warning disable CS1591

using System;

using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// game_engine_territories_event_block carries the same six definition arguments and matches
	/// this block field for field, type for type.
	/// </summary>
	[TagBlockDefinition(168, 540, 244, 0, 4, 128)]
	public class game_engine_assault_event_block
	{
		/// <summary>
		/// Only bit 0 (value 1) is named, and the Int16 backing makes the field two bytes wide.
		/// </summary>
		[Flags]
		public enum b_flags : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "quantity message")]
			quantity_message = 1 << 0
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "flags")]
		public b_flags flags;
		
		/// <summary>
		/// Seventeen events, numbered 0 to 16 with no gaps; a stored Int16 outside that range
		/// matches no member.
		/// </summary>
		public enum e_event : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "game start")]
			game_start = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb taken")]
			bomb_taken = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb dropped")]
			bomb_dropped = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb returned by player")]
			bomb_returned_by_player = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb returned by timeout")]
			bomb_returned_by_timeout = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb captured")]
			bomb_captured = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb new defensive team")]
			bomb_new_defensive_team = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb return faliure")]
			bomb_return_faliure = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "side switch tick")]
			side_switch_tick = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "side switch final tick")]
			side_switch_final_tick = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "side switch 30 seconds")]
			side_switch_30_seconds = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "side switch 10 seconds")]
			side_switch_10_seconds = 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb returned by defusing")]
			bomb_returned_by_defusing = 12,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb placed on enemy post")]
			bomb_placed_on_enemy_post = 13,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb arming started")]
			bomb_arming_started = 14,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb arming completed")]
			bomb_arming_completed = 15,
			[EditorMarkUp(EditorMarkUpFlags.None, "bomb contested")]
			bomb_contested = 16
		}
		
		/// <summary>
		/// Event, audience and sound are the three fields in this block marked BlockName.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "event")]
		public e_event @event;
		
		public enum e_audience : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "cause player")]
			cause_player = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause team")]
			cause_team = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect player")]
			effect_player = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect team")]
			effect_team = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "all")]
			all = 4
		}
		
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "audience")]
		public e_audience audience;
		
		/// <summary>
		/// Numbering starts with none at 0, so the shared names sit one higher than in e_audience:
		/// cause_player is 1 here but 0 there.
		/// </summary>
		public enum e_required_field : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause player")]
			cause_player = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause team")]
			cause_team = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect player")]
			effect_player = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect team")]
			effect_team = 4
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "required field")]
		public e_required_field required_field;
		/// <summary>
		/// This field is typed with e_required_field, not e_audience, so a stored 0 reads as none,
		/// and 4 reads as effect team rather than all.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "excluded audience")]
		public e_required_field excluded_audience;
		/// <summary>
		/// As an Int32 it holds whole seconds only; the unit comes from the markup's fourth
		/// argument.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "primary string duration", "", "seconds")]
		public Int32 primary_string_duration;
		[EditorMarkUp(EditorMarkUpFlags.None, "sound delay (announcer only)")]
		public float sound_delay__announcer_only;
		
		[Flags]
		public enum b_sound_flags : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "announcer sound")]
			announcer_sound = 1 << 0
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "sound flags")]
		public b_sound_flags sound_flags;
		
		/// <summary>
		/// The block's seven padding arrays total 56 bytes (2+2+2+28+2+4+16).
		/// </summary>
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding1 = new byte[2];
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding2 = new byte[2];
		/// <summary>
		/// Each of the three string ids starts from 0 converted to string_id, not from an
		/// unassigned field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "display string")]
		public string_id display_string = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "primary string")]
		public string_id primary_string = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "plural display string")]
		public string_id plural_display_string = (string_id)0;
		[Padding(type: PaddingType.Padding, size: 28)]
		public byte[] _padding3 = new byte[28];
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding4 = new byte[2];
		/// <summary>
		/// The reference is limited to the snd! group.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "sound")]
		[TagReference("snd!")]
		public TagReference sound = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "extra sounds")]
		[TagStruct("masd")]
		public sound_response_extra_sounds_struct_block extra_sounds = new sound_response_extra_sounds_struct_block();
		[Padding(type: PaddingType.Padding, size: 4)]
		public byte[] _padding5 = new byte[4];
		[Padding(type: PaddingType.Padding, size: 16)]
		public byte[] _padding6 = new byte[16];
		/// <summary>
		/// Each element is a sound_response_definition_block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sound permutations")]
		public tag_block<sound_response_definition_block> sound_permutations = new tag_block<sound_response_definition_block>();
	}
}
