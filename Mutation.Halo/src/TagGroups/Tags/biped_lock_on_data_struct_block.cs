/*
 * Holds one lock-on record: a 32-bit flag set of targeting options and a float distance.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 8, 1, 4, 1)]
	public class biped_lock_on_data_struct_block
	{
		/// <summary>
		/// Bit flags combine: human targeting plus always-plasma gives 1 | 4 = 5, and bits above 2
		/// have no name here.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "locked by human targeting")]
			locked_by_human_targeting = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "locked by plasma targeting")]
			locked_by_plasma_targeting = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "always locked by plasma targeting")]
			always_locked_by_plasma_targeting = 1 << 2,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "flags")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "lock on distance")]
		public float lock_on_distance;

		/// <summary>
		/// Unlike the fields above, this field carries no EditorMarkUp attribute; its label is
		/// passed to its constructor.
		/// </summary>
		public Explanation _explanationField0 = new Explanation(name: "lock-on fields", explanation: "");
	}
}
