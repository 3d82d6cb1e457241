/*
 * Identifies a tag by cache id and datum, optionally backed by a TagFile. When a file is present,
 * the instance, cache, string ids, reference assignment and saving all go through that file.
 * Otherwise they go through the tag cache that TagCacheCollection returns for CacheId. Every
 * property is recomputed on each access rather than stored, so it reflects the cache's current
 * state.
 */
using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.UI.Utilities;

namespace Mutation.Halo.Rendering.UI
{
    public class TagBlockOwner
    {
        public int CacheId { get; private set; }
        public datum_index Datum { get; private set; }
        public FileTreeDatum FileTreeDatum { get; private set; }
        public TagInstance TagInstance
        {
            get
            {
                if (tagFile != null)
                    return tagFile.TagInstance;
                return TagCacheCollection.GetTagCacheFromId(CacheId).GetTagInstance(Datum);
            }
        }
        public bool ReadOnly
        {
            get
            {
                return TagCache.ReadOnly;
            }
        }
        /// <summary>
        /// Returns false when the instance has no change history.
        /// </summary>
        public bool Modified
        {
            get
            {
                var history = TagInstance.GetTagChangeHistory();
                return history != null ? history.UnsavedChanges : false;
            }
        }
        /// <summary>
        /// Uses the file's dependency cache when one exists, otherwise the cache that owns the
        /// instance.
        /// </summary>
        public TagCache TagCache
        {
            get
            {
                if (tagFile != null)
                    return tagFile.TagDependencyCache;
                return TagInstance.TagCacheOwner;
            }
        }
        public StringIdCache StringIdCache
        {
            get
            {
                if (tagFile != null)
                    return tagFile.StringIdCache;
                return TagInstance.StringIdCache;
            }
        }

        private TagFile tagFile = null;

        public TagBlockOwner(int cacheId, datum_index datum)
        {
            CacheId = cacheId;
            Datum = datum;
            FileTreeDatum = new FileTreeDatum(cacheId, datum);
        }

        public TagBlockOwner(int cacheId, datum_index datum, TagFile tagFile)
        {
            CacheId = cacheId;
            Datum = datum;
            FileTreeDatum = new FileTreeDatum(cacheId, datum);
            this.tagFile = tagFile;
        }

        /// <summary>
        /// In cache mode, looks up the path in the cache for CacheId and writes the found datum
        /// back through ref.
        /// </summary>
        public void AssignTagReference(ref datum_index datum, string tagPath)
        {
            if (tagFile != null)
            {
                tagFile.AssignTagReference(datum, tagPath);
            }
            else
            {
                var tagIndex = TagCacheCollection.GetTagCacheFromId(CacheId).IndexOf(tagPath);
                // IndexOf returns -1 for an unknown path, and this turns that into an exception.
                if (tagIndex == -1)
                    throw new System.Exception("Tag path does not exit in the specified tag cache");
                datum = TagCacheCollection.GetTagCacheFromId(CacheId)[tagIndex].Datum;
            }
        }

        public void AssignTagReference(TagGroups.FieldTypes.TagReference tagRef, string tagPath)
        {
            if (tagFile != null)
            {
                tagFile.AssignTagReference(tagRef, tagPath);
            }
            else
            {
                var tagIndex = TagCacheCollection.GetTagCacheFromId(CacheId).IndexOf(tagPath);
                if (tagIndex == -1)
                    throw new System.Exception("Tag path does not exit in the specified tag cache");
                // Copies both the datum and the group tag from the matching cache entry.
                tagRef.Datum = TagCacheCollection.GetTagCacheFromId(CacheId)[tagIndex].Datum;
                tagRef.GroupTag = TagCacheCollection.GetTagCacheFromId(CacheId)[tagIndex].GroupTag;
            }
        }

        public string ResolveTagReference(datum_index datum, out bool tagFileMissing)
        {
            // A datum of uint.MaxValue means an empty reference and yields an empty path;
            // otherwise the path comes from the file-aware TagCache at datum.index.
            string refTagPath = datum != (datum_index)uint.MaxValue ? TagCache[(int)datum.index].GetFullTagPath() : "";
            // The path is checked against the cache for CacheId, which can differ from TagCache
            // when a file is attached.
            var tagIndex = TagCacheCollection.GetTagCacheFromId(CacheId).IndexOf(refTagPath);

            if (tagIndex == -1)
            {
                tagFileMissing = true;
            }
            else
                tagFileMissing = false;

            return refTagPath;
        }

        public void SaveChanges()
        {
            // The read-only check runs before anything is written.
            if (ReadOnly)
                throw new System.Exception("Cannot save read-only tag instance");

            tagFile.Save();
            DebugLog.WriteLine(DebugLogLevel.Info, $"Saved changes to {TagInstance.GetFullTagPath()}");
        }
    }
}
