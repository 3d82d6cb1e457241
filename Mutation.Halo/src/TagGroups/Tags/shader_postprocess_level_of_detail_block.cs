/*
 * Per-level-of-detail layout used by the definition's old levels of detail block. It starts with a
 * float projected height percentage and an int available layers. It then holds eleven child tag
 * blocks: layers, passes, implementations, bitmaps, bitmap transforms, values, colors, three kinds
 * of overlay, and vertex shader constants. It ends with a GPU state struct. Unlike the new level
 * of detail element, which holds only flags and an index struct, this element owns its data
 * directly, and every collection and the struct are created at construction.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(152, 152, 224, 0, 4, 1024)]
	public class shader_postprocess_level_of_detail_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "projected height percentage", "", "", "")]
		public float projected_height_percentage;

		/// <summary>
		/// A plain int here, while the new level of detail element stores a similarly named int,
		/// available_layer_flags.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "available layers", "", "", "")]
		public int available_layers;

		/// <summary>
		/// Elements are shader_postprocess_layer_block, each of which holds a passes index struct.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "layers", "", "", "")]
		public tag_block<shader_postprocess_layer_block> layers = new tag_block<shader_postprocess_layer_block>();

		/// <summary>
		/// Elements pair a shader pass tag reference with an implementations index struct.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "passes", "", "", "")]
		public tag_block<shader_postprocess_pass_block> passes = new tag_block<shader_postprocess_pass_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "implementations", "", "", "")]
		public tag_block<shader_postprocess_implementation_block> implementations = new tag_block<shader_postprocess_implementation_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "bitmaps", "", "", "")]
		public tag_block<shader_postprocess_bitmap_block> bitmaps = new tag_block<shader_postprocess_bitmap_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap transforms", "", "", "")]
		public tag_block<shader_postprocess_bitmap_transform_block> bitmap_transforms = new tag_block<shader_postprocess_bitmap_transform_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "values", "", "", "")]
		public tag_block<shader_postprocess_value_block> values = new tag_block<shader_postprocess_value_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "colors", "", "", "")]
		public tag_block<shader_postprocess_color_block> colors = new tag_block<shader_postprocess_color_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap transform overlays", "", "", "")]
		public tag_block<shader_postprocess_bitmap_transform_overlay_block> bitmap_transform_overlays = new tag_block<shader_postprocess_bitmap_transform_overlay_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "value overlays", "", "", "")]
		public tag_block<shader_postprocess_value_overlay_block> value_overlays = new tag_block<shader_postprocess_value_overlay_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "color overlays", "", "", "")]
		public tag_block<shader_postprocess_color_overlay_block> color_overlays = new tag_block<shader_postprocess_color_overlay_block>();

		/// <summary>
		/// The element type is shader_postprocess_vertex_shader_constant_block, a different class
		/// from vertex_shader_constant_block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "vertex shader constants", "", "", "")]
		public tag_block<shader_postprocess_vertex_shader_constant_block> vertex_shader_constants = new tag_block<shader_postprocess_vertex_shader_constant_block>();

		/// <summary>
		/// The only struct field in this class; its TagStruct tag differs from the one the index
		/// structs use elsewhere.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "GPU state", "", "", "")]
		[TagStruct("GPUS")]
		public shader_gpu_state_struct_block gpu_state = new shader_gpu_state_struct_block();
	}
}
