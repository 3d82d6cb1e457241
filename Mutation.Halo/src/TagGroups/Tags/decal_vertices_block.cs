/*
 * One read-only decal vertex: a 3D position, two 2D texture coordinates and an RGB colour,
 * declared in stored order. The constructor sets nothing, so every field starts at its default
 * value.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(32U, 32, 32U, 0, 4, 65536U)]
	public class decal_vertices_block
	{
		public decal_vertices_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position", "", "", "")]
		public RealPoint3d position;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "texcoord 0", "", "", "")]
		public RealPoint2d texcoord_0;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "texcoord 1", "", "", "")]
		public RealPoint2d texcoord_1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "color", "", "", "")]
		public ColorRgb color;
	}
}
