/*
 * Defines a postprocessed shader as a shader template datum index followed by fifteen tag blocks,
 * each created at construction so that a new definition already has every collection. Several
 * blocks share element types. Layers and passes both use tag_block_index_block. Old levels of
 * detail uses shader_postprocess_level_of_detail_block, whose children are full tag blocks,
 * whereas the new level of detail element holds only flags and an index struct. The property
 * blocks hold plain values, and most other element types hold indices or index structs.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(124, 124, 184, 0, 4, 1)]
	public class shader_postprocess_definition_new_block
	{
		/// <summary>
		/// Starts with every bit set rather than zero, and carries the same postprocessed datum
		/// special case as the bitmap group field of the bitmap elements.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "shader template index", "", "", "")]
		[HEKSpecialCaseAttribute(HEKSpecialCase.PostprocessedDatumIndex)]
		public datum_index shader_template_index = unchecked((datum_index)0xFFFFFFFF);

		[EditorMarkUp(EditorMarkUpFlags.None, "bitmaps", "", "", "")]
		public tag_block<shader_postprocess_bitmap_new_block> bitmaps = new tag_block<shader_postprocess_bitmap_new_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "pixel constants", "", "", "")]
		public tag_block<pixel32_block> pixel_constants = new tag_block<pixel32_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "vertex constants", "", "", "")]
		public tag_block<real_vector4d_block> vertex_constants = new tag_block<real_vector4d_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "levels of detail", "", "", "")]
		public tag_block<shader_postprocess_level_of_detail_new_block> levels_of_detail = new tag_block<shader_postprocess_level_of_detail_new_block>();

		/// <summary>
		/// Layers and passes share tag_block_index_block as their element type, so a change to that
		/// type affects both blocks.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "layers", "", "", "")]
		public tag_block<tag_block_index_block> layers = new tag_block<tag_block_index_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "passes", "", "", "")]
		public tag_block<tag_block_index_block> passes = new tag_block<tag_block_index_block>();

		/// <summary>
		/// Each element holds five index structs: bitmap transforms, render states, texture states,
		/// pixel constants and vertex constants.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "implementations", "", "", "")]
		public tag_block<shader_postprocess_implementation_new_block> implementations = new tag_block<shader_postprocess_implementation_new_block>();

		/// <summary>
		/// Each element holds a time period, input and range string ids, and a scalar function
		/// struct.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "overlays", "", "", "")]
		public tag_block<shader_postprocess_overlay_new_block> overlays = new tag_block<shader_postprocess_overlay_new_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "overlay references", "", "", "")]
		public tag_block<shader_postprocess_overlay_reference_new_block> overlay_references = new tag_block<shader_postprocess_overlay_reference_new_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "animated parameters", "", "", "")]
		public tag_block<shader_postprocess_animated_parameter_new_block> animated_parameters = new tag_block<shader_postprocess_animated_parameter_new_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "animated parameter references", "", "", "")]
		public tag_block<shader_postprocess_animated_parameter_reference_new_block> animated_parameter_references = new tag_block<shader_postprocess_animated_parameter_reference_new_block>();

		/// <summary>
		/// The bitmap, color and value property element classes end their definition attributes
		/// with 5, 2 and 6, while most blocks here end with 1024.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap properties", "", "", "")]
		public tag_block<shader_postprocess_bitmap_property_block> bitmap_properties = new tag_block<shader_postprocess_bitmap_property_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "color properties", "", "", "")]
		public tag_block<shader_postprocess_color_property_block> color_properties = new tag_block<shader_postprocess_color_property_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "value properties", "", "", "")]
		public tag_block<shader_postprocess_value_property_block> value_properties = new tag_block<shader_postprocess_value_property_block>();

		/// <summary>
		/// Uses the level of detail element that owns its child blocks and GPU state directly,
		/// instead of the index structs used by levels of detail.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "old levels of detail", "", "", "")]
		public tag_block<shader_postprocess_level_of_detail_block> old_levels_of_detail = new tag_block<shader_postprocess_level_of_detail_block>();
	}
}
