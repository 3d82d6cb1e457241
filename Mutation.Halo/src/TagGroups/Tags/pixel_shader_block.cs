/*
 * Defines the pixel shader tag as a single root block bound to the "pixl" group. The block holds
 * four padding bytes followed by a compiled_shader data field, whose attribute sets a maximum size
 * of 4096 and an alignBits value of 4.
 */
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

using TagData                             = Mutation.Halo.TagGroups.FieldTypes.TagData;
using TagReference                        = Mutation.Halo.TagGroups.FieldTypes.TagReference;
using Explanation                         = Mutation.Halo.TagGroups.FieldTypes.Explanation;

namespace Mutation.Halo.TagGroups.Tags
{
	#region [[ BLOCKS ]] _______________________________________________________

	[TagGroupDefinition(12, 12, 24, 0, "pixl", "", "pixel_shader")]
	[TagBlockDefinition(12, 12, 24, 0, 4, 1)]
	public class pixel_shader_block : TagInstance
	{
		#region ** Data **

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "compiled_shader")]
		[TagData(maxSize: 4096, alignBits: 4, comment: "c_pixel_shader_definition::k_maximum_pixel_shader_size")]
		public TagData compiled_shader = new TagData();

		#endregion
	}

	#endregion
}
