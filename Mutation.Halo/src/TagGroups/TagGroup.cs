/*
 * Holds per-tag state and per-group metadata. TagInstance keeps a cached full path, made of its
 * extension-less path plus its group name, and rebuilds it whenever the group tag or the path is
 * set. It also links to the caches that resolve its datums and string ids. TagGroup describes one
 * group: its tag, parent, name, sizes, version and the type its tags deserialize into, and it
 * sorts by group tag string.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using System;

namespace Mutation.Halo.TagGroups
{
    public class TagInstance
    {
        public datum_index TagDatum {
            get;
            set;
        }

        private GroupTag tagGroupTag;
        private string tagFilePath;
        /// <summary>
        /// Both setters below rebuild this, so once path and group are set it reads
        /// "path.groupname"; for example, "a\b" with group name "ext" gives "a\b.ext".
        /// </summary>
        private string fullTagPath = "";

        public GroupTag TagGroupTag {
            get {
                return tagGroupTag;
            }
            set {
                tagGroupTag = value;
                fullTagPath = tagFilePath + "." + TagGroups.TagGroupFromGroupTag(TagGroupTag).Name;
            }
        }
        public string TagFilePath {
            get {
                return tagFilePath;
            }
            set {
                tagFilePath = value;
                fullTagPath = tagFilePath + "." + TagGroups.TagGroupFromGroupTag(TagGroupTag).Name;
            }
        }

        public bool IsExternal {
            get; set;
        }

        public Halo.Cache.TagCache TagCacheOwner {
            get; set;
        }
        public Halo.Cache.StringIdCache StringIdCache {
            get; set;
        }

        public Rendering.TagRenderState RenderState {
            get; set;
        }
        public string GetFullTagPath()
        {
            return fullTagPath;
        }

        /// <summary>
        /// Render state is created only for subclasses that implement IRenderable.
        /// </summary>
        public TagInstance()
            {
            if (this is GameToolsDotNet.Rendering.Interfaces.IRenderable)
                RenderState = new Rendering.TagRenderState((GameToolsDotNet.Rendering.Interfaces.IRenderable)this);
            }
        /// <summary>
        /// Identity fields are copied straight into the private fields, which skips the setters and
        /// their group lookup; the clone gets the all-ones datum and no caches, so it is detached
        /// from any file until attached again.
        /// </summary>
        public TagInstance Clone()
        {
            TagInstance tagInstance = TagCloning.CloneBlock<TagInstance>(this);
            tagInstance.TagDatum      = (datum_index)uint.MaxValue;
            tagInstance.tagGroupTag     = TagGroupTag;
            tagInstance.tagFilePath     = TagFilePath;
            tagInstance.fullTagPath     = fullTagPath;
            tagInstance.IsExternal      = IsExternal;
            tagInstance.TagCacheOwner   = null;
            tagInstance.StringIdCache   = null;

            return tagInstance;
        }

        /// <summary>
        /// Returns null when the instance has no owner or the owner has no modification cache;
        /// otherwise the history is fetched or created under the full tag path.
        /// </summary>
        public Halo.Cache.TagChangeHistory GetTagChangeHistory()
        {
            if (TagCacheOwner != null && TagCacheOwner.TagModificationCache != null)
                return TagCacheOwner.TagModificationCache.GetOrAddTagChangeHistory(GetFullTagPath());

            return null;
        }
    }
    public class TagGroup : IComparable
    {
        public GroupTag GroupTag { get; private set; }
        public GroupTag ParentGroupTag { get; private set; }

        public string Name { get; private set; }
        public int CacheFileSize { get; private set; }
        public int TagFileSize { get; private set; }
        public int HEKSize { get; private set; }
        public int Version { get; private set; }

        public Type TagType { get; private set; }

        public TagGroup(GroupTag groupTag, GroupTag parentGroupTag, string name, int cacheFileSize, int tagFileSize, int hekSize, int version, Type tagType)
        {
            GroupTag = groupTag;
            ParentGroupTag = parentGroupTag;

            Name = name;
            CacheFileSize = cacheFileSize;
            TagFileSize = tagFileSize;
            HEKSize = hekSize;
            Version = version;

            TagType = tagType;
        }

        /// <summary>
        /// Orders groups by ordinal comparison of their group tag strings; obj must be a TagGroup.
        /// </summary>
        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(GroupTag.AsString(), ((TagGroup)obj).GroupTag.AsString());
        }
    }
}
