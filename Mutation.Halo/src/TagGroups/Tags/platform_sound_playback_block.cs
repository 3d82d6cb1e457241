/*
 * Defines one sound effect entry: a string_id name and a nested playback struct with signature
 * "plsn", which is created with the entry so it is not null when new.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition( /* Size */ 0x38, /* Align */ 0xB4, /* MaxElements */ 0x4C, /* Version */ 0, /* V2Alignment */ 4, /* V2MaxCount */ 128)]
    public class platform_sound_playback_block
    {
        /// <summary>
        /// BlockName markup marks this field as the element's title.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = 0;
        [TagStruct("plsn")]
        [EditorMarkUp(EditorMarkUpFlags.None, "playback", "", "", "")]
        public platform_sound_playback_struct_block playback = new platform_sound_playback_struct_block();
    }
}
