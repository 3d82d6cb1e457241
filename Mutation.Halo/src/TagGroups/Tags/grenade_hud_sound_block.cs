/*
 * Defines one grenade HUD sound entry: flag conditions the sound is latched to, a scale value, a
 * sound tag reference and 32 reserved bytes, each annotated with attributes for editor display and
 * layout.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(48, 48, 56, 0, 4, 12)]
	public class grenade_hud_sound_block
	{
		/// <summary>
		/// Each value is a distinct bit, so several latch conditions can be combined in one field.
		/// </summary>
		[Flags]
		public enum b_latched_to : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "low grenade count", "", "", "")]
			low_grenade_count = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "no grenades left", "", "", "")]
			no_grenades_left = 0x2,
			[EditorMarkUp(EditorMarkUpFlags.None, "throw on no grenades", "", "", "")]
			throw_on_no_grenades = 0x4
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "latched to", "", "", "")]
		public b_latched_to latched_to;

		[EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
		public Single scale;

		[EditorMarkUp(EditorMarkUpFlags.BlockName, "sound", "", "", "")]
		[TagReference("****")]
		public FieldTypes.TagReference sound = new FieldTypes.TagReference();

		/// <summary>
		/// The array length matches the 32 given in the Padding attribute.
		/// </summary>
		[Padding(PaddingType.Padding , 32)]
		public Byte[] _padding0 = new Byte[32];
	}
}
