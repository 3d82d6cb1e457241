/*
 * Hit kinds numbered 0 to 3, and test options for collision queries. The option values are single
 * bits spread across a uint, and bit 1 is unassigned.
 */
using System;

namespace Mutation.Halo.TagGroups.Code.Misc;

public enum CollisionHitType
{
	None,
	StructureBsp,
	BspInstancedGeometry,
	Object
};

public enum CollisionTestFlags : uint
{
	TestStructureBsp = 0x1,
	BspCollision = TestStructureBsp,
	//vehicle/object collision flags don't exist in halo 2

	TestInstancedGeometryInstances = 0x4,
	InstancedGeometryCollision = TestInstancedGeometryInstances,
	FrontFacingSurfaces = 0x00800000,
	BackFacingSurfaces = 0x01000000,
	IgnoreTwoSidedSurfacs = 0x02000000,
	IgnoreInvisibleSurfaces = 0x04000000,
	IgnoreBreakableSurfaces = 0x08000000,
	AllowEarlyOut = 0x10000000,
	/// <summary>
	/// Asked for by the AI sector lookup; the bsp hit test has no option for it, so it is not passed on.
	/// </summary>
	EvaluateBinarySTPlaneTests = 0x20000000,
	RequireInstanceGeometryHasPathfindingReference = 0x40000000,
	/// <summary>
	/// This is bit 31, which fits only because the enum's base type is uint.
	/// </summary>
	IgnoreNullMaterialSurfaces = 0x80000000,

	// The names the spawn tool tests with. The structure collision and the bsp test are the structure
	// bsp bit, and everything is the structure bsp and its instances.
	HitTestIncludeCollision = TestStructureBsp,
	TestBsp = TestStructureBsp,
	IncludeAll = TestStructureBsp | TestInstancedGeometryInstances,
	/// <summary>
	/// Asked for by the spawn tool; the bsp hit test has no portal, seam or large collidable surfaces and
	/// always fills its result, so these are not passed on.
	/// </summary>
	HitTestIncludePortals = 0x8,
	HitTestIncludeSeams = 0x10,
	IgnoreLargeCollidable = 0x20,
	FillBspHitResult = 0x40
};
