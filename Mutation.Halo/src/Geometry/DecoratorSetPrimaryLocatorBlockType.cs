/*
 * One named value, Vertices, equal to zero.
 */
namespace Mutation.Halo.Geometry
{
	public enum DecoratorSetPrimaryLocatorBlockType
	{
		Vertices = 0
	}
}
