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
