/*
 * Describes one vertex shader constant of a shader pass as plain public fields: a texture stage
 * used for scaling, a register bank and index, a component mask, and a string_id source parameter.
 * Each enum is backed by short and each field carries an EditorMarkUp attribute holding its
 * display label. The class has no methods, so all handling of these values happens in code that
 * reads those attributes and fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(12, 136, 12, 0, 4, 32)]
	public class shader_pass_vertex_shader_constant_block
	{
		/// <summary>
		/// Members take implicit values from 0, so none is 0 and stage N is stored as N + 1; for
		/// example stage_2 is 3. Inserting or reordering members would change what each stored
		/// number means.
		/// </summary>
		public enum e_scale_by_texture_stage : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none,
			[EditorMarkUp(EditorMarkUpFlags.None, "stage 0", "", "", "")]
			stage_0,
			[EditorMarkUp(EditorMarkUpFlags.None, "stage 1", "", "", "")]
			stage_1,
			[EditorMarkUp(EditorMarkUpFlags.None, "stage 2", "", "", "")]
			stage_2,
			[EditorMarkUp(EditorMarkUpFlags.None, "stage 3", "", "", "")]
			stage_3
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "scale by texture stage", "", "", "")]
		public e_scale_by_texture_stage scale_by_texture_stage;

		/// <summary>
		/// vn__0_15 is 0 and cn__0_12 is 1; the bracketed ranges appear only in the labels.
		/// </summary>
		public enum e_register_bank : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "Vn [0,15]", "", "", "")]
			vn__0_15,
			[EditorMarkUp(EditorMarkUpFlags.None, "Cn [0,12]", "", "", "")]
			cn__0_12
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "register bank", "", "", "")]
		public e_register_bank register_bank;

		/// <summary>
		/// A plain short with no range check in this class; nothing here ties it to the range shown
		/// in the chosen bank's label.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "register index", "", "", "")]
		public short register_index;

		/// <summary>
		/// Twenty-one members numbered 0 to 20 in declaration order: the single components x, y, z,
		/// w are 0 to 3, xyz_rgb__color is 4, and the three 3D affine rows end the list at 18, 19
		/// and 20.
		/// </summary>
		public enum e_component_mask : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "x (value)", "", "", "")]
			x__value,
			[EditorMarkUp(EditorMarkUpFlags.None, "y (value)", "", "", "")]
			y__value,
			[EditorMarkUp(EditorMarkUpFlags.None, "z (value)", "", "", "")]
			z__value,
			[EditorMarkUp(EditorMarkUpFlags.None, "w (value)", "", "", "")]
			w__value,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyz/rgb (color)", "", "", "")]
			xyz_rgb__color,
			[EditorMarkUp(EditorMarkUpFlags.None, "x (uniform scale)", "", "", "")]
			x__uniform_scale,
			[EditorMarkUp(EditorMarkUpFlags.None, "y (uniform scale)", "", "", "")]
			y__uniform_scale,
			[EditorMarkUp(EditorMarkUpFlags.None, "z (uniform scale)", "", "", "")]
			z__uniform_scale,
			[EditorMarkUp(EditorMarkUpFlags.None, "w (uniform scale)", "", "", "")]
			w__uniform_scale,
			[EditorMarkUp(EditorMarkUpFlags.None, "xy (2D scale)", "", "", "")]
			xy__2d_scale,
			[EditorMarkUp(EditorMarkUpFlags.None, "zw (2D scale)", "", "", "")]
			zw__2d_scale,
			[EditorMarkUp(EditorMarkUpFlags.None, "xy (2D translation)", "", "", "")]
			xy__2d_translation,
			[EditorMarkUp(EditorMarkUpFlags.None, "zw (2D translation)", "", "", "")]
			zw__2d_translation,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyzw (2D simple xform)", "", "", "")]
			xyzw__2d_simple_xform,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyw row1 (2D affine xform)", "", "", "")]
			xyw_row1__2d_affine_xform,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyw row2 (2D affine xform)", "", "", "")]
			xyw_row2__2d_affine_xform,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyz (3D scale)", "", "", "")]
			xyz__3d_scale,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyz (3D translation)", "", "", "")]
			xyz__3d_translation,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyzw row1 (3D affine xform)", "", "", "")]
			xyzw_row1__3d_affine_xform,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyzw row2 (3D affine xform)", "", "", "")]
			xyzw_row2__3d_affine_xform,
			[EditorMarkUp(EditorMarkUpFlags.None, "xyzw row3 (3D affine xform)", "", "", "")]
			xyzw_row3__3d_affine_xform
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "component mask", "", "", "")]
		public e_component_mask component_mask;

    /// <summary>
    /// Initialized from the integer 0, which relies on an implicit conversion to string_id.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "source parameter", "", "", "")]
    public string_id source_parameter = 0;
	}
}
