/*
 * Maps full tag paths to their TagChangeHistory, so only tags that have been edited get a history,
 * and lets several threads read and change that map. Every access goes through one
 * ReaderWriterLockSlim: lookups and counts take the read lock, changes take the write lock.
 * GetOrAddTagChangeHistory loads the tag from the owning TagCache the first time a path is seen.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.Cache
{
    public class TagModificationCache
    {
        public TagCache Owner { get; private set; }

        protected Dictionary<string, TagChangeHistory> modifiedTags = new Dictionary<string, TagChangeHistory>();
        protected ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public TagModificationCache(TagCache owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Getting a path that has no history throws KeyNotFoundException; the setter adds or
        /// replaces the entry.
        /// </summary>
        public TagChangeHistory this[string tagPath]
        {
            get
            {
                cacheLock.EnterReadLock();
                try
                {
                    return modifiedTags[tagPath];
                }
                finally
                {
                    cacheLock.ExitReadLock();
                }
            }
            set
            {
                cacheLock.EnterWriteLock();
                modifiedTags[tagPath] = value;
                cacheLock.ExitWriteLock();
            }
        }

        public int UnsavedTagCount
        {
            get
            {
                cacheLock.EnterReadLock();
                int result = modifiedTags.Count(kv => kv.Value.UnsavedChanges);
                cacheLock.ExitReadLock();

                return result;
            }
        }

        /// <summary>
        /// Only one thread can hold the upgradeable lock at a time, so the check and the add cannot
        /// race and one path never gets two histories. Readers keep going until the write lock is
        /// taken, which happens only after the tag has been loaded with SerializationFlags.None.
        /// </summary>
        public TagChangeHistory GetOrAddTagChangeHistory(string fullTagPath)
        {
            TagChangeHistory chain = null;
            cacheLock.EnterUpgradeableReadLock();
            try
            {
                if (!modifiedTags.ContainsKey(fullTagPath))
                {
                    chain = new TagChangeHistory();
                    chain.TagInstance = Owner.GetTagInstance(fullTagPath, SerializationFlags.None);

                    cacheLock.EnterWriteLock();
                    modifiedTags.Add(fullTagPath, chain);
                    cacheLock.ExitWriteLock();
                }

                chain = modifiedTags[fullTagPath];
            }
            finally
            {
                cacheLock.ExitUpgradeableReadLock();
            }

            return chain;
        }

        public void Clear()
        {
            cacheLock.EnterWriteLock();
            modifiedTags.Clear();
            cacheLock.ExitWriteLock();
        }

        /// <summary>
        /// Returns a copy taken under the read lock, so callers can iterate it after the lock is
        /// released.
        /// </summary>
        public KeyValuePair<string, TagChangeHistory>[] GetUnsavedTags()
        {
            KeyValuePair<string, TagChangeHistory>[] result = null;

            cacheLock.EnterReadLock();
            result = modifiedTags.Where(kv => kv.Value.UnsavedChanges).ToArray();
            cacheLock.ExitReadLock();

            return result;
        }

        /// <summary>
        /// Moves the existing history to the new key and returns false when the old path has none;
        /// newTagPath must not already be a key, as Dictionary.Add rejects duplicates.
        /// </summary>
        public bool RenameTagFile(string oldTagPath, string newTagPath)
        {
            bool Result = false;
            cacheLock.EnterWriteLock();
            try
            {
                if (modifiedTags.ContainsKey(oldTagPath))
                {
                    var history = modifiedTags[oldTagPath];
                    modifiedTags.Remove(oldTagPath);
                    modifiedTags.Add(newTagPath, history);
                    Result = true;
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }

            return Result;
        }

        public bool Remove(string tagFilePath)
        {
            bool result;
            cacheLock.EnterWriteLock();
            result = modifiedTags.Remove(tagFilePath);
            cacheLock.ExitWriteLock();

            return result;
        }
    }
}
