/*
 * Tag block element made of a three-component real vector plus a separate float w, which the
 * editor shows as two fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(16, 16, 16, 0, 4, 1024)]
	public class real_vector4d_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "vector3", "", "", "")]
		public RealVector3d vector3;

		[EditorMarkUp(EditorMarkUpFlags.None, "w", "", "", "")]
		public float w;
	}
}
