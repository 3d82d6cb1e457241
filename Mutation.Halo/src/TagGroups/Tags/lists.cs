/*
 * Declares layouts for shape list, MOPP, constraint and path curve blocks, nearly all of whose
 * fields carry ReadOnly markup. None of these classes derives from TagInstance or declares a tag
 * group. mopps_block points into lists_block through a BlockIndex. point_to_path_curve_block
 * points into nodes_block and owns a list of curve points. Each of the six constraint blocks
 * embeds the same constraint_bodies_struct_block ("csbs") followed by four padding bytes.
 */
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

using TagData                             = Mutation.Halo.TagGroups.FieldTypes.TagData;
using TagReference                        = Mutation.Halo.TagGroups.FieldTypes.TagReference;
using Explanation                         = Mutation.Halo.TagGroups.FieldTypes.Explanation;

namespace Mutation.Halo.TagGroups.Tags
{
	#region [[ BLOCKS ]] _______________________________________________________

	/// <summary>
	/// The four collision filter ints share a single editor label, as do the four child shapes
	/// storage arrays, so only the field names tell them apart.
	/// </summary>
	[TagBlockDefinition(56, 56, 56, 0, 4, 64)]
	public class lists_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "size")]
		public short size;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "count")]
		public short count;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "child shapes size")]
		public int child_shapes_size;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "child shapes capacity")]
		public int child_shapes_capacity;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "collision filter")]
		public int collision_filter;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "collision filter")]
		public int collision_filter1;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "collision filter")]
		public int collision_filter2;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "collision filter")]
		public int collision_filter3;
		/// <summary>
		/// Each padding array has the same length as the byte count in its attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];
		/// <summary>
		/// Marked Skip rather than Padding, though it still holds four bytes like its neighbours.
		/// </summary>
		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding2 = new byte[4];
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "child shapes storage")]
		[Padding(PaddingType.Padding, 4)]public byte[] child_shapes_storage1 = new byte[4];
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "child shapes storage")]
		[Padding(PaddingType.Padding, 4)]public byte[] child_shapes_storage2 = new byte[4];
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "child shapes storage")]
		[Padding(PaddingType.Padding, 4)]public byte[] child_shapes_storage3 = new byte[4];
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "child shapes storage")]
		[Padding(PaddingType.Padding, 4)]public byte[] child_shapes_storage4 = new byte[4];

		#endregion
	}
	/// <summary>
	/// Each entry holds one collision filter int followed by four padding bytes.
	/// </summary>
	[TagBlockDefinition(8, 8, 8, 0, 4, 256)]
	public class list_shapes_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "collision filter")]
		public int collision_filter;
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		#endregion
	}
	[TagBlockDefinition(20, 20, 20, 0, 4, 64)]
	public class mopps_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "size")]
		public short size;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "count")]
		public short count;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "list")]
		[BlockIndex("lists_block")]public short list;
		/// <summary>
		/// The only field in this block without ReadOnly, so it is the one value the editor markup
		/// leaves open to change.
		/// </summary>
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "code offset")]
		public int code_offset;
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding2 = new byte[2];

		#endregion
	}
	/// <summary>
	/// Holds only the shared body struct plus padding. Its definition arguments are identical to
	/// those of ball_and_socket_constraints_block, which has the same fields.
	/// </summary>
	[TagBlockDefinition(120, 244, 120, 0, 4, 64)]
	public class hinge_constraints_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "constraint bodies")]
		[TagStruct("csbs")]public constraint_bodies_struct_block constraint_bodies = new constraint_bodies_struct_block();
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		#endregion
	}
	/// <summary>
	/// Adds seven floats (twist, cone and plane limits, and friction torque) ahead of the shared
	/// struct. Each of the first three definition arguments is 28 larger than the hinge block's,
	/// which is 4 per added float.
	/// </summary>
	[TagBlockDefinition(148, 272, 148, 0, 4, 64)]
	public class ragdoll_constraints_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "min twist")]
		public float min_twist;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "max twist")]
		public float max_twist;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "min cone")]
		public float min_cone;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "max cone")]
		public float max_cone;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "min plane")]
		public float min_plane;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "max plane")]
		public float max_plane;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "max friciton torque")]
		public float max_friciton_torque;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "constraint bodies")]
		[TagStruct("csbs")]public constraint_bodies_struct_block constraint_bodies = new constraint_bodies_struct_block();
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		#endregion
	}
	/// <summary>
	/// Each entry pairs a name and a node index with its own list of curve points. The name is
	/// flagged both ReadOnly and BlockName.
	/// </summary>
	[TagBlockDefinition(16, 140, 20, 0, 4, 64)]
	public class point_to_path_curve_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, name: "name")]
		public string_id name = 0;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "node index")]
		[BlockIndex("nodes_block")]public short node_index = -1;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "points")]
		public tag_block<point_to_path_curve_point_block> points = new tag_block<point_to_path_curve_point_block>();

		#endregion
	}
	/// <summary>
	/// A 3D position together with a t value, with no padding.
	/// </summary>
	[TagBlockDefinition(16, 16, 16, 0, 4, 1024)]
	public class point_to_path_curve_point_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "position")]
		public RealPoint3d position;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "t value")]
		public float t_value;

		#endregion
	}
	/// <summary>
	/// Three limit floats come before the struct. It shares the definition arguments 132, 256, 132
	/// with prismatic_constraints_block, which also adds three floats.
	/// </summary>
	[TagBlockDefinition(132, 256, 132, 0, 4, 64)]
	public class limited_hinge_constraints_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "limit friction")]
		public float limit_friction;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "limit min angle")]
		public float limit_min_angle;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "limit max angle")]
		public float limit_max_angle;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "constraint bodies")]
		[TagStruct("csbs")]public constraint_bodies_struct_block constraint_bodies = new constraint_bodies_struct_block();
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		#endregion
	}
	[TagBlockDefinition(120, 244, 120, 0, 4, 64)]
	public class ball_and_socket_constraints_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "constraint bodies")]
		[TagStruct("csbs")]public constraint_bodies_struct_block constraint_bodies = new constraint_bodies_struct_block();
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		#endregion
	}
	/// <summary>
	/// One float comes before the struct, and each of the first three definition arguments is 4
	/// larger than the hinge block's.
	/// </summary>
	[TagBlockDefinition(124, 248, 124, 0, 4, 64)]
	public class stiff_spring_constraints_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "spring_length")]
		public float spring_length;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "constraint bodies")]
		[TagStruct("csbs")]public constraint_bodies_struct_block constraint_bodies = new constraint_bodies_struct_block();
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		#endregion
	}
	/// <summary>
	/// Linear limits and maximum friction force, all read-only, followed by the shared struct and
	/// padding.
	/// </summary>
	[TagBlockDefinition(132, 256, 132, 0, 4, 64)]
	public class prismatic_constraints_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "min_limit")]
		public float min_limit;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "max_limit")]
		public float max_limit;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "max_friction_force")]
		public float max_friction_force;
		[EditorMarkUp(flags: EditorMarkUpFlags.ReadOnly, name: "constraint bodies")]
		[TagStruct("csbs")]public constraint_bodies_struct_block constraint_bodies = new constraint_bodies_struct_block();
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		#endregion
	}

	#endregion
}
