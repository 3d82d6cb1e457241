/*
 * Defines the looping sound tag: a flag word and float timing fields, two tag references, and two
 * lists whose element types are looping_sound_track_block and looping_sound_detail_block. The
 * remastered reference is limited to lsnd, the same ShortName this tag group declares, so one
 * looping sound can point to another. Lists and references are created in their initializers, so a
 * new instance holds fresh TagReference objects and empty blocks, never nulls.
 */
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Unlike the other groups shown, this one has version 3, and the TagBlockDefinition repeats
	/// that 3 along with the three sizes.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagGroupDefinition(44, 44, 76, 3, "lsnd", "", "sound_looping")]
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(44, 44, 76, 3, 4, 1)]
	public class sound_looping_block : TagInstance
	{
		/// <summary>
		/// Eight single-bit flags in a uint, from 1 to 128. For example, a stored 6 means
		/// not_a_loop plus stops_music. Any bit above 128 has no named member.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "deafening to AIs", "", "when used as a background stereo track, causes nearby AIs to be unable to hear")]
			deafening_to_ais = 1u,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "not a loop", "", "this is a collection of permutations strung together that should play once then stop.")]
			not_a_loop = 2u,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "stops music", "", "all other music loops will stop when this one starts.")]
			stops_music = 4u,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "always spatialize", "", "always play as 3d sound, even in first person")]
			always_spatialize = 8u,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "synchronize playback", "", "synchronizes playback with other looping sounds attached to the owner of this sound")]
			synchronize_playback = 16u,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "synchronize tracks")]
			synchronize_tracks = 32u,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "fake spatialization with distance")]
			fake_spatialization_with_distance = 64u,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "combine all 3d playback")]
			combine_all_3d_playback = 128u
		}

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "flags")]
		public b_flags flags;

		/// <summary>
		/// A time in seconds, per its markup. It is a plain float with no bounds set here.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "robin\'s music time", " seconds")]
		public float marty_s_music_time;

		/// <summary>
		/// An unlabeled float with no EditorMarkUp. It sits between the labeled time and the
		/// reference, so it must stay in place to keep the layout.
		/// </summary>
		public float _noNameField0;

		/// <summary>
		/// Limited to tags of the lsnd group and flagged HEKTagOnly. It starts as a new
		/// TagReference rather than null.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "remastered looping sound")]
		[global::Mutation.Halo.TagGroups.Attributes.TagReference("lsnd")]
		[global::Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(global::Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
		public global::Mutation.Halo.TagGroups.FieldTypes.TagReference remastered_looping_sound = new global::Mutation.Halo.TagGroups.FieldTypes.TagReference();

		/// <summary>
		/// Eight bytes of padding. The array length has to keep matching PaddingSize.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.Padding(global::Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 8)]
		public byte[] _padding0 = new byte[8];

		/// <summary>
		/// An unlabeled reference. Its TagReference attribute passes four asterisks where the one
		/// above passes the group name lsnd.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.TagReference("****")]
		public global::Mutation.Halo.TagGroups.FieldTypes.TagReference _noNameField1 = new global::Mutation.Halo.TagGroups.FieldTypes.TagReference();

		/// <summary>
		/// A list of looping_sound_track_block elements. It starts empty, so a new looping sound
		/// has no tracks until some are added.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "tracks", "", "tracks play in parallel and loop continuously for the duration of the looping sound.")]
		public global::Mutation.Halo.TagGroups.FieldTypes.tag_block<looping_sound_track_block> tracks = new global::Mutation.Halo.TagGroups.FieldTypes.tag_block<looping_sound_track_block>();

		/// <summary>
		/// Random detail sounds, held separately from the tracks. This list also starts empty.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "detail sounds", "", "detail sounds play at random throughout the duration of the looping sound.")]
		public global::Mutation.Halo.TagGroups.FieldTypes.tag_block<looping_sound_detail_block> detail_sounds = new global::Mutation.Halo.TagGroups.FieldTypes.tag_block<looping_sound_detail_block>();

		public sound_looping_block()
		{
		}
	}
}
