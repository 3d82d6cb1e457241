/*
 * Declares the point_physics tag layout as plain fields, with attributes carrying the group tag,
 * block limits, editor labels and padding sizes. The block allows at most one element, the root,
 * and has no parent group.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	// Group identifiers
	[TagGroupDefinition(
		64,         //
		64,         //
		64,         //
		0,          //
		"pphy",     // group tag
		"",         // parent tag, none
		"point_physics" // group name
	)]
	[TagBlockDefinition(
		64,         //
		64,         //
		64,         //
		0x00000000, // block flags
		 4,         // packing alignment
		 1          // maximum element count, 1 for root block
	)]
	public class point_physics_block : TagInstance
	{
		#region Fields
		#region Flags
		/// <summary>
		/// Each member is a single bit, so values combine; for example collides_with_structures |
		/// no_gravity gives 2 | 32 = 34.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			/// <summary>
			/// Bit 0 is labelled UNUSED in the editor but still holds its place in the mask.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "UNUSED", "", "", "")]
			unused = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "collides with structures", "", "", "")]
			collides_with_structures = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "collides with water surface", "", "", "")]
			collides_with_water_surface = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "uses simple wind", "", "the wind on this point won't have high-frequency variations", "")]
			uses_simple_wind = 1 << 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "uses damped wind", "", "the wind on this point will be artificially slow", "")]
			uses_damped_wind = 1 << 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "no gravity", "", "the point is not affected by gravity", "")]
			no_gravity = 1 << 5,
		}
		#endregion

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		/// <summary>
		/// Measured in g/mL, the same units as the reference table in the explanation field below.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "density", "g/mL", "", "")]
		public float density = 0;

		[EditorMarkUp(EditorMarkUpFlags.None, "air friction", "", "", "")]
		public float air_friction = 0;

		[EditorMarkUp(EditorMarkUpFlags.None, "water friction", "", "", "")]
		public float water_friction = 0;

		[EditorMarkUp(EditorMarkUpFlags.None, "surface friction", "", "when hitting the ground or interior, percentage of velocity lost in one collision", "")]
		public float surface_friction = 0;

		/// <summary>
		/// The editor text gives a range of 0.0 to 1.0, and the field starts at 0, the no-bounce
		/// end.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "elasticity", "", "0.0 is inelastic collisions (no bounce) 1.0 is perfectly elastic (reflected velocity equals incoming velocity)", "")]
		public float elasticity = 0;
		#endregion

		/// <summary>
		/// The attribute size 0x1C, which is 28 bytes, equals the array length, and the two are
		/// kept equal.
		/// </summary>
		[Padding(PaddingType.Padding, 0x1C)]
		public byte[] _padding0 = new byte[0x1C];
		
		/// <summary>
		/// Twelve more reserved bytes follow, again sized the same in both the attribute and the
		/// array.
		/// </summary>
		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding1 = new byte[12];


		/// <summary>
		/// Reference text for picking a density value; for example 0.24 is cork, lighter than water
		/// at 1.0.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Densities (g/mL)", "air        0.0011 (g/mL)\n" +
																					"snow       0.128\n" +
																					"cork       0.24\n" +
																					"cedar      0.43\n" +
																					"oak        0.866\n" +
																					"ice        0.897\n" +
																					"water      1.0\n" +
																					"soil       1.1\n" +
																					"cotton     1.491\n" +
																					"dry earth  1.52\n" +
																					"sand       1.7\n" +
																					"granite    2.4\n" +
																					"glass      2.5\n" +
																					"iron       7.65\n" +
																					"steel      7.77\n" +
																					"lead       11.37\n" +
																					"uranium    18.74\n" +
																					"gold       19.3\n");
	}
}
