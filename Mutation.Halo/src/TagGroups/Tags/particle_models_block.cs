/*
 * Declares a block whose entries give a model name together with a start and a count. All three
 * are shown read-only in the editor.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 132, 8, 0, 4, 256)]
	public class particle_models_block
	{
		/// <summary>
		/// The start and the count are both shorts, so each can hold a value up to 32767.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index start", "", "", "")]
		public short index_start;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "index count", "", "", "")]
		public short index_count;

		/// <summary>
		/// The string id is set by an explicit cast from 0, not by default construction.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "model name", "", "", "")]
		public string_id model_name = (string_id)0;
	}
}
