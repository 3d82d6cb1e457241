/*
 * Declares the root tag of group "sfx+", whose only content is a block of
 * platform_sound_playback_block entries.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The first three numbers, 0x08, 0x08 and 0x0C, match the Size, Align and MaxElements of the
    /// block definition below.
    /// </summary>
    [TagGroupDefinition(0x08, 0x08, 0x0C, 0, "sfx+", "", "sound_effect_collection")]
    [TagBlockDefinition( /* Size */ 0x08, /* Align */ 0x08, /* MaxElements */ 0x0C, /* Version */ 0, /* V2Alignment */ 4, /* V2MaxCount */ 1)]
    public class sound_effect_collection_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "sound effects", "", "", "")]
        public tag_block<platform_sound_playback_block> sound_effects = new tag_block<platform_sound_playback_block>();
    }
}
