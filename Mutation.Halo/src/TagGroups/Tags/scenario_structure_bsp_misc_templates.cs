/*
 * Describes the spherical-harmonic lighting sample points for one structure BSP: the outer block
 * names its bsp and owns a nested list of point entries, and each point entry holds only a
 * position. The nested list field is the only link between the two classes.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	#region Spherical Harmonic Lighting
	//scenario_structure_bsp_spherical_harmonic_lighting_block
	#region scenario_structure_bsp_spherical_harmonic_lighting_block
	[TagBlockDefinition(16, 16, 28, 0, 4, 16)]
	public class scenario_structure_bsp_spherical_harmonic_lighting_block
	{
		[EditorMarkUp(EditorMarkUpFlags.BlockName | EditorMarkUpFlags.ReadOnly, "bsp")]
		[TagReference("sbsp")]
		public TagReference bsp = new TagReference();

		/// <summary>
		/// Starts as an empty block instead of null, so code reading a new entry sees zero points
		/// rather than a missing list.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "lighting points")]
		public tag_block<scenario_spherical_harmonic_lighting_point> lighting_points = new tag_block<scenario_spherical_harmonic_lighting_point>();
	}

	[TagBlockDefinition(12, 12, 12, 0, 4, 32768)]
	public class scenario_spherical_harmonic_lighting_point
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "position")]
		public RealPoint3d position;
	}
	#endregion scenario_structure_bsp_spherical_harmonic_lighting_block
	#endregion Spherical Harmonic Lighting

}
