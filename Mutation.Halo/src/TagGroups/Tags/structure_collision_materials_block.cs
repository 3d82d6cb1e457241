/*
 * Lays out a collision material: an old shader reference, two padding bytes, a conveyor surface
 * index and a new shader reference, all read-only in the editor.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x14, 0x14, 0x24, 0x0, 0x4, 0x200)]
	public class structure_collision_materials_block
	{
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "old shader")]
		[TagReference("shad")]
		public TagReference old_shader = new TagReference();
		
		/// <summary>
		/// The array length of 2 matches the count given in the padding attribute.
		/// </summary>
		[PaddingAttribute(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		
		/// <summary>
		/// Indexes structure_bsp_conveyor_surface_block elements. It starts at -1, which is not a
		/// valid index, so a new material points at no conveyor surface.
		/// </summary>
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "conveyor surface index")]
		[BlockIndexAttribute("structure_bsp_conveyor_surface_block", null, null)]
		public short conveyor_surface_index = -1;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "new shader")]
		[TagReference("shad")]
		public TagReference new_shader = new TagReference();
		
		public structure_collision_materials_block()
		{
		}
	}
}
