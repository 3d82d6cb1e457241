/*
 * Describes a character's boarding settings as a tag block marked for the Xbox cache type. It
 * holds one bit-flag set, three float limits given in world units per second, and a trailing
 * twelve-byte padding array. Each field carries editor markup that supplies its label, units and
 * help text.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Interface;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 16, 0, 4, CacheType.Xbox)]
    public class character_boarding_block
    {
        /// <summary>
        /// The Flags attribute lets values combine bitwise. The only defined bit is 1, so a stored
        /// value of 0 leaves airborne boarding unset.
        /// </summary>
        [Flags]
        public enum b_flags : uint {
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "airborne boarding", "", "", "")]
            airborne_boarding = 1 << 0,
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "max distance", "wu/s", "maximum distance from entry point that we will consider boarding", "")]
        public float max_distance;
        [EditorMarkUp(EditorMarkUpFlags.None, "abort distance", "wu/s", "give up trying to get in boarding seat if entry point is further away than this", "")]
        public float abort_distance;
        [EditorMarkUp(EditorMarkUpFlags.None, "max speed", "wu/s", "maximum speed at which we will consider boarding", "")]
        public float max_speed;
        /// <summary>
        /// The array is allocated at the twelve bytes that its Padding attribute declares.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding0 = new byte[12];
    }
}
