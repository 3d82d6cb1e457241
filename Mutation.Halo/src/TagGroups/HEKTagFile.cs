/*
 * Loads a tag file from disk into a TagInstance. ReadFromFile can first have PromTool upgrade
 * and/or postprocess the file. It then picks the tag group from the file extension and opens the
 * file through BeginDeserialization, which reads the header and checks its signature. The reader
 * goes to HEKDataDeserializer, the resulting instance gets its path, owner and cache fields, and
 * EndDeserialization closes the reader. ResolveReference turns references into entries in the
 * file's dependency and string id caches, and only during deserialization.
 */
using System;
using System.IO;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.HEK.Tool;

namespace Mutation.Halo.TagGroups
{
    public class HEKTagFile : TagFileBase
    {
        /// <summary>
        /// Filled by BeginDeserialization, which sets only the group tag, version and signature.
        /// </summary>
        private tag_file_header tagFileHeader;

        /// <summary>
        /// Set by BeginDeserialization and closed and cleared by EndDeserialization, so the two
        /// calls must be paired.
        /// </summary>
        protected BinaryReader reader = null;
        protected BinaryWriter writer = null;

        public HEKTagFile(string directory, string filePath, TagCache parentTagCache) : 
            base(directory, filePath, parentTagCache, EngineVersion.None, SerializationFlags.FileType_HEKTagFile)
        {
            // The type comparison is exact, so a class derived from TagFileCollection<HEKTagFile>
            // is rejected as well.
            if (parentTagCache == null || parentTagCache.GetType() != typeof(TagFileCollection<HEKTagFile>)) 
            {
                throw new InvalidOperationException("parentTagCache must be a TagFileCollection<HEKTagFile>");
            }
        }

        public static HEKTagFile ReadFromFile(
            string tagDirectory,
            string filePath, 
            TagCache parentTagCache, 
            TagFileLoadFlags flags = TagFileLoadFlags.None)
        {
            // The bool returned by the instance load is discarded, so failures reach the caller
            // only as exceptions.
            var result = new HEKTagFile(tagDirectory, filePath, parentTagCache);
            result.ReadFromFile(flags);
            return result;
        }

        public override bool ReadFromFile(TagFileLoadFlags flags)
        {
            // Requesting postprocessing forces the upgrade step even when SkipHEKUpgrade is set.
            // For example, with flags None the upgrade gets RepairStringIdCaches,
            // RemoveInvalidFields and UpgradeDefinitionsToLatest.
            if (flags.HasFlag(TagFileLoadFlags.HEKPostprocessTagFile) || !flags.HasFlag(TagFileLoadFlags.SkipHEKUpgrade))
            {
                var upgradeFlags = HEKTagLoadFlags.RepairStringIdCaches;

                // unless invalid fields are to be kept, remove them upon upgrade
                if (!flags.HasFlag(TagFileLoadFlags.HEKKeepInvalidFields))
                    upgradeFlags |= HEKTagLoadFlags.RemoveInvalidFields;

                // if the tag file is going to be post-processed, it doesn't need to be upgraded afterwards
                if (!flags.HasFlag(TagFileLoadFlags.HEKPostprocessTagFile))
                    upgradeFlags |= HEKTagLoadFlags.UpgradeDefinitionsToLatest;
                
                if (!PromTool.Instance.UpgradeTagFile(TagFilePath, upgradeFlags))
                {
                    throw new Exception("Failed to upgrade tag file");
                }
            }

            // By default the file itself is read; the postprocessing branch below redirects the
            // read to a sibling file.
            string postprocessedFilePath = FullFilePath;

            if (flags.HasFlag(TagFileLoadFlags.HEKPostprocessTagFile))
            {
                if (!PromTool.Instance.PostprocessTagFile(TagFilePath))
                {
                    throw new Exception("Failed to postprocess tag file");
                }

                // The sibling sits in FullFilePath's directory. For example, TagFilePath
                // "weapons\rifle.weapon" gives "<dir>\rifle_postprocessed.weapon".
                postprocessedFilePath = Path.GetDirectoryName(FullFilePath) + "\\" + Path.GetFileNameWithoutExtension(TagFilePath) + "_postprocessed" + Path.GetExtension(TagFilePath);
            }

            // The group name is the extension without its leading dot, for example "weapon" from
            // "rifle.weapon".
            TagGroup tagGroup = TagGroups.TagGroupFromFromName(Path.GetExtension(TagFilePath).Substring(1));

            if (tagGroup == null)
            {
                throw new InvalidDataException("Unrecognized tag file '" + Path.GetExtension(TagFilePath).Substring(1) + "'");
            }

            var deserializer = new HEKDataDeserializer();
            // The chosen path is passed as the context, so the postprocessed copy is opened when
            // one was made.
            var reader = BeginDeserialization(SerializationFlags.Operation_Deserialize | SerializationFlags.CacheType_Xbox, postprocessedFilePath);

            TagInstance = (TagInstance)deserializer.DeserializeTag(this, reader, SerializationFlags.FileType_TagFilesAsXml | SerializationFlags.Operation_Deserialize | SerializationFlags.CacheType_Xbox, tagGroup.TagType);
            TagInstance.TagGroupTag = tagGroup.GroupTag;
            TagInstance.TagDatum = (datum_index)uint.MaxValue;
            // The path keeps everything before the last dot, so "weapons\rifle.weapon" becomes
            // "weapons\rifle".
            TagInstance.TagFilePath = TagFilePath.Substring(0, TagFilePath.LastIndexOf('.'));
            TagInstance.TagCacheOwner = TagDependencyCache;
            TagInstance.StringIdCache = StringIdCache;
            EndDeserialization();

            return true;
        }

        public override bool Save()
        {
            throw new NotImplementedException();
        }

        public override BinaryReader BeginDeserialization(SerializationFlags flags, object context)
        {
            // A non-null context is cast to string and used as the path; otherwise the tag's own
            // full path is read.
            string fullFilePath = context != null ? (string)context : FullFilePath;
            // The whole file is loaded into memory, so the file is already closed before
            // deserialization starts.
            var stream = new MemoryStream(File.ReadAllBytes(fullFilePath));

            reader = new BinaryReader(stream);

            tagFileHeader = new tag_file_header();

            // Header values are read at fixed offsets, and each read moves the stream from there;
            // the group tag and version are stored but not checked.
            reader.BaseStream.Position = 36;
            tagFileHeader.group_tag = reader.ReadGroupTag();

            reader.BaseStream.Position = 56;
            tagFileHeader.version = reader.ReadInt16();

            reader.BaseStream.Position = 60;
            tagFileHeader.blam_magic = reader.ReadGroupTag();

            // The signature is the only header value checked before the reader is returned.
            if (tagFileHeader.blam_magic != "BLM!")
            {
                throw new InvalidDataException("Tag file has invalid or unsupported signature");
            }

            return reader;
        }

        public override BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
        {
            throw new NotImplementedException();
        }

        public override void EndDeserialization()
        {
            reader.Close();
            reader = null;
        }

        public override void EndSerialization()
        {
            throw new NotImplementedException();
        }

        public override byte[] LocateRawData(int offset, int size)
        {
            throw new NotImplementedException();
        }

        public override object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
        {
            if (flags.HasFlag(SerializationFlags.Operation_Deserialize))
            {
                if (type == ReferenceType.DatumIndex)
                {
                    // For a datum index, the value is an array holding a group tag and a tag name.
                    // The pair is added to TagDependencyCache and the returned value is wrapped as
                    // a datum_index.
                    object[] nameParts = (object[])value;
                    return new datum_index(TagDependencyCache.Add((GroupTag)nameParts[0], (string)nameParts[1], false));
                }
                else if (type == ReferenceType.StringId)
                {
                    // The string is added to this file's StringIdCache, and whatever Add returns
                    // becomes the resolved reference.
                    return StringIdCache.Add((string)value);
                }
                else
                {
                    throw new NotSupportedException($"Reference type {type} not supported for HEK tags");
                }
            }
            else
            {
                throw new NotSupportedException("Only deserialization is supported for HEK tags");
            }
        }

        public override bool ValidateReference(ReferenceType type, object value)
        {
            throw new NotImplementedException();
        }
    }
}
