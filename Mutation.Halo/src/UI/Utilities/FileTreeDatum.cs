using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.UI.Utilities
{
    public class FileTreeDatum
    {
        public int CacheId { get; private set; }
        public datum_index TagDatum { get; private set; }

        public FileTreeDatum(int cacheId, datum_index tagDatum)
        {
            CacheId = cacheId;
            TagDatum = tagDatum;
        }

        /// <summary>
        /// An entry of the tag picker: what is handed back when it is chosen, the tag's name and its group's name.
        /// </summary>
        public object Index { get; private set; }
        public string Name { get; private set; }
        public string Group { get; private set; }

        public FileTreeDatum(object index, string name, string group)
        {
            Index = index;
            Name = name;
            Group = group;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(FileTreeDatum))
                return false;

            FileTreeDatum tmp = (FileTreeDatum)obj;
            return tmp.CacheId == CacheId && tmp.TagDatum == TagDatum;
        }

        public override int GetHashCode()
        {
            return (CacheId << 16) | TagDatum.index;
        }
    }
}
