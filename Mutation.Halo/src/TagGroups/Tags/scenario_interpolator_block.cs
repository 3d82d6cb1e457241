/*
 * Describes a named interpolator entry. It holds three string ids, for its own name and two input
 * names. These are followed by an embedded scalar function struct and four bytes of skipped
 * padding.
 */
using System;
using System.Linq;
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(24, 396, 28, 0, 4, 16)]
    public class scenario_interpolator_block 
    {
		[EditorMarkUp(EditorMarkUpFlags.BlockName, @"name", @"", @"", @"")]
		public string_id name = 0;
		/// <summary>
		/// Both input names carry the interpolator markup argument. All three string ids start at
		/// 0.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, @"accelerator name", @"interpolator", @"", @"")]
		public string_id accelerator_name = 0;
		[EditorMarkUp(EditorMarkUpFlags.None, @"multiplier name", @"interpolator", @"", @"")]
		public string_id multiplier_name = 0;
		[EditorMarkUp(EditorMarkUpFlags.None, @"function", @"", @"", @"")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block function = new scalar_function_struct_block();
		/// <summary>
		/// Declared as two separate 2-byte skip fields rather than one 4-byte field. Each array
		/// length matches its attribute.
		/// </summary>
		[Padding(PaddingType.Skip, 2)]
		public Byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Skip, 2)]
		public Byte[] _padding1 = new byte[2];
    }
}
