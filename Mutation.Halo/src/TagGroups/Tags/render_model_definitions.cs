/*
 * Declares the field layouts of a render model's blocks as plain classes that carry only fields
 * and attributes: TagBlockDefinition on each class, and on each field an EditorMarkUp label,
 * almost always read-only. Blocks nest through tag_block fields. A region holds permutations; a
 * section data entry embeds a section struct and a point data struct and holds a node map; the
 * point data struct holds raw points, rigid point groups and vertex-point indices. Nodes refer to
 * other nodes by short indices into the node block. The classes contain no methods, so changing a
 * field's order, type or padding changes what the declarations describe.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Regions are the largest unit in render models.
	/// I.e. The weapon.render_model has regions for the "top" side and "bottom" side of the model.
	/// </summary>
	[TagBlockDefinition(16, 140, 20, 0, 4, 16)]
	public class render_model_region_block
	{
		/// <summary>
		/// Flagged BlockName as well as ReadOnly, like the name fields of permutations and nodes
		/// and unlike every other field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name")]
		public string_id name;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node map offset (OLD)")]
		public short node_map_offset__old;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node map size (OLD)")]
		public short node_map_size__old;
		/// <summary>
		/// Initialized inline, so a newly constructed region has an empty, non-null permutation
		/// block; every tag_block, TagData and struct field below is created the same way.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "permutations")]
		public tag_block<render_model_permutation_block> permutations = new tag_block<render_model_permutation_block>();
	}


	/// <summary>
	/// The permutations are the different variations of an object.
	/// I.e. A exhaust might have different smoke effects depending on the amount of heat in the vehicle.
	/// The permutation would determine which smoke effect is used by having an index referring to a seperate section in the render model.
	/// </summary>
	[TagBlockDefinition(16, 140, 16, 0, 4, 32)]
	public class render_model_permutation_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name")]
		public string_id name;
		/// <summary>
		/// There are six short section indices, one per detail level from L1 super low to L6
		/// hollywood, in the same order as the six bits of b_detail_levels further down.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L1 section index", "(super low)")]
		public short l1_section_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L2 section index", "(low)")]
		public short l2_section_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L3 section index", "(medium)")]
		public short l3_section_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L4 section index", "(high)")]
		public short l4_section_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L5 section index", "(super high)")]
		public short l5_section_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "L6 section index", "(hollywood)")]
		public short l6_section_index;
	}

	/// <summary>
	/// A skeleton node stores a default pose as a translation plus a rotation quaternion, inverse
	/// basis vectors with an inverse position and scale, a distance from its parent, and three
	/// indices into this same block.
	/// </summary>
	[TagBlockDefinition(96, 220, 96, 0, 4, 255)]
	public class render_model_node_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name")]
		public string_id name;
		/// <summary>
		/// Index of another entry in this node block; the -1 default lies outside every valid
		/// index, so a newly constructed node has no parent.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "parent node")]
		[BlockIndex("render_model_node_block", null, null)]
		public short parent_node = -1;
		/// <summary>
		/// With next_sibling_node this forms a chain of children: start at first_child_node, then
		/// follow each child's next_sibling_node until reaching -1, as in the default. For example,
		/// node 0 with first child 2, node 2 with sibling 5 and node 5 with sibling -1 has children
		/// 2 and 5.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first child node")]
		[BlockIndex("render_model_node_block", null, null)]
		public short first_child_node = -1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "next sibling node")]
		[BlockIndex("render_model_node_block", null, null)]
		public short next_sibling_node = -1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "import node index")]
		public short import_node_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default translation")]
		public RealPoint3d default_translation;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default rotation")]
		public RealQuaternion default_rotation;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inverse forward")]
		public RealVector3d inverse_forward;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inverse left")]
		public RealVector3d inverse_left;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inverse up")]
		public RealVector3d inverse_up;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inverse position")]
		public RealPoint3d inverse_position;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "inverse scale")]
		public float inverse_scale;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "distance from parent")]
		public float distance_from_parent;

		/// <summary>
		/// This is not an index or value but an explanation object built from a title and a text,
		/// and the text concerns the order of the inverse scale and inverse matrix fields above.
		/// </summary>
		public FieldTypes.Explanation _explanationField0 = new FieldTypes.Explanation("Old Mistakes Die Hard", "Be aware that the displayed inverse matrix below is incorrect.\nThe inverse scale value should come before the inverse matrix. Currently the first value of the inverse matrix is the inverse scale and the inverse scale is the final value of the inverse position.\ni.e. The actual field order should have been:\n  *inverse scale\n  *inverse forward\n  *inverse left\n  *inverse up\n  *inverse position\n");
	}

	/// <summary>
	/// One section's geometry: the section and point data structs are embedded in place under their
	/// TagStruct codes, while the node map is a separate nested block of byte node indices.
	/// </summary>
	[TagBlockDefinition(112, 112, 180, 1, 4, 1)]
	public class render_model_section_data_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "section")]
		[TagStruct("SECT")]
		public global_geometry_section_struct_block section = new global_geometry_section_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point data")]
		[TagStruct("PDAT")]
		public global_geometry_point_data_struct_block point_data = new global_geometry_point_data_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node map")]
		public tag_block<render_model_node_map_block> node_map = new tag_block<render_model_node_map_block>();
		/// <summary>
		/// The array length must stay equal to the size in the Padding attribute, here 4 bytes.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
	}


	/// <summary>
	/// A block that contains the point data of a section
	/// </summary>
	[TagBlockDefinition(32, 32, 56, 0, 4, 1)]
	public class global_geometry_point_data_struct_block
	{
		/// <summary>
		/// Positions with per-point node indices and weights, stored as a list of 68-byte entries.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "raw points")]
		public tag_block<global_geometry_raw_point_block> raw_points = new tag_block<global_geometry_raw_point_block>();
		/// <summary>
		/// The TagData attribute pairs the byte limit 1048544 with the constant name
		/// MAXIMUM_BYTES_PER_GEOMETRY_RUNTIME_POINT_DATA.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "runtime point data")]
		[TagData(1048544, 4, "MAXIMUM_BYTES_PER_GEOMETRY_RUNTIME_POINT_DATA")]
		public TagData runtime_point_data = new TagData();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rigid point groups")]
		public tag_block<global_geometry_rigid_point_group_block> rigid_point_groups = new tag_block<global_geometry_rigid_point_group_block>();
		/// <summary>
		/// Each entry holds a single short, so every index lies between -32768 and 32767.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex-point indices")]
		public tag_block<global_geometry_point_data_index_block> vertex_point_indices = new tag_block<global_geometry_point_data_index_block>();
	}


	/// <summary>
	/// A block that contains the raw data used to create point data
	/// </summary>
	[TagBlockDefinition(68, 68, 68, 0, 4, 32767)]
	public class global_geometry_raw_point_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "position")]
		public RealPoint3d position;
		/// <summary>
		/// The four old node index fields, the four weight fields and the four new node index
		/// fields each repeat one label, so in the editor only their position tells them apart.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (OLD)")]
		public int node_index__old;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (OLD)")]
		public int node_index__old1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (OLD)")]
		public int node_index__old2;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (OLD)")]
		public int node_index__old3;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_weight")]
		public float node_weight;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_weight")]
		public float node_weight1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_weight")]
		public float node_weight2;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node_weight")]
		public float node_weight3;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (NEW)")]
		public int node_index__new;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (NEW)")]
		public int node_index__new1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (NEW)")]
		public int node_index__new2;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index (NEW)")]
		public int node_index__new3;
		/// <summary>
		/// Stored as a full int, like adjusted_compound_node_index after it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "use new node indices")]
		public int use_new_node_indices;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "adjusted compound node index")]
		public int adjusted_compound_node_index;
	}


	[TagBlockDefinition(4, 4, 4, 0, 4, 32767)]
	public class global_geometry_rigid_point_group_block
	{
		/// <summary>
		/// A byte, a byte and a short: rigid node index and nodes per point range from 0 to 255,
		/// while point count is signed.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rigid node index")]
		public byte rigid_node_index;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "nodes per point")]
		public byte nodes_per_point;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point count")]
		public short point_count;
	}


	[TagBlockDefinition(2, 2, 2, 0, 4, 32767)]
	public class global_geometry_point_data_index_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index")]
		public short index;
	}

	[TagBlockDefinition(1, 1, 1, 0, 4, 40)]
	public class render_model_node_map_block
	{
		/// <summary>
		/// A byte, so this node index is limited to 0 through 255, although the node links in
		/// render_model_node_block use shorts.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node index")]
		public byte node_index;
	}


	[TagBlockDefinition(4, 4, 4, 0, 4, 1013)]
	public class render_model_invalid_section_pairs_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bits")]
		public int bits;
	}


	/// <summary>
	/// A block that contains the detail levels and compound nodes of a section group
	/// </summary>
	[TagBlockDefinition(12, 12, 16, 0, 4, 6)]
	public class render_model_section_group_block
	{
		/// <summary>
		/// Each detail level is its own bit, so several can be set at once; for example, L1 and L3
		/// together give 1 | 4 = 5, and 0 means no level is set.
		/// </summary>
		[Flags]
		public enum b_detail_levels : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "L1 (super low)")]
			l1__super_low = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "L2 (low)")]
			l2__low = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "L3 (medium)")]
			l3__medium = 1 << 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "L4 (high)")]
			l4__high = 1 << 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "L5 (super high)")]
			l5__super_high = 1 << 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "L6 (hollywood)")]
			l6__hollywood = 1 << 5,
		}

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "detail levels")]
		public b_detail_levels detail_levels;
		/// <summary>
		/// Two padding bytes follow the short detail_levels field; keep the array length equal to
		/// the Padding size.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compound nodes")]
		public tag_block<render_model_compound_node_block> compound_nodes = new tag_block<render_model_compound_node_block>();
	}
}
