/*
 * Describes a table entry that holds a single datum index.
 */
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(4, 4, 12, 0, 4, 512)]
    public class scenario_simulation_definition_table_block 
    {
		/// <summary>
		/// unchecked is needed because 4294967295 exceeds int.MaxValue. The cast yields -1, with
		/// all 32 bits set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, @"resource", @"", @"", @"")]
		public datum_index resource = unchecked((int)4294967295);
    }
}
