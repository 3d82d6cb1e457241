/*
 * Describes one vocalization entry as plain public fields plus nested enums, with no methods of
 * its own. Each enum member and field carries an EditorMarkUp attribute whose strings give the
 * editor label and, where filled in, a unit and a description, so the identifiers and the
 * displayed text can differ. Several fields reuse one enum type: the two glance fields share
 * e_glance_behavior, priority and overlap_priority share e_priority, and both emotion fields share
 * e_speaker_emotion. The two nested block lists start as new empty tag_block instances, and the
 * three string_id fields start at zero.
 */
using System;
using ImGuiNET;

using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The attribute attaches numeric parameters to the block type as constants, and nothing in
	/// this class reads them.
	/// </summary>
	[TagBlockDefinition(96, 468, 104, 1, 4, 500)]
	public class vocalization_definitions_block_5
	{
		/// <summary>
		/// Each member is a distinct power of two, so members combine with bitwise OR: immediate |
		/// cancel_low_priority gives 1 + 4 = 5, and a value of 0 means no flag is set. The uint
		/// backing leaves room for bits beyond the three named ones.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "immediate", "", "", "")]
			immediate = (1u << 0),
			[EditorMarkUp(EditorMarkUpFlags.None, "interrupt", "", "", "")]
			interrupt = (1u << 1),
			[EditorMarkUp(EditorMarkUpFlags.None, "cancel low priority", "", "", "")]
			cancel_low_priority = (1u << 2),
		}
		/// <summary>
		/// Values run from 0 to 15 without gaps and are stored as short. The same type also types
		/// overlap_priority, so adding or renumbering a member affects both fields.
		/// </summary>
		public enum e_priority : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "recall", "", "", "")]
			recall = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "idle", "", "", "")]
			idle = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "comment", "", "", "")]
			comment = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "idle_response", "", "", "")]
			idle_response = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "postcombat", "", "", "")]
			postcombat = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "combat", "", "", "")]
			combat = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "status", "", "", "")]
			status = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "respond", "", "", "")]
			respond = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "warn", "", "", "")]
			warn = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "act", "", "", "")]
			act = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "react", "", "", "")]
			react = 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "involuntary", "", "", "")]
			involuntary = 12,
			[EditorMarkUp(EditorMarkUpFlags.None, "scream", "", "", "")]
			scream = 13,
			[EditorMarkUp(EditorMarkUpFlags.None, "scripted", "", "", "")]
			scripted = 14,
			[EditorMarkUp(EditorMarkUpFlags.None, "death", "", "", "")]
			death = 15,
		}
		/// <summary>
		/// Shared by glance_behavior and glance_recipient_behavior. The zero member is displayed as
		/// "NONE" while its identifier is none.
		/// </summary>
		public enum e_glance_behavior : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "glance subject short", "", "", "")]
			glance_subject_short = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "glance subject long", "", "", "")]
			glance_subject_long = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "glance cause short", "", "", "")]
			glance_cause_short = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "glance cause long", "", "", "")]
			glance_cause_long = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "glance friend short", "", "", "")]
			glance_friend_short = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "glance friend long", "", "", "")]
			glance_friend_long = 6,
		}
		/// <summary>
		/// Three values stored as short, with 0 as none.
		/// </summary>
		public enum e_perception_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "speaker", "", "", "")]
			speaker = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "listener", "", "", "")]
			listener = 2,
		}
		/// <summary>
		/// Values 0 to 9 are stored in a short. Changing a member's number changes which name an
		/// existing stored number maps to.
		/// </summary>
		public enum e_max_combat_status : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "asleep", "", "", "")]
			asleep = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "idle", "", "", "")]
			idle = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "alert", "", "", "")]
			alert = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "active", "", "", "")]
			active = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "uninspected", "", "", "")]
			uninspected = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "definite", "", "", "")]
			definite = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "certain", "", "", "")]
			certain = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "visible", "", "", "")]
			visible = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "clear_los", "", "", "")]
			clear_los = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "dangerous", "", "", "")]
			dangerous = 9,
		}
		/// <summary>
		/// Labels such as "surprise-front" keep their hyphen for display, while the identifiers use
		/// an underscore because a hyphen cannot appear in a C# identifier.
		/// </summary>
		public enum e_animation_impulse : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "shakefist", "", "", "")]
			shakefist = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "cheer", "", "", "")]
			cheer = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "surprise-front", "", "", "")]
			surprise_front = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "surprise-back", "", "", "")]
			surprise_back = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "taunt", "", "", "")]
			taunt = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "brace", "", "", "")]
			brace = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "point", "", "", "")]
			point = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "hold", "", "", "")]
			hold = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "wave", "", "", "")]
			wave = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "advance", "", "", "")]
			advance = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "fallback", "", "", "")]
			fallback = 11,
		}
		/// <summary>
		/// Used for both speaker_emotion and listener_emotion. The values run from 0 for none to 13
		/// for pain, the last value.
		/// </summary>
		public enum e_speaker_emotion : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "asleep", "", "", "")]
			asleep = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "amorous", "", "", "")]
			amorous = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "happy", "", "", "")]
			happy = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "inquisitive", "", "", "")]
			inquisitive = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "repulsed", "", "", "")]
			repulsed = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "disappointed", "", "", "")]
			disappointed = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "shocked", "", "", "")]
			shocked = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "scared", "", "", "")]
			scared = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "arrogant", "", "", "")]
			arrogant = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "annoyed", "", "", "")]
			annoyed = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "angry", "", "", "")]
			angry = 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "pensive", "", "", "")]
			pensive = 12,
			[EditorMarkUp(EditorMarkUpFlags.None, "pain", "", "", "")]
			pain = 13,
		}
		/// <summary>
		/// Its ReadOnly markup flag sets it apart from the other fields, which all use None or
		/// BlockName.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "parent index", "", "", "")]
		public short parent_index;
		[EditorMarkUp(EditorMarkUpFlags.None, "priority", "", "", "")]
		public e_priority priority;
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "glance behavior", "", "how does the speaker of this vocalization direct his gaze?", "")]
		public e_glance_behavior glance_behavior;
		[EditorMarkUp(EditorMarkUpFlags.None, "glance recipient behavior", "", "how does someone who hears me behave?", "")]
		public e_glance_behavior glance_recipient_behavior;
		[EditorMarkUp(EditorMarkUpFlags.None, "perception type", "", "", "")]
		public e_perception_type perception_type;
		[EditorMarkUp(EditorMarkUpFlags.None, "max combat status", "", "", "")]
		public e_max_combat_status max_combat_status;
		[EditorMarkUp(EditorMarkUpFlags.None, "animation impulse", "", "", "")]
		public e_animation_impulse animation_impulse;
		/// <summary>
		/// Reuses e_priority, so it accepts the same sixteen values as priority, from none (0) to
		/// death (15).
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overlap priority", "", "", "")]
		public e_priority overlap_priority;
		/// <summary>
		/// Its unit is minutes, while the delay fields below use seconds, so a value of 2 here
		/// means two minutes, not two seconds.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sound repetition delay", "minutes", "Minimum delay time between playing the same permutation", "")]
		public float sound_repetition_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "allowable queue delay", "seconds", "How long to wait to actually start the vocalization", "")]
		public float allowable_queue_delay;
		/// <summary>
		/// The identifier pre_voc__delay has a double underscore where the label reads "pre voc.
		/// delay". Code refers to the identifier, and the editor shows the label.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "pre voc. delay", "seconds", "How long to wait to actually start the vocalization", "")]
		public float pre_voc__delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "notification delay", "seconds", "How long into the vocalization the AI should be notified", "")]
		public float notification_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "post voc. delay", "seconds", "How long speech is suppressed in the speaking unit after vocalizing", "")]
		public float post_voc__delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "repeat delay", "seconds", "How long before the same vocalization can be repeated", "")]
		public float repeat_delay;
		/// <summary>
		/// The markup gives its range as [0-1], but the float field does not clamp, so nothing in
		/// this class keeps values inside that range.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "weight", "[0-1]", "Inherent weight of this vocalization", "")]
		public float weight;
		/// <summary>
		/// Neither freeze time has a unit string, unlike the delays above, so the markup alone does
		/// not say what one unit of these values means.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "speaker freeze time", "", "speaker won't move for the given amount of time", "")]
		public float speaker_freeze_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "listener freeze time", "", "listener won't move for the given amount of time (from start of vocalization)", "")]
		public float listener_freeze_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "speaker emotion", "", "", "")]
		public e_speaker_emotion speaker_emotion;
		[EditorMarkUp(EditorMarkUpFlags.None, "listener emotion", "", "", "")]
		public e_speaker_emotion listener_emotion;
		[EditorMarkUp(EditorMarkUpFlags.None, "player skip fraction", "", "", "")]
		public float player_skip_fraction;
		[EditorMarkUp(EditorMarkUpFlags.None, "skip fraction", "", "", "")]
		public float skip_fraction;
		/// <summary>
		/// This is the only field here with the BlockName flag. Like the two string_id fields below
		/// it, it starts at (string_id)0.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "vocalization", "", "", "")]
		public string_id vocalization = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "parent vocalization", "", "", "")]
		public string_id parent_vocalization = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "Sample line", "", "", "")]
		public string_id sample_line = (string_id)0;
		/// <summary>
		/// Initialised to an empty tag_block, so a newly constructed entry holds a list object
		/// rather than null.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "reponses", "", "", "")]
		public tag_block<response_block> reponses = new tag_block<response_block>();
		/// <summary>
		/// This is the only field without EditorMarkUp. It is still created as an empty tag_block
		/// of g_null_block, so it is not null on a new instance.
		/// </summary>
		public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();
	}
}
