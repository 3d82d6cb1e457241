/*
 * Defines the mcsr tag group, whose root holds an animation speed in frames per second and a block
 * of bitmap references. The explanation maps each cursor state to an entry index, from 0 for
 * normal to 3 for text select.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(12, 12, 16, 0, "mcsr", "", "mouse_cursor_definition")]
	[TagBlockDefinition(12, 12, 16, 0, 4, 1)]
	public class mouse_cursor_definition_block : TagInstance
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "animation speed (fps)", "", "", "")]
		public float animation_speed__fps;
		public Explanation _explanationField0 = new Explanation("Mouse Cursor Bitmaps:", "0 - Normal mouse cursor\n1 - Busy mouse cursor\n2 - Hover mouse cursor\n3 - Text select mouse cursor\n");
		/// <summary>
		/// Cursor states are found by position, so the order of entries in this block decides which
		/// bitmap serves which state.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "mouse cursor bitmaps", "", "", "")]
		public tag_block<mouse_cursor_bitmap_reference_block> mouse_cursor_bitmaps = new tag_block<mouse_cursor_bitmap_reference_block>();
	}
}
