/*
 * Holds one scenario environment object entry whose identity fields are ReadOnly, plus a bsp
 * selector linked to another block by index.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(64, 64, 64, 0, 4, 4096)]
    public class dont_use_me_scenario_environment_object_block
	{
        #region Fields
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime object type", "", "", "")]
        public short runtime_object_type;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "unique id", "", "", "")]
		public int unique_id;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "object definition tag", "", "", "")]
		public GroupTag object_definition_tag;
		/// <summary>
		/// The @ prefix lets the C# keyword object serve as the field name; this field is both
		/// ReadOnly and the element's BlockName.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "object", "", "", "")]
		public Int32 @object;
		/// <summary>
		/// Starts at -1 rather than 0 so a new entry does not already point at the first
		/// scenario_structure_bsp_reference_block element.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp", "", "", "")]
		[BlockIndex("scenario_structure_bsp_reference_block", null, null)]
		public short bsp = -1;

        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];
		[Padding(PaddingType.Padding, 44)]
        public byte[] _padding1 = new byte[44];
        #endregion
    }
}
