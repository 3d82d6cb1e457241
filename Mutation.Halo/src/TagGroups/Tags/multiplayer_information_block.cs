/*
 * Declares a tag block that mixes tag references with nested tag_block lists for vehicles, sounds
 * and per-game-type event definitions. Every reference and list field is initialized to a new
 * instance, so a freshly built block has no null members. A 40-byte padding array separates the
 * in-game text reference from the event lists.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(152, 152, 232, 0, 4, 1)]
	public class multiplayer_information_block
	{
        [EditorMarkUp(EditorMarkUpFlags.None, "flag", "", "", "")]
		[TagReference("item")]
		public TagReference flag = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "unit", "", "", "")]
		[TagReference("unit")]
		public TagReference unit = new TagReference();
        /// <summary>
        /// This nested list holds vehicles_block1 entries and is created with the parameterless
        /// tag_block constructor.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicles", "", "", "")]
		public tag_block<vehicles_block1> vehicles = new tag_block<vehicles_block1>();
        [EditorMarkUp(EditorMarkUpFlags.None, "hill shader", "", "", "")]
		[TagReference("shad")]
		public TagReference hill_shader = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "flag shader", "", "", "")]
		[TagReference("shad")]
		public TagReference flag_shader = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "ball", "", "", "")]
		[TagReference("item")]
		public TagReference ball = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "sounds", "", "", "")]
		public tag_block<sounds_block1> sounds = new tag_block<sounds_block1>();
        [EditorMarkUp(EditorMarkUpFlags.None, "in game text", "", "", "")]
		[TagReference("unic")]
		public TagReference in_game_text = new TagReference();
						/// <summary>
						/// The Padding attribute and the array both state 40 bytes, so they must
						/// agree if either is changed.
						/// </summary>
						[Padding(PaddingType.Padding, 40)]
		public byte[] _padding0 = new byte[40];
        [EditorMarkUp(EditorMarkUpFlags.None, "general events", "", "", "")]
		public tag_block<game_engine_general_event_block> general_events = new tag_block<game_engine_general_event_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "slayer events", "", "", "")]
		public tag_block<game_engine_slayer_event_block> slayer_events = new tag_block<game_engine_slayer_event_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "ctf events", "", "", "")]
		public tag_block<game_engine_ctf_event_block> ctf_events = new tag_block<game_engine_ctf_event_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "oddball events", "", "", "")]
		public tag_block<game_engine_oddball_event_block> oddball_events = new tag_block<game_engine_oddball_event_block>();
		/// <summary>
		/// This unnamed g_null_block list is the only list here without an EditorMarkUp attribute,
		/// and it sits between the oddball and king event lists.
		/// </summary>
		public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "king events", "", "", "")]
		public tag_block<game_engine_king_event_block> king_events = new tag_block<game_engine_king_event_block>();

	}
}
