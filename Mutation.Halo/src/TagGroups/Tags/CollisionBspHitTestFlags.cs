/*
 * The same names as CollisionTestFlags but on different bits, with FrontFacingSurfaces at 1
 * instead of 0x00800000, so conversion needs a mapping.
 */
namespace Mutation.Halo.TagGroups.Tags;

public enum CollisionBspHitTestFlags
	: int
{
	FrontFacingSurfaces = 1 << 0,
	BackFacingSurfaces = 1 << 1,
	IgnoreTwoSidedSurfacs = 1 << 2,
	IgnoreInvisibleSurfaces = 1 << 3,
	IgnoreBreakableSurfaces = 1 << 4,
	AllowEarlyOut = 1 << 5,
	IgnoreNullMaterialSurfaces = 1 << 19
}
