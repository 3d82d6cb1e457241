/*
 * Lays out a transition volume entry as a 32-bit key, a 16-bit index into the scenario trigger
 * volume block and two padding bytes.
 */
using System;
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 8, 0, 4, 256)]
    public class scenario_bsp_switch_transition_volume_block 
    {
		[EditorMarkUp(EditorMarkUpFlags.None, @"bsp index key", @"", @"", @"")]
		public int bsp_index_key;
		/// <summary>
		/// Starts at -1 rather than 0, so a new entry does not point at the first trigger volume.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, @"trigger volume", @"", @"", @"")]
		[BlockIndex("scenario_trigger_volume_block")]
		public short trigger_volume = -1;
		/// <summary>
		/// The array length of 2 matches the count in the attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public Byte[] _padding0 = new byte[2];
    }
}
