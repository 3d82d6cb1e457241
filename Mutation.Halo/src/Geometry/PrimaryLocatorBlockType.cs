/*
 * Eleven named values ascending from 0 to 100, unevenly spaced, so each is set explicitly.
 */
namespace Mutation.Halo.Geometry
{
	public enum PrimaryLocatorBlockType
	{
		Parts = 0,
		Subparts = 8,
		VisibilityBounds = 16,
		StripIndices = 32,
		VisibilityMoppCode = 40,
		MoppReorderTable = 48,
		VertexBuffers = 56,
		RawPoints = 68,
		RigidPointGroups = 84,
		VertexPointIndices = 92,
		NodeMap = 100
	}
}
