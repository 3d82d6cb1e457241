/*
 * One projected decal record: class, permutation and sprite index bytes, a position with left, up
 * and extents vectors, a previous position, and a decorator set index. Every field is editable,
 * unlike in the decorator group record.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(64U, 64, 64U, 0, 4, 32768U)]
	public class decorator_projected_decal_block
	{
		public decorator_projected_decal_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "decorator class", "", "", "")]
		public byte decorator_class;

		[EditorMarkUp(EditorMarkUpFlags.None, "decorator permutation", "", "", "")]
		public byte decorator_permutation;

		[EditorMarkUp(EditorMarkUpFlags.None, "sprite index", "", "", "")]
		public byte sprite_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
		public RealPoint3d position;

		[EditorMarkUp(EditorMarkUpFlags.None, "left", "", "", "")]
		public RealVector3d left;

		[EditorMarkUp(EditorMarkUpFlags.None, "up", "", "", "")]
		public RealVector3d up;

		[EditorMarkUp(EditorMarkUpFlags.None, "extents", "", "", "")]
		public RealVector3d extents;

		[EditorMarkUp(EditorMarkUpFlags.None, "previous position", "", "", "")]
		public RealPoint3d previous_position;

		/// <summary>
		/// Byte index into scenario_decorator_set_palette_entry_block. It defaults to 255 because a
		/// byte cannot hold -1, the same default that decorator_group_block uses.
		/// </summary>
		[BlockIndex("scenario_decorator_set_palette_entry_block", null, null)]
		[EditorMarkUp(EditorMarkUpFlags.None, "decorator set", "", "", "")]
		public byte decorator_set = 255;
	}
}
