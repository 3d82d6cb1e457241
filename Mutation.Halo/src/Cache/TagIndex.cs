/*
 * Looks up game tags by datum index, deserializes them from the owning map on first request, and
 * caches the result in the entry's Instance. GetTagInstance validates the datum and chooses
 * between the cached copy and a fresh load. GetTagInstanceInternal performs the read between the
 * owner's BeginDeserialization and EndDeserialization, then stamps path, group, datum and caches
 * onto the instance. multilingual_unicode_string decodes one of its stored byte arrays as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization.Native;
using SharpDX;

namespace Mutation.Halo.Cache
{
    public struct multilingual_unicode_string
    {
        public string_id StringId { get; set; }
        public List<byte[]> UnicodeStrings { get; set; }

        public string GetString(int index)
        {
            return Encoding.UTF8.GetString(UnicodeStrings[index]);
        }
    }

    public class TagIndex : TagCache
    {
        protected TagDataDeserializer deserializer;
        public StringIdCache StringIdCache { get; protected set; }

        public TagIndex(EngineVersion version, ISerializationContext owner, SerializationFlags flags, StringIdCache stringIdCache) 
            : base(version, owner, flags, false)
        {
            if(owner == null)
                throw new NullReferenceException("Owner cannot be null");

            StringIdCache = stringIdCache;

            // The FileType_XboxMemory flag selects NativeDataDeserializer; any other flags get the
            // plain TagDataDeserializer.
            if (flags.HasFlag(SerializationFlags.FileType_XboxMemory))
                deserializer = new NativeDataDeserializer(Version);
            else
                deserializer = new TagDataDeserializer(Version);
        }

        public void SetReadOnly()
        {
            ReadOnly = true;
        }

        public override TagInstance GetTagInstance(datum_index datum, Type type = null, SerializationFlags flags = SerializationFlags.None)
        {
            // A datum with every bit set names no tag and yields null rather than an error.
            if (datum == (datum_index)uint.MaxValue)
                return null;

            // The index must be in range and the stored entry's full Datum must equal the one
            // passed, so a datum whose index matches but whose other bits differ is rejected.
            if (datum.index >= tagCache.Count || tagCache[(int)datum.index].Datum != datum)
            {
                throw new IndexOutOfRangeException("Datum index does not exist in the tag cache");
            }
            if (flags.HasFlag(SerializationFlags.Operation_Decompile))
            { // Force a reload
                return GetTagInstanceInternal(datum, type, flags);
            }
            else
            {
                if (tagCache[(int)datum.index].Instance != null)
                {
                    return tagCache[(int)datum.index].Instance;
                }
                else
                    return GetTagInstanceInternal(datum, type, flags);
            }
        }

        protected TagInstance GetTagInstanceInternal(datum_index datum, Type type, SerializationFlags flags)
        {
            // With no type given, the type comes from the tag group registered for the entry's
            // group tag.
            if (type == null)
                type = TagGroups.TagGroups.TagGroupFromGroupTag(tagCache[(int)datum.index].GroupTag).TagType;

            var reader = Owner.BeginDeserialization(Flags | flags, tagCache[(int)datum.index]);

            var instance = (TagInstance)deserializer.DeserializeTag(Owner, reader, Flags | flags, type);

            Owner.EndDeserialization();

            // Template loads are returned but not cached, so the next normal request still reuses
            // the earlier copy or deserializes again.
            if (!flags.HasFlag(SerializationFlags.Operation_TemplateDeserialization))
                tagCache[(int)datum.index].Instance = instance;

            instance.TagDatum = tagCache[(int)datum.index].Datum;
            instance.TagGroupTag = tagCache[(int)datum.index].GroupTag;
            instance.TagFilePath = tagCache[(int)datum.index].FilePath;
            instance.IsExternal = tagCache[(int)datum.index].IsExternal;
            instance.TagCacheOwner = this;
            instance.StringIdCache = this.StringIdCache;

            return instance;
        }
    }
}
