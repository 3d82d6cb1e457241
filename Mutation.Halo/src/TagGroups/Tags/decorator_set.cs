/*
 * Declares the field layouts for decorator data as plain classes with no logic. A class entry
 * holds a type, scale and name plus a nested block of permutations. Each permutation carries
 * placement flags, a fade band, weights, two tints, tint percentages, a wind scale and a byte
 * index into a shader block. Three further blocks hold read-only model ranges, vertex records and
 * 16-bit indices. All metadata lives in the attributes on each class, field and enum member.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags {
	/// <summary>
	/// One decorator class entry; its permutations list starts as an empty tag_block rather than
	/// null.
	/// </summary>
	[TagBlockDefinition(0x14, 0x90, 0x18, 0x0, 0x4, 0x8)]
	public class decorator_classes_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		public e_type type;
		[EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
		public float scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "name", "", "", "")]
		public string_id name = (string_id)0;
		/// <summary>
		/// Three padding bytes; the array length 3 matches the attribute's 0x3, and the two must
		/// change together.
		/// </summary>
		[Padding(PaddingType.Padding, 0x3)]
		public byte[] _padding0 = new byte[3];
		[EditorMarkUp(EditorMarkUpFlags.None, "permutations", "", "", "")]
		public tag_block<decorator_permutations_block> permutations = new tag_block<decorator_permutations_block>();
		/// <summary>
		/// Byte-backed, so the type field occupies one byte; members take implicit values 0 (model)
		/// through 5 (cross_quad), and inserting a member would shift every later value.
		/// </summary>
		public enum e_type : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "model", "", "", "")]
			model,
			[EditorMarkUp(EditorMarkUpFlags.None, "floating decal", "", "", "")]
			floating_decal,
			[EditorMarkUp(EditorMarkUpFlags.None, "projected decal", "", "", "")]
			projected_decal,
			[EditorMarkUp(EditorMarkUpFlags.None, "screen facing quad", "", "", "")]
			screen_facing_quad,
			[EditorMarkUp(EditorMarkUpFlags.None, "axis rotating quad", "", "", "")]
			axis_rotating_quad,
			[EditorMarkUp(EditorMarkUpFlags.None, "cross quad", "", "", "")]
			cross_quad,
		}
	}
	/// <summary>
	/// One permutation of a decorator class; its fields mix byte-sized enums and values with
	/// floats, colors and bounds.
	/// </summary>
	[TagBlockDefinition(0x28, 0xA4, 0x28, 0x0, 0x4, 0x40)]
	public class decorator_permutations_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "fade distance", "", "", "")]
		public e_fade_distance fade_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "index", "", "", "")]
		public byte index;
		[EditorMarkUp(EditorMarkUpFlags.None, "distribution weight", "", "", "")]
		public byte distribution_weight;
		[EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
		public RealBounds scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "tint 1", "", "", "")]
		public ColorRgb tint_1;
		[EditorMarkUp(EditorMarkUpFlags.None, "tint 2", "", "", "")]
		public ColorRgb tint_2;
		[EditorMarkUp(EditorMarkUpFlags.None, "base map tint percentage", "", "", "")]
		public float base_map_tint_percentage;
		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap tint percentage", "", "", "")]
		public float lightmap_tint_percentage;
		[EditorMarkUp(EditorMarkUpFlags.None, "wind scale", "", "", "")]
		public float wind_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "name", "", "", "")]
		public string_id name = (string_id)0;
		/// <summary>
		/// Byte index into decorator_shader_reference_block, per the BlockIndex attribute; it
		/// starts at 0xFF instead of zero, and as a byte it can address at most 256 entries.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "shader", "", "", "")]
		[BlockIndex("decorator_shader_reference_block", null, null)]
		public byte shader = 0xFF;
		[Padding(PaddingType.Padding, 0x3)]
		public byte[] _padding0 = new byte[3];
		/// <summary>
		/// Bit flags that combine, e.g. align_to_normal with upright gives 1 | 4 = 5.
		/// </summary>
		[Flags]
		public enum b_flags : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "align to normal", "", "", "")]
			align_to_normal = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "only on ground", "", "", "")]
			only_on_ground = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "upright", "", "", "")]
			upright = 1 << 2,
		}
		/// <summary>
		/// Byte-backed with implicit values close = 0, medium = 1, far = 2.
		/// </summary>
		public enum e_fade_distance : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "close", "", "", "")]
			close,
			[EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")]
			medium,
			[EditorMarkUp(EditorMarkUpFlags.None, "far", "", "", "")]
			far,
		}
	}
	/// <summary>
	/// Every field is marked ReadOnly in its markup, so the editor shows this block without letting
	/// it be edited.
	/// </summary>
	[TagBlockDefinition(0x8, 0x84, 0x8, 0x0, 0x4, 0x100)]
	public class decorator_models_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index start", "", "", "")]
		public short index_start;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index count", "", "", "")]
		public short index_count;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "model name", "", "", "")]
		public string_id model_name = (string_id)0;
	}
	/// <summary>
	/// One read-only vertex record of position, normal, tangent, binormal and texture coordinate.
	/// </summary>
	[TagBlockDefinition(0x38, 0x38, 0x38, 0x0, 0x4, 0x8000)]
	public class decorator_model_vertices_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position", "", "", "")]
		public RealPoint3d position;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "normal", "", "", "")]
		public RealVector3d normal;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "tangent", "", "", "")]
		public RealVector3d tangent;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "binormal", "", "", "")]
		public RealVector3d binormal;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "texcoord", "", "", "")]
		public RealPoint2d texcoord;
	}
	/// <summary>
	/// A single read-only 16-bit index per element.
	/// </summary>
	[TagBlockDefinition(0x2, 0x2, 0x2, 0x0, 0x4, 0x8000)]
	public class decorator_model_indices_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index", "", "", "")]
		public short index;
	}
}
