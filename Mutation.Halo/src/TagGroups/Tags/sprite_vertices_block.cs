/*
 * One read-only sprite vertex: a position, offset and axis vectors, one texture coordinate and an
 * RGB colour, in stored order. Unlike the decal vertex, it has a single texcoord plus two
 * direction vectors.
 */
using GameToolsDotNet.IO;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(48U, 48, 48U, 0, 4, 65536U)]
	public class sprite_vertices_block
	{
		public sprite_vertices_block()
		{
		}

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position", "", "", "")]
		public RealPoint3d position;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "offset", "", "", "")]
		public RealVector3d offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "axis", "", "", "")]
		public RealVector3d axis;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "texcoord", "", "", "")]
		public RealPoint2d texcoord;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "color", "", "", "")]
		public ColorRgb color;
	}
}
