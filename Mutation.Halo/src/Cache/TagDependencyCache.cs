/*
 * Holds a list of references from a tag to other tag files and resolves them through a parent
 * cache. ReferenceTag returns the datum of an existing entry for a path, or adds a new entry whose
 * group is chosen from the file extension. GetTagInstance turns a datum back into the stored path
 * and asks the parent cache to load that tag. UpdateDependencyReference rewrites only the path of
 * an entry and keeps its datum. The cache shares the parent's modification tracking.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Attributes;


namespace Mutation.Halo.Cache
{
    /// <summary>
    /// A TagCache with no engine version whose entries are dependency references, not loaded tags.
    /// </summary>
    public class TagDependencyCache : TagCache
    {
        /// <summary>
        /// Gets or sets the parent tag cache for this dependency cache.
        /// </summary>
        public TagCache ParentTagCache { get; set; }

        /// <summary>
        /// Intializes a new instance of the TagDependencyCache class.
        /// </summary>
        /// <param name="parentTagCache">The parent tag cache of this dependency cache.</param>
        /// <param name="owner">The serialization context that owns this cache.</param>
        /// <param name="flags">The serialization flags.</param>
        /// <param name="readOnly">Whether the cache is read only.</param>
        public TagDependencyCache(TagCache parentTagCache, ISerializationContext owner, SerializationFlags flags, bool readOnly = false) :
            base(EngineVersion.None, owner, flags, readOnly)
        {
            // Initialize the new instance of this class
            ParentTagCache = parentTagCache;
            // Sharing the parent's modification cache means edits made through this cache count
            // toward the parent's unsaved tags. With a null parent, the value set by the base
            // constructor is kept.
            if (ParentTagCache != null)
                this.TagModificationCache = ParentTagCache.TagModificationCache;
        }

        /// <summary>
        /// Creates a new reference to tag file within the dependency list.
        /// </summary>
        /// <param name="tagFile">The tag file to add.</param>
        /// <returns>The index of the new dependency list entry.</returns>
        public override datum_index ReferenceTag(string tagFile)
        {
            // Look up the tag file in the dependency list
            int entry = IndexOf(tagFile);

            // Does this tag file exist already?
            if (entry == -1)
            {
                // Get the extension of the tag file
                string extension = Path.GetExtension(tagFile).Remove(0, 1);

                // Lookup the new reference tag group
                string strippedPath = tagFile.Substring(0, tagFile.LastIndexOf('.'));
                // Example: for "objects\weapon.weapon", the extension becomes "weapon" once the
                // leading dot is removed, and strippedPath becomes "objects\weapon". The path must
                // have an extension, because Remove(0, 1) on the empty extension throws
                // ArgumentOutOfRangeException.
                TagGroup addGroup = TagGroups.TagGroups.TagGroupFromFromName(extension);

                // Add the new dependency list index
                entry = Add(addGroup.GroupTag, strippedPath, false).index;
            }

            // Return the dependency index
            return this[entry].Datum;
        }

        /// <summary>
        /// Gets a tag instance for a specified datum index.
        /// </summary>
        /// <param name="datum">The datum index of the tag instance to retreive.</param>
        /// <param name="type">The type of the tag instance.</param>
        /// <param name="flags">The serialization flags.</param>
        /// <returns>Ahe tag instance associated with the specified datum index.</returns>
        public override TagInstance GetTagInstance(datum_index datum, Type type = null, SerializationFlags flags = SerializationFlags.None)
        {
            // No tag cache from which to retreive the tag
            if (ParentTagCache == null)
                return null;

            // Check for an invalid datum index
            if (datum == (datum_index)uint.MaxValue)
                return null;

            // Index cannot be larger than cache
            if (datum.index >= tagCache.Count)
                throw new IndexOutOfRangeException("Datum index does not exist in the tag cache");

            // datum.index is used directly as the entry's position in the list. The parent
            // resolves the tag by its full path. The type argument and the incoming flags are not
            // forwarded; SerializationFlags.None is passed instead.
            return ParentTagCache.GetTagInstance(tagCache[(int)datum.index].GetFullTagPath(), SerializationFlags.None);
        }

        /// <summary>
        /// Changes the path of a dependency reference in the dependency cache.
        /// </summary>
        /// <param name="index">The index of the entry to update.</param>
        /// <param name="tagFilePath">The updated path of the file.</param>
        public void UpdateDependencyReference(int index, string tagFilePath)
        {
            // Strip extension
            if (tagFilePath.LastIndexOf('.') != -1)
                tagFilePath = tagFilePath.Substring(0, tagFilePath.LastIndexOf('.'));

            // Update the reference
            TagCacheEntry entry = new TagCacheEntry(
                this[index].Datum,
                this[index].GroupTag,
                tagFilePath,
                this[index].IsExternal);
            // The entry is replaced as a whole with the same datum, group tag and external flag,
            // so existing datum references keep pointing at this slot. Only the extensionless path
            // changes, matching how ReferenceTag stores paths. A path with no dot is stored
            // unchanged.
            this[index] = entry;
        }
    }
}
