/*
 * Seven named values from 0 to 88, mostly eight apart, with a gap between 24 and 72.
 */
namespace Mutation.Halo.Geometry
{
	public enum DecoratorCachePrimaryLocatorBlockType
	{
		Placements = 0,
		DecalVertices = 8,
		DecalIndices = 16,
		DecalVertexBuffer = 24,
		SpriteVertices = 72,
		SpriteIndices = 80,
		SpriteVertexBuffer = 88
	}
}
