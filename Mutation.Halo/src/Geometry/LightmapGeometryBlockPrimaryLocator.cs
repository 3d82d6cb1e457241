/*
 * One named value, VertexBuffers, equal to zero.
 */
namespace Mutation.Halo.Geometry
{
	public enum LightmapGeometryBlockPrimaryLocator
	{
		VertexBuffers = 0
	}
}
