/*
 * Describes a fog plane: a scenario planar fog index, the plane itself, behaviour flags and a
 * priority, followed by two padding bytes. Every field is read-only in the editor.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0x18, 0x18, 0x18, 0x0, 0x4, 0x7F)]
	public class structure_bsp_fog_plane_block
	{
		/// <summary>
		/// These flags are stored as a short, unlike the uint portal flags. The three bits are
		/// distinct, so don't floodfill and aggressive floodfill can both be set, giving 0x6.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "extend infinitely while visible")]
			extend_infinitely_while_visible = 0x1,
			
			[EditorMarkUp(EditorMarkUpFlags.None, "don't floodfill")]
			don_t_floodfill = 0x2,
			
			[EditorMarkUp(EditorMarkUpFlags.None, "aggressive floodfill")]
			aggressive_floodfill = 0x4
		}
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "scenario planar fog index")]
		public short scenario_planar_fog_index;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "plane")]
		public RealPlane3d plane;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "flags")]
		public b_flags flags;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "priority")]
		public short priority;
		
		/// <summary>
		/// Two padding bytes follow the priority. The array length matches the count in the
		/// attribute.
		/// </summary>
		[PaddingAttribute(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		
		public structure_bsp_fog_plane_block()
		{
		}
	}
}
