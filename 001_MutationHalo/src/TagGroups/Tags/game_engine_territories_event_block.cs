#pragma warning disable CS1591

using System;

using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(168, 540, 244, 0, 4, 128)]
	public class game_engine_territories_event_block
	{
		[Flags]
		public enum b_flags : Int16
		{
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "quantity message", description: "", defaultStr: "", possibleStr: "")]
			quantity_message = 1 << 0
		}
		
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "flags", description: "", defaultStr: "", possibleStr: "")]
		public b_flags flags;
		
		public enum e_event : Int16
		{
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "game start", description: "", defaultStr: "", possibleStr: "")]
			game_start = 0,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "territory control gained", description: "", defaultStr: "", possibleStr: "")]
			territory_control_gained = 1,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "territory contest lost", description: "", defaultStr: "", possibleStr: "")]
			territory_contest_lost = 2,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "all territories cntrld", description: "", defaultStr: "", possibleStr: "")]
			all_territories_cntrld = 3,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "team territory ctrl gained", description: "", defaultStr: "", possibleStr: "")]
			team_territory_ctrl_gained = 4,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "team territory ctrl lost", description: "", defaultStr: "", possibleStr: "")]
			team_territory_ctrl_lost = 5,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "team all territories cntrld", description: "", defaultStr: "", possibleStr: "")]
			team_all_territories_cntrld = 6
		}
		
		[EditorMarkUp(flags: EditorMarkUpFlags.BlockName, name: "event", description: "", defaultStr: "", possibleStr: "")]
		public e_event @event;
		
		public enum e_audience : Int16
		{
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "cause player", description: "", defaultStr: "", possibleStr: "")]
			cause_player = 0,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "cause team", description: "", defaultStr: "", possibleStr: "")]
			cause_team = 1,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "effect player", description: "", defaultStr: "", possibleStr: "")]
			effect_player = 2,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "effect team", description: "", defaultStr: "", possibleStr: "")]
			effect_team = 3,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "all", description: "", defaultStr: "", possibleStr: "")]
			all = 4
		}
		
		[EditorMarkUp(flags: EditorMarkUpFlags.BlockName, name: "audience", description: "", defaultStr: "", possibleStr: "")]
		public e_audience audience;
		
		public enum e_required_field : Int16
		{
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "NONE", description: "", defaultStr: "", possibleStr: "")]
			none = 0,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "cause player", description: "", defaultStr: "", possibleStr: "")]
			cause_player = 1,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "cause team", description: "", defaultStr: "", possibleStr: "")]
			cause_team = 2,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "effect player", description: "", defaultStr: "", possibleStr: "")]
			effect_player = 3,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "effect team", description: "", defaultStr: "", possibleStr: "")]
			effect_team = 4
		}
		
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "required field", description: "", defaultStr: "", possibleStr: "")]
		public e_required_field required_field;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "excluded audience", description: "", defaultStr: "", possibleStr: "")]
		public e_required_field excluded_audience;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "primary string duration", description: "seconds", defaultStr: "", possibleStr: "")]
		public Int32 primary_string_duration;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "sound delay (announcer only)", description: "", defaultStr: "", possibleStr: "")]
		public float sound_delay__announcer_only;
		
		[Flags]
		public enum b_sound_flags : Int16
		{
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "announcer sound", description: "", defaultStr: "", possibleStr: "")]
			announcer_sound = 1 << 0
		}
		
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "sound flags", description: "", defaultStr: "", possibleStr: "")]
		public b_sound_flags sound_flags;
		
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding1 = new byte[2];
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding2 = new byte[2];
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "display string", description: "", defaultStr: "", possibleStr: "")]
		public string_id display_string = (string_id)0;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "primary string", description: "", defaultStr: "", possibleStr: "")]
		public string_id primary_string = (string_id)0;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "plural display string", description: "", defaultStr: "", possibleStr: "")]
		public string_id plural_display_string = (string_id)0;
		[Padding(type: PaddingType.Padding, size: 28)]
		public byte[] _padding3 = new byte[28];
		[Padding(type: PaddingType.Padding, size: 2)]
		public byte[] _padding4 = new byte[2];
		[EditorMarkUp(flags: EditorMarkUpFlags.BlockName, name: "sound", description: "", defaultStr: "", possibleStr: "")]
		[TagReference(groupTags: "snd!")]
		public TagReference sound = new TagReference();
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "extra sounds", description: "", defaultStr: "", possibleStr: "")]
		[TagStruct(name: "masd")]
		public sound_response_extra_sounds_struct_block extra_sounds = new sound_response_extra_sounds_struct_block();
		[Padding(type: PaddingType.Padding, size: 4)]
		public byte[] _padding5 = new byte[4];
		[Padding(type: PaddingType.Padding, size: 16)]
		public byte[] _padding6 = new byte[16];
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "sound permutations", description: "", defaultStr: "", possibleStr: "")]
		public tag_block<sound_response_definition_block> sound_permutations = new tag_block<sound_response_definition_block>();
	}
}
