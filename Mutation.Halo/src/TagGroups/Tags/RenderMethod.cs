/*
 * Declares the layouts of the post-processing shader blocks as classes with attributes on their
 * public fields and no behavior of their own. Each class carries a TagBlockDefinition, each field
 * an EditorMarkUp label, and fields that hold a nested struct also get a TagStruct with a
 * four-character tag. The implementation block gathers two GPU state references and eight index
 * structs. The other classes are small records that start with a byte index and attach a scalar,
 * bitmap, color, register data or an animated function. Nested structs are allocated in field
 * initializers, so a newly constructed instance never holds a null struct.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	#region shader_postprocess

	[TagBlockDefinition(44, 44, 44, 0, 4, 1024)]
	public class shader_postprocess_implementation_block
	{
		/// <summary>
		/// Both GPU state fields use the same struct type and the same "GPUR" tag, so only the
		/// field name and label tell them apart.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "GPU constant state")]
		[TagStruct("GPUR")]
		public shader_gpu_state_reference_struct_block gpu_constant_state =
			new shader_gpu_state_reference_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "GPU volatile state")]
		[TagStruct("GPUR")]
		public shader_gpu_state_reference_struct_block gpu_volatile_state =
			new shader_gpu_state_reference_struct_block();

		/// <summary>
		/// All eight index fields from here down share the type tag_block_index_struct_block and
		/// the tag "shtb"; they differ only in field name and label.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap parameters")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block bitmap_parameters = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap transforms")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block bitmap_transforms = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "value parameters")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block value_parameters = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "color parameters")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block color_parameters = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap transform overlays")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block bitmap_transform_overlays = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "value overlays")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block value_overlays = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "color overlays")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block color_overlays = new tag_block_index_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "vertex shader constants")]
		[TagStruct("shtb")]
		public tag_block_index_struct_block vertex_shader_constants = new tag_block_index_struct_block();
	}

	#endregion

	#region shader_postprocess_bitmap

	/// <summary>
	/// The fields are 1 + 1 + 4 + 4 = 10 bytes wide (byte, byte, int, float), the same figure as
	/// the first three TagBlockDefinition arguments.
	/// </summary>
	[TagBlockDefinition(10, 10, 10, 0, 4, 1024)]
	public class shader_postprocess_bitmap_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index")]
		public byte parameter_index;

		/// <summary>
		/// Stored as a raw byte with no enum type, so any value from 0 to 255 fits.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags")]
		public byte flags;

		/// <summary>
		/// Unlike the byte indexes around it, this index is a 32-bit int, so it is not limited to 0
		/// to 255.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap group index")]
		public int bitmap_group_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "log bitmap dimension")]
		public float log_bitmap_dimension;
	}

	#endregion

	#region shader_postprocess_bitmap_transform

	/// <summary>
	/// A byte, a byte and a float give 1 + 1 + 4 = 6 bytes, matching the 6 in each of the first
	/// three definition arguments.
	/// </summary>
	[TagBlockDefinition(6, 6, 6, 0, 4, 1024)]
	public class shader_postprocess_bitmap_transform_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "bitmap transform index")]
		public byte bitmap_transform_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "value")]
		public float value;
	}

	#endregion

	#region shader_postprocess_value

	/// <summary>
	/// A byte plus a float gives 1 + 4 = 5 bytes, the same as the definition's first three
	/// arguments.
	/// </summary>
	[TagBlockDefinition(5, 5, 5, 0, 4, 1024)]
	public class shader_postprocess_value_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "value")]
		public float value;
	}

	#endregion

	#region shader_postprocess_color

	[TagBlockDefinition(13, 13, 13, 0, 4, 1024)]
	public class shader_postprocess_color_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "color")]
		public RealColorRgb color;
	}

	#endregion

	#region shader_postprocess_bitmap_transform_overlay

	/// <summary>
	/// Unlike the fixed records above, the first three definition arguments differ from each other
	/// here (23, 271, 27). Each is exactly 2 higher than in the value and color overlays, and this
	/// block has two more byte fields than they do.
	/// </summary>
	[TagBlockDefinition(23, 271, 27, 0, 4, 1024)]
	public class shader_postprocess_bitmap_transform_overlay_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "transform index")]
		public byte transform_index;

		/// <summary>
		/// Kept as a raw byte, so any value from 0 to 255 can be stored.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "animation property type")]
		public byte animation_property_type;

		[EditorMarkUp(EditorMarkUpFlags.None, "time period in seconds")]
		public float time_period_in_seconds;

		[EditorMarkUp(EditorMarkUpFlags.None, "input name")]
		public string_id input_name = (string_id)0;

		[EditorMarkUp(EditorMarkUpFlags.None, "range name")]
		public string_id range_name = (string_id)0;

		/// <summary>
		/// This is the only overlay whose function is the scalar struct under "SCFN"; the other two
		/// overlays hold the color function struct under "CLFN".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "function")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block function = new scalar_function_struct_block();
	}

	#endregion

	#region shader_postprocess_value_overlay

	[TagBlockDefinition(21, 269, 25, 0, 4, 1024)]
	public class shader_postprocess_value_overlay_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "time period in seconds")]
		public float time_period_in_seconds;

		[EditorMarkUp(EditorMarkUpFlags.None, "input name")]
		public string_id input_name = (string_id)0;

		[EditorMarkUp(EditorMarkUpFlags.None, "range name")]
		public string_id range_name = (string_id)0;

		[EditorMarkUp(EditorMarkUpFlags.None, "function")]
		[TagStruct("CLFN")]
		public color_function_struct_block function = new color_function_struct_block();
	}

	#endregion

	#region shader_postprocess_color_overlay

	/// <summary>
	/// Same definition arguments, fields and field types as the value overlay block, so the two
	/// have the same layout.
	/// </summary>
	[TagBlockDefinition(21, 269, 25, 0, 4, 1024)]
	public class shader_postprocess_color_overlay_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "parameter index")]
		public byte parameter_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "time period in seconds")]
		public float time_period_in_seconds;

		[EditorMarkUp(EditorMarkUpFlags.None, "input name")]
		public string_id input_name = (string_id)0;

		[EditorMarkUp(EditorMarkUpFlags.None, "range name")]
		public string_id range_name = (string_id)0;

		[EditorMarkUp(EditorMarkUpFlags.None, "function")]
		[TagStruct("CLFN")]
		public color_function_struct_block function = new color_function_struct_block();
	}

	#endregion

	#region shader_postprocess_vertex_shader_constant

	/// <summary>
	/// Two bytes and four floats give 1 + 1 + 4 × 4 = 18 bytes, matching the definition's first
	/// three arguments.
	/// </summary>
	[TagBlockDefinition(18, 18, 18, 0, 4, 1024)]
	public class shader_postprocess_vertex_shader_constant_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "register index")]
		public byte register_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "register bank")]
		public byte register_bank;

		/// <summary>
		/// All four floats carry the same label "data", so only the field names data to data3 tell
		/// them apart.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "data")]
		public float data;

		[EditorMarkUp(EditorMarkUpFlags.None, "data")]
		public float data1;

		[EditorMarkUp(EditorMarkUpFlags.None, "data")]
		public float data2;

		[EditorMarkUp(EditorMarkUpFlags.None, "data")]
		public float data3;
	}

	#endregion
}
