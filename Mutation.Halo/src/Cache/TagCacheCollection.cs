/*
 * Keeps a process-wide registry of the tag caches open in the tool, each under an integer ID,
 * behind one reader-writer lock. Adding a cache takes the write lock; every lookup, listing and
 * query takes the read lock, so reads can overlap but never overlap an add. Listings are copied
 * into arrays before the lock is released, so callers can enumerate them while other threads add
 * caches. IsTagFolderOpen checks a candidate folder against the directory of every open
 * file-collection cache, so the same folder or a nested one is not opened twice.
 */
using System;
using System.Linq;
using System.IO;
using System.Threading;
using System.Collections.Generic;

using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.Cache
{
    /// <summary>
    /// A class for maintaining a collection of tag caches that are opened within the tool. 
    /// </summary>
    public static class TagCacheCollection
    {
        #region Legacy Implementation

        /// <summary>
        /// The ID to assign to the next tag cache added to the collection.
        /// </summary>
        private static int nextTagCacheId = 0;

        /// <summary>
        /// The opened tag caches, keyed by ID.
        /// </summary>
        private static SortedDictionary<int, TagCache> tagCacheDictionary = new SortedDictionary<int, TagCache>();

        /// <summary>
        /// A synchronization lock.
        /// </summary>
        private static ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Adds a new tag cache to the collection.
        /// </summary>
        /// <param name="tagCache">The tag cache to add to the list.</param>
        /// <returns>The ID of the new tag cache.</returns>
        public static int AddTagCache(TagCache tagCache)
        {
            // IDs come from a counter that only increases, starting at 0. It is read and
            // incremented under the write lock, so two concurrent adds never get the same ID. The
            // -1 is always overwritten before it is returned.
            int newId = -1;

            // Aquire the lock
            cacheLock.EnterWriteLock();

            // Aquired lock, assign the next ID to the new tag cache
            newId = nextTagCacheId++;

            // Add the new cache to the dictionary
            tagCacheDictionary.Add(newId, tagCache);

            // Release the lock
            cacheLock.ExitWriteLock();

            // Return the ID
            return newId;
        }

        /// <summary>
        /// Returns the tag cache with the specified ID.
        /// </summary>
        /// <param name="cacheId">The ID of the tag cache to retreive.</param>
        /// <returns>The requested tag cache.</returns>
        public static TagCache GetTagCacheFromId(int cacheId)
        {
            // Returns the cache registered under cacheId, read under the shared read lock.
            TagCache tagCache = null;

            // Aquire the lock
            cacheLock.EnterReadLock();

            // The dictionary indexer throws KeyNotFoundException for an ID that was never handed
            // out by AddTagCache.
            tagCache = tagCacheDictionary[cacheId];

			// Release the lock
            cacheLock.ExitReadLock();

            // Returns the reference stored in the registry, so callers share the same cache
            // object.
            return tagCache;
        }

        /// <summary>
        /// Returns a collection of tag caches.
        /// </summary>
        /// <returns>An array of tag caches.</returns>
        public static KeyValuePair<int, TagCache>[] GetTagCacheList()
        {
            // Aquire the lock
            cacheLock.EnterReadLock();

            // ToArray takes a snapshot while the read lock is held. Because the dictionary is a
            // SortedDictionary, the pairs come out in ascending ID order.
            KeyValuePair<int, TagCache>[] dictionary = tagCacheDictionary.ToArray();
            
			// Release the lock
            cacheLock.ExitReadLock();

            // The returned array is independent of the registry, so later adds do not change it.
            return dictionary;
        }

        /// <summary>
        /// Gets an array of tag caches that have unsaved changes.
        /// </summary>
        /// <returns>An array of tag cache objects.</returns>
        public static KeyValuePair<int, TagCache>[] GetTagCachesWithUnsavedChanges()
        {
            // Aquire the read lock
            cacheLock.EnterReadLock();

            // A cache with no modification cache is skipped rather than dereferenced. Only caches
            // whose unsaved tag count is above zero are included, in ascending ID order.
            KeyValuePair<int, TagCache>[] unsavedTags = tagCacheDictionary.Where(c => c.Value.TagModificationCache != null && c.Value.TagModificationCache.UnsavedTagCount > 0).ToArray();

			// Release the read lock
			cacheLock.ExitReadLock();

            // Return the array of tag caches
            return unsavedTags;
        }

        /// <summary>
        /// Checks whether a tag folder is already opened as a tag cache.
        /// </summary>
        /// <param name="tagFolder">The path to the tag folder to check.</param>
        /// <returns>True if the tag folder is opened, otherwise; false.</returns>
        public static bool IsTagFolderOpen(string tagFolder)
        {
            // Aquire the read lock
            cacheLock.EnterReadLock();

            // Initialize the returnValue
            bool returnValue = false;

            // Iterate each tag cache
            foreach (int key in tagCacheDictionary.Keys)
            {
                // Is the current tag cache a file collection
                if (tagCacheDictionary[key] is TagFileCollection<TagFile> collection)
                {
                    // Is current tag folder a sub-folder or parent folder of the already opened tag folder (same directory)
                    if (tagFolder == collection.TagDirectory || PathIsSubdirectory(tagFolder, collection.TagDirectory) ||
                        PathIsSubdirectory(collection.TagDirectory, tagFolder))
                    {
                        // Indicate the folder has already been opened and break from loop
                        returnValue = true;
                        // Stops at the first match. Execution still falls through to release the
                        // read lock below.
                        break;
                    }
                }
            }

            // Release the read lock
            cacheLock.ExitReadLock();

            // Return the return value
            return returnValue;
        }

        /// <summary>
        /// Determines whether a path is a subdirectory of another directory.
        /// </summary>
        /// <param name="pathA">The path to check.</param>
        /// <param name="pathB">The path to compare against.</param>
        /// <returns>True if pathA starts with pathB at a directory boundary and their parent directories differ; otherwise, false.</returns>
        private static bool PathIsSubdirectory(string pathA, string pathB)
        {
            // Check if pathA starts with pathB at a directory boundary
            if (pathA.StartsWith(pathB, StringComparison.CurrentCultureIgnoreCase) &&
                (pathA.Length == pathB.Length || pathB.EndsWith(Path.DirectorySeparatorChar.ToString()) ||
                 pathB.EndsWith(Path.AltDirectorySeparatorChar.ToString()) ||
                 pathA[pathB.Length] == Path.DirectorySeparatorChar || pathA[pathB.Length] == Path.AltDirectorySeparatorChar))
            {
                // Get the parent directories for both path A and path B
                string pathAParent = Directory.GetParent(pathA).FullName;
                // Example: pathA "C:\tags\a" and pathB "C:\tags". The prefix check passes, and the
                // parents are "C:\tags" and "C:\". They differ, so the method returns true, and
                // pathA is treated as nested in pathB.
                string pathBParent = Directory.GetParent(pathB).FullName;

                // Check if the parent paths are EQUAL, i.e., they are the same directory
                return pathAParent != pathBParent;
            }
            else
            {
                // A pathA that does not start with pathB, ignoring case under the current culture,
                // is never treated as nested.
                return false;
            }
        }

        #endregion
    }
}
