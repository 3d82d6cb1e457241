/*
 * Describes one switch entry: a trigger volume index, then source and destination indices into the
 * BSP reference list, followed by eight bytes of padding. The three Int16 indices and four 2-byte
 * padding arrays take 14 bytes in all.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(0xE, 0xE, 0xE, 0, 0x04, 0x100)]
	public class scenario_bsp_switch_trigger_volume_block
	{
		/// <summary>
		/// Each index starts at -1 rather than 0, so a newly constructed entry does not select the
		/// first element of its target list.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "trigger volume", "", "")]
		[BlockIndex("scenario_trigger_volume_block", null, null)]
		public Int16 trigger_volume = -1;

		[EditorMarkUp(EditorMarkUpFlags.None, "source", "", "")]
		[BlockIndex("scenario_structure_bsp_reference_block", null, null)]
		public Int16 source = -1;

		[EditorMarkUp(EditorMarkUpFlags.None, "destination", "", "")]
		[BlockIndex("scenario_structure_bsp_reference_block", null, null)]
		public Int16 destination = -1;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding1 = new byte[2];

		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding2 = new byte[2];

		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding3 = new byte[2];
	}
}
