/*
 * One named value, PcaData, equal to zero.
 */
namespace Mutation.Halo.Geometry
{
	public enum RenderModelPRTBlockType
	{
		PcaData = 0
	}
}
