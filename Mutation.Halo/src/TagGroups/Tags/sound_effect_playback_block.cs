/*
 * Declares the sound effect playback block, a wrapper around one nested sound effect struct tagged
 * "ssfx".
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	#region sound_effect_playback

	[TagBlockDefinition(40, 40, 72, 0, 4, 1)]
	public class sound_effect_playback_block
	{
		/// <summary>
		/// Allocated in the initializer, so a newly constructed block never holds a null struct
		/// here.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sound effect struct")]
		[TagStruct("ssfx")]
		public sound_effect_struct_definition_block sound_effect_struct =
			new sound_effect_struct_definition_block();
	}
	#endregion
}
