/*
 * Describes one entry in a scenario's list of structure BSPs. It links the bsp to its lightmap
 * through two typed tag references, and to a sky through an index into the scenario's sky
 * references. Read-only location values, advanced fields and padding runs fill the rest of the
 * entry.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{	
	#region Reference Block
	#region scenario_structure_bsp_reference_block
	[TagBlockDefinition(68, 68, 84, 1, 4, 16)]
	public class scenario_structure_bsp_reference_block
	{
		/// <summary>
		/// The flag word is backed by a short, so it has room for 16 bits, but only bit 0 is named;
		/// a stored value of 1 means default sky enabled.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "default sky enabled")]
			default_sky_enabled = 1 << 0
		}

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Structure BSP Offset")]
		public int structure_bsp_offset;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Structure BSP Size")]
		public int structure_bsp_size;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Structure BSP Base Address")]
		public uint structure_bsp_base_address;

		[EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED radiance est. search distance")]
		public float unused_radiance_est__search_distance;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED luminels per world unit")]
		public float unused_luminels_per_world_unit;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED output white reference")]
		public float unused_output_white_reference;

		[EditorMarkUp(EditorMarkUpFlags.None, "flags")]
		public b_flags flags;

		/// <summary>
		/// Each padding array is allocated at the same byte count its Padding attribute declares;
		/// when either one changes, change the other to match.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.BlockName, "structure bsp")]
		[TagReference("sbsp")]
		public TagReference structure_bsp = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.BlockName, "structure lightmap")]
		[TagReference("ltmp")]
		public TagReference structure_lightmap = new TagReference();

		/// <summary>
		/// These are four separate padding runs of 4, 4, 8 and 2 bytes, 18 bytes in all, each with
		/// its own field.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding2 = new byte[4];
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding3 = new byte[8];

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding4 = new byte[2];

		/// <summary>
		/// Defaults to -1, which is not a position in scenario_sky_reference_block; 0 would select
		/// that block's first entry.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "default sky")]
		[BlockIndex("scenario_sky_reference_block")]
		public short default_sky = -1;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding5 = new byte[2];
	}
	#endregion scenario_structure_bsp_reference_block
	#endregion Reference Block
}
