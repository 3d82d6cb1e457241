/*
 * Declares a block whose entries each hold one model vertex. A vertex has a 3D position, three 3D
 * vectors for normal, tangent and binormal, and a 2D texture coordinate, all shown read-only in
 * the editor.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(56, 56, 56, 0, 4, 32768)]
	public class particle_model_vertices_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position", "", "", "")]
		public RealPoint3d position;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "normal", "", "", "")]
		public RealVector3d normal;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "tangent", "", "", "")]
		public RealVector3d tangent;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "binormal", "", "", "")]
		public RealVector3d binormal;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "texcoord", "", "", "")]
		public RealPoint2d texcoord;
	}
}
