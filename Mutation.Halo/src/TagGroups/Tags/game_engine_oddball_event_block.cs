/*
 * Uses the same record layout as the king event block, and the two differ only in e_event, which
 * here holds game start plus ball events numbered 1 to 5. The fields carry data and attributes
 * only: fixed-length padding arrays sit between the value, string, sound and block fields, and the
 * reference, struct and block fields are created when the object is built. A parent table would
 * hold one instance per oddball event response.
 */
using System;
using System.Windows.Forms;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using GameToolsDotNet.IO;

namespace Mutation.Halo.TagGroups.Tags
{
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(168, 540, 244, 0, 0x4, 0x80)]
	public class game_engine_oddball_event_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "event", "", "", "")]
		public e_event @event;
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "audience", "", "", "")]
		public e_audience audience;
		[EditorMarkUp(EditorMarkUpFlags.None, "required field", "", "", "")]
		public e_required_field required_field;
		[EditorMarkUp(EditorMarkUpFlags.None, "excluded audience", "", "", "")]
		public e_required_field excluded_audience;
		[EditorMarkUp(EditorMarkUpFlags.None, "primary string duration", "seconds", "", "")]
		public System.Int32 primary_string_duration;
		[EditorMarkUp(EditorMarkUpFlags.None, "sound delay (announcer only)", "", "", "")]
		public float sound_delay__announcer_only;
		[EditorMarkUp(EditorMarkUpFlags.None, "sound flags", "", "", "")]
		public b_sound_flags sound_flags;
		/// <summary>
		/// Three separate 2-byte padding runs follow, 6 bytes in all. Each array is allocated at
		/// the length its Padding attribute states, so if one changes the other must change with
		/// it.
		/// </summary>
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding0 = new byte[0x2];
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding1 = new byte[0x2];
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding2 = new byte[0x2];
		[EditorMarkUp(EditorMarkUpFlags.None, "display string", "", "", "")]
		public Halo.TagGroups.FieldTypes.string_id display_string = new Halo.TagGroups.FieldTypes.string_id();
		[EditorMarkUp(EditorMarkUpFlags.None, "primary string", "", "", "")]
		public Halo.TagGroups.FieldTypes.string_id primary_string = new Halo.TagGroups.FieldTypes.string_id();
		[EditorMarkUp(EditorMarkUpFlags.None, "plural display string", "", "", "")]
		public Halo.TagGroups.FieldTypes.string_id plural_display_string = new Halo.TagGroups.FieldTypes.string_id();
		/// <summary>
		/// A 0x1C (28-byte) pad and a 2-byte pad lie between the plural string and the sound
		/// reference, 30 bytes together.
		/// </summary>
		[Padding(PaddingType.Padding, 0x1C)]
		public byte[] _padding3 = new byte[0x1C];
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding4 = new byte[0x2];
		/// <summary>
		/// The TagReference attribute gives the group code "snd!" for this reference. Like event
		/// and audience, this field is marked BlockName, while every other field uses None.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
		[TagReference("snd!")]
		public Halo.TagGroups.FieldTypes.TagReference sound = new Halo.TagGroups.FieldTypes.TagReference();
		/// <summary>
		/// An embedded struct, tagged "masd" by TagStruct, created as a single new object instead
		/// of being held as a tag_block of elements.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "extra sounds", "", "", "")]
		[TagStruct("masd")]
		public sound_response_extra_sounds_struct_block extra_sounds = new sound_response_extra_sounds_struct_block();
		/// <summary>
		/// These two pads add 4 + 0x10, or 20 bytes, before the permutation block.
		/// </summary>
		[Padding(PaddingType.Padding, 0x4)]
		public byte[] _padding5 = new byte[0x4];
		[Padding(PaddingType.Padding, 0x10)]
		public byte[] _padding6 = new byte[0x10];
		[EditorMarkUp(EditorMarkUpFlags.None, "sound permutations", "", "", "")]
		public Halo.TagGroups.FieldTypes.tag_block<sound_response_definition_block> sound_permutations = new Halo.TagGroups.FieldTypes.tag_block<sound_response_definition_block>();

		/// <summary>
		/// A short-backed flags enum with only bit 0x1 named, so any other set bit has no member
		/// name.
		/// </summary>
		[Flags()]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "quantity message", "", "", "")]
			quantity_message = 0x1,
		}

		/// <summary>
		/// Six codes run from 0 to 5. ball_tick is 5 here, while hill_tick is 3 in the king events,
		/// so the same number means a different event in each block.
		/// </summary>
		public enum e_event : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "game start", "", "", "")]
			game_start = 0x0,
			[EditorMarkUp(EditorMarkUpFlags.None, "ball spawned", "", "", "")]
			ball_spawned = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "ball picked up", "", "", "")]
			ball_picked_up = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "ball dropped", "", "", "")]
			ball_dropped = 0x3,
			[EditorMarkUp(EditorMarkUpFlags.None, "ball reset", "", "", "")]
			ball_reset = 0x4,
			[EditorMarkUp(EditorMarkUpFlags.None, "ball tick", "", "", "")]
			ball_tick = 0x5,
		}

		public enum e_audience : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
			cause_player = 0x0,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
			cause_team = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
			effect_player = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
			effect_team = 0x3,
			[EditorMarkUp(EditorMarkUpFlags.None, "all", "", "", "")]
			all = 0x4,
		}

		public enum e_required_field : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none = 0x0,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause player", "", "", "")]
			cause_player = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "cause team", "", "", "")]
			cause_team = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect player", "", "", "")]
			effect_player = 0x3,
			[EditorMarkUp(EditorMarkUpFlags.None, "effect team", "", "", "")]
			effect_team = 0x4,
		}

		[Flags()]
		public enum b_sound_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "announcer sound", "", "", "")]
			announcer_sound = 0x1,
		}
	}
}
