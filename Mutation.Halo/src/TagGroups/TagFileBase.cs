/*
 * Base for tag files, each owning a tag instance, a dependency cache and a string id cache, and
 * mapping between file paths or strings and the datums and string ids stored in tag fields. Paths
 * passed in carry an extension, which selects the tag group, while cache entries store the path
 * without it. Subclasses supply the read and write steps and the serialization callbacks.
 */
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using System;
using System.Collections.Generic;
using System.IO;

namespace Mutation.Halo.TagGroups
{
    public abstract class TagFileBase: ISerializationContext
    {
        public string Directory { get; protected set; }

        public string TagFilePath { get; set; }
        /// <summary>
        /// Joins with a backslash only when Directory is non-empty, so "tags" plus "a\b.ext" gives
        /// "tags\a\b.ext", and an empty Directory gives just "a\b.ext".
        /// </summary>
        public string FullFilePath
        {
            get
            {
                return (Directory.Length > 0) ? Directory + @"\" + TagFilePath : TagFilePath;
            }
        }

        public TagInstance TagInstance { get; protected set; }

        public TagDependencyCache TagDependencyCache { get; protected set; }
        public StringIdCache StringIdCache { get; protected set; }

        public DateTime LastWriteTime { get; protected set; }

        /// <summary>
        /// Both caches start empty; the dependency cache is tied to the parent cache and to this
        /// file.
        /// </summary>
        public TagFileBase(string directory, string filePath, TagCache parentTagCache, EngineVersion version, SerializationFlags flags)
        {
            Directory               = directory;
            TagFilePath             = filePath;

            TagDependencyCache      = new TagDependencyCache(parentTagCache, this, flags, false);
            StringIdCache           = new StringIdCache(version);
        }

        public abstract bool ReadFromFile(TagFileLoadFlags flags);
        /// <summary>
        /// Returns true whether or not the instance has a change history.
        /// </summary>
        public virtual bool Save()
        {
            //When doing this, we are assuming that our in-memory tree represents the most recent version of our tag
            //so we flush all pending unsaved changes into our change history stack.
            TagChangeHistory changeHistory = TagInstance.GetTagChangeHistory();
            if (changeHistory != null)
                changeHistory.FlushUnsavedChanges();

            return true;
        }
        /// <summary>
        /// Returns false without changing the reference when the file's group fails the reference's
        /// allowed group; the value "****" allows any group.
        /// </summary>
        public virtual bool AssignTagReference(TagReference tagRef, string tagFile)
        {
            //Assign group tag of reference
            TagGroup tagGroup = TagGroups.TagGroupFromFromName(Path.GetExtension(tagFile).Substring(1));
            if (tagRef.AllowedGroupTag != "****")
            {
                if (!TagGroups.CheckGroupTagConstraint(tagGroup.GroupTag, tagRef.AllowedGroupTag))
                    return false;
            }
            tagRef.GroupTag = tagGroup.GroupTag;

            AssignTagReference(tagRef.Datum, tagFile);

            return true;
        }
        /// <summary>
        /// Looks up the cache by full path including extension, and adds an entry keyed by group
        /// and extension-less path only when none matches; the entry's salt and index are then
        /// copied into datum.
        /// </summary>
        public virtual void AssignTagReference(datum_index datum, string tagFile)
        {
            int index = TagDependencyCache.IndexOf(tagFile);
            if (index == -1)
            {
                //Add the reference if it does not already exist
                string tagExtension = Path.GetExtension(tagFile).Remove(0, 1);
                string tagPath = tagFile.Substring(0, tagFile.LastIndexOf('.'));

                TagGroup tagGroup = TagGroups.TagGroupFromFromName(tagExtension);
                index = TagDependencyCache.Add(tagGroup.GroupTag, tagPath, false).index;
            }
            datum.salt = TagDependencyCache[index].Datum.salt;
            datum.index = TagDependencyCache[index].Datum.index;
        }
        /// <summary>
        /// Uses the same lookup-or-add as above, but returns a new datum for the entry.
        /// </summary>
        public virtual datum_index ReferenceTag(string tagFile)
        {
            int index = TagDependencyCache.IndexOf(tagFile);
            if (index == -1)
            {
                //Add the reference if it does not already exist
                string tagExtension = Path.GetExtension(tagFile).Remove(0, 1);
                string tagPath = tagFile.Substring(0, tagFile.LastIndexOf('.'));

                TagGroup tagGroup = TagGroups.TagGroupFromFromName(tagExtension);
                index = TagDependencyCache.Add(tagGroup.GroupTag, tagPath, false).index;
            }
            return new datum_index(TagDependencyCache[index].Datum);
        }
        public virtual string ResolveTagReference(TagReference reference) 
        {
            return ResolveTagReference(reference.Datum);
        }
        public virtual string ResolveTagReference(datum_index datum) 
        {
            return TagDependencyCache[datum].GetFullTagPath();
        }
        public virtual void AssignStringId(ref string_id stringId, string value)
        {
            stringId = StringIdCache.Add(value);
        }
        public virtual string ResolveStringId(string_id stringId) 
        {
            // An id whose index is at or past the cache's count yields an empty string.
            if (stringId.Index >= StringIdCache.Count)
                return string.Empty;
            else
                return StringIdCache[stringId];
        }
        
        public abstract BinaryWriter BeginSerialiation(SerializationFlags flags, object context);
        public abstract BinaryReader BeginDeserialization(SerializationFlags flags, object context);

        public abstract void EndDeserialization();
        public abstract void EndSerialization();

        public abstract object ResolveReference(SerializationFlags flags, ReferenceType type, object value);

        public abstract bool ValidateReference(ReferenceType type, object value);

        public abstract byte[] LocateRawData(int offset, int size);
    }
}
