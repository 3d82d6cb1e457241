/*
 * Describes one animation entry of an animation graph tag as a plain field layout, along with
 * small runtime types for bone playback. Attributes on animation_pool_block and
 * packed_data_sizes_struct_block set each field's editor label and its read-only or advanced
 * status, the block it indexes, its padding or data limit, and the engine version it belongs to.
 * packed_data_sizes_struct_block can total the byte sizes it records. AnimationPlaybackData keeps
 * timing for the selected animation and an array of BoneTransformationData, whose parentIndex
 * links let its two methods build a bone's values up to the root.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.HEK;
using SharpDX;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(108, 232, 124, 5, 4, 2048)]
	public class animation_pool_block
	{
		/// <summary>
		/// Each member is one distinct bit, and together they cover all eight bits of the byte, so
		/// values combine with bitwise OR.
		/// </summary>
		[Flags]
		public enum b_internal_flags : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "<unused0>!")]
			_unused0 = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "world relative")]
			world_relative = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "<unused1>!")]
			_unused1 = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "<unused2>!")]
			_unused2 = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "written to cache")]
			written_to_cache = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "compression disabled")]
			compression_disabled = 32,
			[EditorMarkUp(EditorMarkUpFlags.None, "old production checksum")]
			old_production_checksum = 64,
			[EditorMarkUp(EditorMarkUpFlags.None, "valid production checksum")]
			valid_production_checksum = 128,
		}

		[Flags]
		public enum b_production_flags : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "do not monitor changes")]
			do_not_monitor_changes = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "verify sound events")]
			verify_sound_events = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "do not inherit for player graphs")]
			do_not_inherit_for_player_graphs = 4,
		}

		/// <summary>
		/// Stored as a 16-bit short, but the members use only the seven lowest bits.
		/// </summary>
		[Flags]
		public enum b_playback_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "disable interpolation_in")]
			disable_interpolation_in = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable interpolation_out")]
			disable_interpolation_out = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable mode ik")]
			disable_mode_ik = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable weapon ik")]
			disable_weapon_ik = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable weapon aim/1st person")]
			disable_weapon_aim_1st_person = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable look screen")]
			disable_look_screen = 32,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable transition adjustment")]
			disable_transition_adjustment = 64,
		}

		/// <summary>
		/// Sequential values 0 to 5; current_compression uses this same enum, so the desired and
		/// current settings share one value set.
		/// </summary>
		public enum e_desired_compression : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "best score")]
			best_score,
			[EditorMarkUp(EditorMarkUpFlags.None, "best compression")]
			best_compression,
			[EditorMarkUp(EditorMarkUpFlags.None, "best accuracy")]
			best_accuracy,
			[EditorMarkUp(EditorMarkUpFlags.None, "best fullframe")]
			best_fullframe,
			[EditorMarkUp(EditorMarkUpFlags.None, "best small keyframe")]
			best_small_keyframe,
			[EditorMarkUp(EditorMarkUpFlags.None, "best large keyframe")]
			best_large_keyframe,
		}

		/// <summary>
		/// Values 0 to 3; the labels list which per-frame delta components each type holds, from
		/// none up to four.
		/// </summary>
		public enum e_frame_info_type : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "dx,dy")]
			dx_dy,
			[EditorMarkUp(EditorMarkUpFlags.None, "dx,dy,dyaw")]
			dx_dy_dyaw,
			[EditorMarkUp(EditorMarkUpFlags.None, "dx,dy,dz,dyaw")]
			dx_dy_dz_dyaw,
		}

		public enum e_type : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "base")]
			@base,
			[EditorMarkUp(EditorMarkUpFlags.None, "overlay")]
			overlay,
			[EditorMarkUp(EditorMarkUpFlags.None, "replacement")]
			replacement,
		}



		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node list checksum")]
		public int node_list_checksum;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "production checksum")]
		public int production_checksum;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "import_checksum")]
		public int import_checksum;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type")]
		public e_type type;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "frame info type")]
		public e_frame_info_type frame_info_type;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node count")]
		public byte node_count;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "frame count")]
		public short frame_count;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "internal flags")]
		public b_internal_flags internal_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "production flags")]
		public b_production_flags production_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "playback flags")]
		public b_playback_flags playback_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "desired compression")]
		public e_desired_compression desired_compression;
		/// <summary>
		/// Takes the same six values as desired_compression, but it is read-only in the editor
		/// while desired_compression stays editable.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "current compression")]
		public e_desired_compression current_compression;
		[EditorMarkUp(EditorMarkUpFlags.None, "weight")]
		public float weight;
		/// <summary>
		/// This field and the three parent graph fields after it carry an EngineVersion attribute,
		/// which ties them to that single engine version, and they appear in the advanced group.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "parent graph index")]
		[EngineVersion(EngineVersion.Halo2Xbox)]
		public int parent_graph_index;
		[BlockIndex("animation_graph_raw_data_block")]
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "parent graph block index")]
		[EngineVersion(EngineVersion.Halo2Xbox)]
		public int parent_graph_block_index;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "parent graph block offset")]
		[EngineVersion(EngineVersion.Halo2Xbox)]
		public int parent_graph_block_offset;
		[BlockIndex("animation_graph_starting_point_block")]
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "parent graph starting point index")]
		[EngineVersion(EngineVersion.Halo2Xbox)]
		public short parent_graph_starting_point_index;
		[EditorMarkUp(EditorMarkUpFlags.None, "loop frame index")]
		public short loop_frame_index;

		/// <summary>
		/// NonTagField marks both AnimationData members as state kept beside the tag fields rather
		/// than as part of them; each entry gets its own new instance.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonTagField)]
		public AnimationData staticAnimationData = new AnimationData();
		[TagFieldFlags(TagFieldFlags.NonTagField)]
		public AnimationData animatedAnimationData = new AnimationData();

		/// <summary>
		/// BlockName makes this string_id the label shown for the entry; the literal 0 compiles
		/// only because the type converts implicitly from int.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName | EditorMarkUpFlags.ReadOnly, "name")]
		public string_id name = 0;
		/// <summary>
		/// Defaults to 0xFF, the largest byte value, rather than 0, so a new entry does not index
		/// the first blend screen.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "blend screen")]
		[BlockIndex("animation_blend_screen_block")]
		public byte blend_screen = 0xFF;
		/// <summary>
		/// Both links into this same pool start at -1, below any valid index, so a new entry refers
		/// to no other animation until one is set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced | EditorMarkUpFlags.ReadOnly, "parent animation")]
		[BlockIndex("animation_pool_block")]
		public short parent_animation = -1;
		[EditorMarkUp(EditorMarkUpFlags.Advanced | EditorMarkUpFlags.ReadOnly, "next animation")]
		[BlockIndex("animation_pool_block")]
		public short next_animation = -1;
		/// <summary>
		/// HEKTagOnly limits these bytes to the HEK tag form; the array length matches the Padding
		/// size of 2.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.HEKTagOnly)]
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		/// <summary>
		/// Raw packed animation bytes, limited through the TagData attribute named
		/// k_max_animation_data_size; data_sizes below can total the sizes of the parts they hold.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced | EditorMarkUpFlags.ReadOnly, "animation data")]
		[TagData(33724160, 16, "k_max_animation_data_size")]
		public TagData animation_data = new TagData();
		[EditorMarkUp(EditorMarkUpFlags.Advanced | EditorMarkUpFlags.ReadOnly, "data sizes")]
		[TagStruct("apds")]
		public packed_data_sizes_struct_block data_sizes = new packed_data_sizes_struct_block();
		/// <summary>
		/// Each event list is a tag_block of its own element type, created empty so an entry with
		/// no events still has a non-null block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "frame events", "", "", "ABCDCC")]
		public tag_block<animation_frame_event_block> frame_events = new tag_block<animation_frame_event_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "sound events", "", "", "ABCDCC")]
		public tag_block<animation_sound_event_block> sound_events = new tag_block<animation_sound_event_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "effect events", "", "", "ABCDCC")]
		public tag_block<animation_effect_event_block> effect_events = new tag_block<animation_effect_event_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "object-space parent nodes", "", "", "ABCDCC")]
		public tag_block<object_space_node_data_block> object_space_parent_nodes = new tag_block<object_space_node_data_block>();
	}

	[TagBlockDefinition(16, 16, 16, 0, 4, 1)]
	public class packed_data_sizes_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "static flag data size")]
		public byte static_flag_data_size;
		/// <summary>
		/// These unnamed fields have no editor label, yet GetTotalSize still adds them in.
		/// </summary>
		public byte _noNameField0;
		public short _noNameField1;
		public short _noNameField2;
		[EditorMarkUp(EditorMarkUpFlags.None, "static data size")]
		public short static_data_size;
		public int _noNameField3;
		[EditorMarkUp(EditorMarkUpFlags.None, "animated data size")]
		public int animated_data_size;

		/// <summary>
		/// Adds all seven size fields, named and unnamed, with the byte and short fields widened to
		/// int before the sum. For example, static_flag_data_size 4, static_data_size 12 and
		/// animated_data_size 100 with the rest at 0 give 116. A negative short lowers the total.
		/// </summary>
		public int GetTotalSize()
		{
			return static_flag_data_size + _noNameField0 + _noNameField1 + _noNameField2 + _noNameField3 + static_data_size + animated_data_size;
		}
	}

	/// <summary>
	/// The interpolated values start as zero translation, identity rotation and unit scale, so a
	/// bone that is never updated adds no offset and no turn.
	/// </summary>
	public class BoneTransformationData
	{
		/// <summary>
		/// Index of the parent within the same boneTransformations array, or -1 for a root; both
		/// methods of AnimationPlaybackData stop recursing at -1.
		/// </summary>
		public short parentIndex;
		public Vector3 defaultTranslation;
		public Quaternion defaultRotation;
		public Matrix transformationMatrix;
		public Vector3 interpolatedTranslation = Vector3.Zero;
		public Quaternion interpolatedRotation = Quaternion.Identity;
		public float interpolatedScale = 1.0f;
	}
	/// <summary>
	/// All timing values are floats, including frame count and current frame, so fractional frames
	/// can be held; the playback rate starts at 1.
	/// </summary>
	public class AnimationPlaybackData
	{
		public int selectedAnimation;
		public float animationPlaybackRate = 1.0f;
		public float animationTimePerFrame;
		public float animationTotalTime;
		public float animationCurrentTime;
		public float animationFrameCount;
		public float animationCurrentFrame;
		public BoneTransformationData[] boneTransformations;

		/// <summary>
		/// Adds interpolatedTranslation of the bone to that of each ancestor. For bone 2 with
		/// parent 1, whose parent 0 has parent -1, the result is t2 + t1 + t0. Only translations
		/// are summed; no parent rotation is applied. Every index in the chain must lie inside
		/// boneTransformations, and the chain must reach -1, because a cycle would recurse until
		/// the stack overflows.
		/// </summary>
		public Vector3 GetBonePosition(int index)
		{
			if (boneTransformations[index].parentIndex != -1)
				return boneTransformations[index].interpolatedTranslation + GetBonePosition(boneTransformations[index].parentIndex);
			return boneTransformations[index].interpolatedTranslation;
		}

		/// <summary>
		/// Builds the bone's matrix up to the root. Under the SharpDX row-vector convention, bone *
		/// parent applies the bone's own matrix first, so bone 2 under 1 under 0 gives M2 * M1 *
		/// M0. The same index and chain rules as GetBonePosition apply.
		/// </summary>
		public Matrix GetBoneTransformationMatrix(int index)
		{
			if (boneTransformations[index].parentIndex != -1)
				return boneTransformations[index].transformationMatrix * GetBoneTransformationMatrix(boneTransformations[index].parentIndex);
			return boneTransformations[index].transformationMatrix;
		}
	}
}
