/*
 * Defines the sound scenery tag as an object_block subclass under group "ssce" that adds only two
 * padding arrays, of 16 and 112 bytes.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(204, 328, 272, 0, "ssce", "obje", "sound_scenery")]
    [TagBlockDefinition(204, 328, 272, 0, 4, 1)]
    public class sound_scenery_block : object_block
    {
        [Padding(PaddingType.Padding, 16)]
        public byte[] _padding0 = new byte[16];

        [Padding(PaddingType.Useless, 112)]
        public byte[] _padding1 = new byte[112];
    }
}
