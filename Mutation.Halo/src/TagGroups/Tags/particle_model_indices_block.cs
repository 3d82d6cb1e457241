/*
 * Declares a block whose entries each hold a single short index, shown read-only in the editor.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(2, 2, 2, 0, 4, 32768)]
	public class particle_model_indices_block
	{
		/// <summary>
		/// Because this is a short, the stored values can reach at most 32767.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index", "", "", "")]
		public short index;
	}
}
