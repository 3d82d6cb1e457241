/*
 * Declares a tag block for one grenade entry: a short maximum count, then tag references for the
 * throwing effect, equipment and projectile, with fixed padding arrays between some fields.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(44, 44, 68, 0, 4, 2)]
	public class grenades_block
	{
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum count", "", "", "")]
		public short maximum_count;
						/// <summary>
						/// The Padding attribute and the array both state 2 bytes, and the 16-byte
						/// pad below does the same; keep each pair equal when editing.
						/// </summary>
						[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "throwing effect", "", "", "")]
		[TagReference("effe")]
		public TagReference throwing_effect = new TagReference();
						[Padding(PaddingType.Padding, 16)]
		public byte[] _padding1 = new byte[16];
        [EditorMarkUp(EditorMarkUpFlags.None, "equipment", "", "", "")]
		[TagReference("eqip")]
		public TagReference equipment = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "projectile", "", "", "")]
		[TagReference("proj")]
		public TagReference projectile = new TagReference();

	}
}
