/*
 * Describes one node of a model as a read-only block entry. Each entry holds a default
 * translation, rotation and inverse scale, an inverse basis and position, a name, and three
 * indices into this same block that link the nodes into a tree.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(92, 216, 92, 0, 4, 255)]
	public class model_node_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default translation", "", "", "")]
		public RealPoint3d default_translation;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default rotation", "", "", "")]
		public RealQuaternion default_rotation;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default inverse scale", "", "", "")]
		public float default_inverse_scale;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default inverse forward", "", "", "")]
		public RealVector3d default_inverse_forward;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default inverse left", "", "", "")]
		public RealVector3d default_inverse_left;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default inverse up", "", "", "")]
		public RealVector3d default_inverse_up;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "default inverse position", "", "", "")]
		public RealPoint3d default_inverse_position;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public string_id name = 0;
		/// <summary>
		/// The parent, first child and next sibling fields are indices into model_node_block
		/// itself. A node's children are reached by reading first_child_node and then following
		/// next_sibling_node. A value of -1, the default for all three, means no link.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "parent node", "", "", "")]
		[BlockIndex("model_node_block", null, null)]
		public short parent_node = -1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first child node", "", "", "")]
		[BlockIndex("model_node_block", null, null)]
		public short first_child_node = -1;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "next sibling node", "", "", "")]
		[BlockIndex("model_node_block", null, null)]
		public short next_sibling_node = -1;
		/// <summary>
		/// Two bytes follow the three shorts; the array length must match the 2 declared in the
		/// Padding attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2]; // Padding
	}
}
