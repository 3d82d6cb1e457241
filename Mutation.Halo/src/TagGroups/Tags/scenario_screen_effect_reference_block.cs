/*
 * Lays out a screen effect entry. It starts with sixteen padding bytes, then a tag reference
 * flagged BlockName, two interpolator input ids and four skipped bytes.
 */
using System;
using System.Linq;
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(36, 284, 44, 0, 4, 16)]
    public class scenario_screen_effect_reference_block 
    {
		/// <summary>
		/// Declared as Padding, whereas the trailing four bytes use Skip. The array length of 16
		/// matches the attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 16)]
		public Byte[] _padding0 = new byte[16];
		[EditorMarkUp(EditorMarkUpFlags.BlockName, @"screen effect", @"", @"", @"")]
		[TagReference("egor")]
		public TagReference screen_effect = new TagReference();
		/// <summary>
		/// Both inputs default to string id 0 and carry the interpolator markup argument.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, @"primary input", @"interpolator", @"", @"")]
		public string_id primary_input = 0;
		[EditorMarkUp(EditorMarkUpFlags.None, @"secondary input", @"interpolator", @"", @"")]
		public string_id secondary_input = 0;
		[Padding(PaddingType.Skip, 2)]
		public Byte[] _padding1 = new byte[2];
		[Padding(PaddingType.Skip, 2)]
		public Byte[] _padding2 = new byte[2];
    }
}
