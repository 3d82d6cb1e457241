/*
 * Describes the crate tag as a subclass of object_block that adds a short of flags with one named
 * bit. Padding arrays of 2 and 124 bytes follow, each sized to match its Padding attribute.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(192, 316, 260, 0, "bloc", "obje", "crate")]
	[TagBlockDefinition(192, 316, 260, 0, 4, 1)]
	public class crate_block : object_block { 
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "does not block AOE", "", "", "")]
			does_not_block_aoe = 1,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[Padding(PaddingType.Useless, 124)]
		public byte[] _padding1 = new byte[124];
	}
}
