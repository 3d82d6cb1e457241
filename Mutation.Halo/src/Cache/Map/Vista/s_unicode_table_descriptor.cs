/*
 * Holds the string count, table size and offsets of one unicode string table, plus the fields
 * unknown1 to unknown3.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache.Map.Vista
{
    public class s_unicode_table_descriptor
    {
        public int unknown1;
        public int unknown2;
        public int stringCount;
        public int stringTableSize;
        public int stringIndexOffset;
        public int stringTableOffset;
        public int unknown3;
    }
}
