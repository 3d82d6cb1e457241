/*
 * Declares the root tag of group "sncl", version 1, whose only content is a block of
 * sound_class_block entries; its first three numbers match the block definition's Size, Align and
 * MaxElements.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(0x08, 0x08, 0x0C, 1, "sncl", "", "sound_classes")]
    [TagBlockDefinition( /* Size */ 0x08, /* Align */ 0x08, /* MaxElements */ 0x0C, /* Version */ 1, /* V2Alignment */ 4, /* V2MaxCount */ 1)]
    public class sound_classes_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "sound classes", "", "", "")]
        public tag_block<sound_class_block> sound_classes = new tag_block<sound_class_block>();
    }
}
