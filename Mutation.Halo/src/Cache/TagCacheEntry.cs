/*
 * Describes one tag in a tag cache: the constructor fixes its datum, group tag, path and external
 * flag, while the deserialized Instance can be set later.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache
{
    public class TagCacheEntry
    {
        #region Properties

        public datum_index Datum { get; private set; }

        public GroupTag GroupTag { get; private set; }

        public string FilePath { get; private set; }

        public bool IsExternal { get; private set; }

        public TagInstance Instance { get; set; }

        #endregion

        #region Methods

        public TagCacheEntry(datum_index datum, GroupTag groupTag, string filePath, bool isExternal = false)
        {
            Datum = datum;
            GroupTag = groupTag;
            FilePath = filePath;
            IsExternal = isExternal;
        }

        /// <summary>
        /// Convenience function for cleaner code.
        /// </summary>
        /// <typeparam name="T">Tag type to cast as.</typeparam>
        /// <returns>Non-null instance of T.</returns>
        public T GetInstance<T>() where T : TagInstance
        {
            // A plain cast, so an Instance of another tag type throws InvalidCastException.
            return (T)Instance;
        }

        public string GetFullTagPath()
        {
            // The group's Name becomes the extension, so path a\b in a group named n gives a\b.n;
            // the shared resource database uses this full path as its tag key.
            return FilePath + "." + TagGroups.TagGroups.TagGroupFromGroupTag(GroupTag).Name;
        }

        public override string ToString()
        {
            return string.Format("GroupTag='{0}' {1} FilePath={2}", GroupTag.ToString(), Datum.ToString(), FilePath);
        }

        #endregion
    }
}
