/*
 * Loads and saves one tag as a standalone binary file laid out as a fixed-size header, the
 * serialized tag body, then a list of null-terminated dependency paths aligned to 16 bytes. On
 * reading, BeginDeserialization parses the header and fills TagDependencyCache from the path list,
 * the deserializer reads the body, and EndDeserialization closes the reader. On writing,
 * BeginSerialiation reserves header space and starts empty replacement caches, ResolveReference
 * remaps each datum into them, and EndSerialization appends the paths, writes the header and file
 * and swaps the caches. UpdateDependencyCaches does the same remapping in memory only.
 */
using Microsoft.CSharp.RuntimeBinder;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.HEK.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq.Expressions;

namespace Mutation.Halo.TagGroups
{
    public class TagFile: TagFileBase
    {
        /// <summary>
        /// Parsed by BeginDeserialization or built by EndSerialization; its offsets locate the
        /// dependency path list and the start of the tag body.
        /// </summary>
        protected TagFileHeader tagHeader;
        protected BinaryReader reader = null;
        protected BinaryWriter writer = null;
        
        /// <summary>
        /// These replacement caches exist only between BeginSerialiation and EndSerialization, or
        /// during UpdateDependencyCaches; references met while walking or writing are added here,
        /// so the result lists only dependencies still in use.
        /// </summary>
        private TagDependencyCache updatedTagDependencyCache    = null;
        private StringIdCache updatedStringIdCache              = null;

        public TagFile(string directory, string filePath, TagCache parentTagCache) : base(directory, filePath, parentTagCache, Attributes.EngineVersion.None, SerializationFlags.FileType_TagFile)
        {
        }
        /// <summary>
        /// Wraps an in-memory tag with no parent cache; nothing is read from disk, so the
        /// dependency and string caches start empty.
        /// </summary>
        public static TagFile CreateNew(string directory, string filePath, TagInstance tagInstance)
        {
            TagFile tagFile = new TagFile(directory, filePath, null);
            tagFile.TagInstance = tagInstance;
            return tagFile;
        }
        /// <summary>
        /// Each dependency entry is re-added with its own datum, group tag and path, so reference
        /// datums inside the copied tag instance keep pointing at matching entries.
        /// </summary>
        public static TagFile FromHekTag(string directory, string filePath, HEKTagFile hekTag)
        {
            TagFile tagFile = new TagFile(directory, filePath, null);
            tagFile.TagInstance = hekTag.TagInstance;

            //Copy references and string ids
            for (int i = 0; i < hekTag.TagDependencyCache.Count; i++)
                tagFile.TagDependencyCache.Add(hekTag.TagDependencyCache[i].Datum, hekTag.TagDependencyCache[i].GroupTag, hekTag.TagDependencyCache[i].FilePath, false);
            
            // The string cache is assigned from the source tag rather than rebuilt entry by entry.
            tagFile.StringIdCache = hekTag.StringIdCache;

            return tagFile;
        }
        public static TagFile ReadFromFile(string directory, string filePath, TagCache parentTagCache = null, TagFileLoadFlags flags = TagFileLoadFlags.None)
        {
            TagFile tagFile = new TagFile(directory, filePath, parentTagCache);
            tagFile.ReadFromFile(flags);
            return tagFile;
        }
        /// <summary>
        /// The group is chosen from the file extension: for a TagFilePath of "a\b.ext", the
        /// extension ".ext" loses its dot and "ext" is looked up; an unknown extension throws
        /// before the file is opened.
        /// </summary>
        public override bool ReadFromFile(TagFileLoadFlags flags)
        {
            //Validate file 
            TagGroup tagGroup = TagGroups.TagGroupFromFromName(Path.GetExtension(TagFilePath).Substring(1));
            if (tagGroup == null)
                throw new InvalidDataException("Unrecognized tag file '" + Path.GetExtension(TagFilePath).Substring(1) + "'");

            TagDataDeserializer tagDeserializer     = new TagDataDeserializer(Attributes.EngineVersion.None);
            // Fills TagDependencyCache and leaves the reader at the start of the tag body, so it
            // must run before DeserializeTag.
            BinaryReader tagReader                  = BeginDeserialization(SerializationFlags.FileType_TagFile | SerializationFlags.IgnoreVersion, null);

            this.TagInstance = (TagInstance)tagDeserializer.DeserializeTag(this, tagReader, SerializationFlags.FileType_TagFile | SerializationFlags.IgnoreVersion | SerializationFlags.TagRoot, tagGroup.TagType);
            this.TagInstance.TagGroupTag    = tagGroup.GroupTag;
            // A tag loaded from a loose file holds no cache slot, so its datum gets the all-ones
            // value that the rest of this code treats as "no reference".
            this.TagInstance.TagDatum       = (datum_index)uint.MaxValue;

            // The group tag is set first so the path setter can rebuild the full path; the stored
            // path drops the extension, so "a\b.ext" becomes "a\b".
            this.TagInstance.TagFilePath  = TagFilePath.Substring(0, TagFilePath.LastIndexOf('.'));

            // Linking the instance to this file's caches lets its datum and string id fields
            // resolve, and lets its change history be found through the owner.
            this.TagInstance.TagCacheOwner  = TagDependencyCache;
            this.TagInstance.StringIdCache  = StringIdCache;

            EndDeserialization();

            return true;
        }
        public override bool Save()
        {
            //Serialize tag instance data
            TagDataSerializer tagSerializer = new TagDataSerializer(Attributes.EngineVersion.None);
            // This file is passed as the serialization context; base.Save then flushes unsaved
            // change history once the tag has been written.
            tagSerializer.SerializeTag(this, SerializationFlags.FileType_TagFile | SerializationFlags.IgnoreVersion | SerializationFlags.HasSecondaryParamDefaults, this.TagInstance);

            return base.Save();
        }
        /// <summary>
        /// Rebuilds the dependency cache so it holds only entries still reached from the tag tree,
        /// in first-seen order and without duplicates, and rewrites every visited datum to its new
        /// index; lookups still use the old cache until the walk ends.
        /// </summary>
        public void UpdateDependencyCaches()
        {
            updatedTagDependencyCache       = new TagDependencyCache(TagDependencyCache.ParentTagCache, this, SerializationFlags.FileType_TagFile, false);
            UpdateDependencyCachesInternal(TagInstance);

            TagDependencyCache = updatedTagDependencyCache;         
            this.TagInstance.TagCacheOwner = TagDependencyCache;
        }
        private void UpdateDependencyCachesInternal(object block)
        {
            // Walks the fields of one block and recurses into tag blocks and structs, so the whole
            // tree is visited depth-first.
            for (var fieldIterator = TagFieldCache.GetFieldIteratorForTagBlockType(block.GetType(), Attributes.EngineVersion.None, Attributes.TagFieldFlags.None, Attributes.TagFieldFlags.TagReferenceOwner, true); fieldIterator.HasNext(); fieldIterator++)
            {
                switch(fieldIterator.CurrentField.TagFieldType)
                {
                    case field_type.TagReference:
                        {
                            TagReference tagReference = fieldIterator.CurrentField.GetValue<TagReference>(block);
                            // The all-ones datum marks an empty reference and is left untouched.
                            if (tagReference.Datum != (datum_index)uint.MaxValue)
                            {
                                TagCacheEntry entry = TagDependencyCache[tagReference.Datum];
                                // Entries are matched by group tag and path, so two old entries
                                // for the same tag collapse into one new entry.
                                int index = updatedTagDependencyCache.IndexOf(entry.GroupTag, entry.FilePath);

                                if (index == -1)
                                    index = updatedTagDependencyCache.Add(entry.GroupTag, entry.FilePath, false).index;

                                // The updated reference is stored back with SetValue so the block
                                // holds the new datum.
                                tagReference.Datum = updatedTagDependencyCache[index].Datum;
                                fieldIterator.CurrentField.SetValue<TagReference>(block, tagReference);
                            }
                            break;
                        }
                    case field_type.StructDatum:
                        {
                            datum_index structDatum = fieldIterator.CurrentField.GetValue<datum_index>(block);
                            if(structDatum != (datum_index)uint.MaxValue)
                            {
                                TagCacheEntry entry = TagDependencyCache[structDatum];
                                int index = updatedTagDependencyCache.IndexOf(entry.GroupTag, entry.FilePath);

                                if (index == -1)
                                    index = updatedTagDependencyCache.Add(entry.GroupTag, entry.FilePath, false).index;

                                fieldIterator.CurrentField.SetValue<datum_index>(block, updatedTagDependencyCache[index].Datum);
                            }
                            break;
                        }
                    case field_type.TagBlock:
                        {
                            // Block collections are read as dynamic so any element type works;
                            // Count and the indexer are bound at run time.
                            dynamic dynamicCollection = fieldIterator.CurrentField.FieldInfo.GetValue(block);
                            for(int i = 0; i < dynamicCollection.Count; i++)
                                UpdateDependencyCachesInternal(dynamicCollection[i]);

                            break;
                        }
                    case field_type.Struct:
                        {
                            object structureBlock = fieldIterator.CurrentField.GetValue<object>(block);
                            UpdateDependencyCachesInternal(structureBlock);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Starts a write into memory: it reserves the header bytes, which EndSerialization later
        /// overwrites, and creates fresh dependency and string id caches that collect references as
        /// the body is written.
        /// </summary>
        public override BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
        {
            MemoryStream outputStream   = new MemoryStream();
            writer                      = new BinaryWriter(outputStream);

            Debug.Assert(flags.HasFlag(SerializationFlags.Operation_Serialize));
            updatedTagDependencyCache   = new TagDependencyCache(TagDependencyCache.ParentTagCache, this, SerializationFlags.FileType_TagFile, false);
            updatedStringIdCache        = new StringIdCache(Attributes.EngineVersion.None);

            writer.Write(new byte[TagFileHeader.kSizeOf]); //Tag header

            return writer;
        }
        /// <summary>
        /// Finishes a write started by BeginSerialiation, whose writer and replacement caches it
        /// relies on.
        /// </summary>
        public override void EndSerialization()
        {
            // Padding the body to a 16-byte boundary fixes where the path list begins; for
            // example, a body ending at 0x123 puts the paths at 0x130.
            writer.Seek(0, SeekOrigin.End);
            writer.AlignTo(16);

            //Construct tag header
            tagHeader                       = new TagFileHeader();
            tagHeader.TagType               = TagInstance.TagGroupTag;
            tagHeader.Version               = TagFileHeader.VersionLatest;
            tagHeader.HeaderSize            = TagFileHeader.kSizeOf;
            tagHeader.TagReferenceCount     = updatedTagDependencyCache.Count;
            // The path list offset is recorded here so readers can seek straight to it.
            tagHeader.TagReferenceDataOffset = (int)writer.BaseStream.Position;
            
            //Write depedency cache entires
            for (int i = 0; i < updatedTagDependencyCache.Count; i++)
                writer.WriteNullTerminatedString(updatedTagDependencyCache[i].GetFullTagPath());

            //Write tag file header
            TagDataSerializer tagSerializer = new TagDataSerializer(Attributes.EngineVersion.None);
            // Rewinding to zero writes the header over the placeholder bytes reserved at the
            // start.
            writer.BaseStream.Position = 0;
            tagSerializer.SerializeBlock(this, writer, SerializationFlags.FileType_TagFile, tagHeader);

            //Write tag file to disk
            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(FullFilePath));
            // The disk file is written only after the whole image is built in memory, so a failure
            // before this point leaves the existing file as it was.
            byte[] fileData = ((MemoryStream)writer.BaseStream).ToArray();
            File.WriteAllBytes(FullFilePath, fileData);

            writer.Close();
            writer = null;

            //Update file properties
            LastWriteTime       = DateTime.Now;
            // The rebuilt cache, listing only references met while writing, replaces the old one
            // and becomes the instance's owner; the temporary caches are then cleared.
            TagDependencyCache  = updatedTagDependencyCache;

            this.TagInstance.TagCacheOwner = TagDependencyCache;

            updatedTagDependencyCache   = null;
            updatedStringIdCache        = null;
        }
        /// <summary>
        /// Reads the whole file into memory, parses the header at offset 0, then seeks to the path
        /// list; each path such as "a\b.ext" is split into group "ext" and path "a\b" and added to
        /// TagDependencyCache in file order.
        /// </summary>
        public override BinaryReader BeginDeserialization(SerializationFlags flags, object context)
        {
            MemoryStream inputStream   = new MemoryStream(File.ReadAllBytes(FullFilePath));
            reader                     = new BinaryReader(inputStream);

            //Read tag file header
            TagDataDeserializer tagDeserializer = new TagDataDeserializer(Attributes.EngineVersion.None);
            tagHeader                           = (TagFileHeader)tagDeserializer.DeserializeBlock(null, reader, SerializationFlags.FileType_TagFile, typeof(TagFileHeader));

            reader.BaseStream.Position = tagHeader.TagReferenceDataOffset;
            //Read tag references
            for(int i = 0; i < tagHeader.TagReferenceCount; i++)
            {
                string fullPath                         = reader.ReadNullTerminatedString();
                string tagExtension                     = Path.GetExtension(fullPath).Remove(0, 1);
                string tagPath                          = fullPath.Substring(0, fullPath.LastIndexOf('.'));
                TagGroup tagGroup                       = TagGroups.TagGroupFromFromName(tagExtension);

                TagDependencyCache.Add(tagGroup.GroupTag, tagPath, false);
            }

            // Leaves the reader just past the header, where the tag body begins, for the caller's
            // deserializer.
            reader.BaseStream.Position = tagHeader.HeaderSize;
            return reader;
        }
        public override void EndDeserialization()
        {
            reader.Close();
            reader = null;
        }
        /// <summary>
        /// Deserialize is checked first, so flags holding both operations take that branch; with
        /// neither flag set, values are turned into readable strings instead.
        /// </summary>
        public override object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
        {
            if(flags.HasFlag(SerializationFlags.Operation_Deserialize))
            {
                // While reading, each string is added to the string cache and its new id is
                // returned.
                if(type == ReferenceType.StringId)
                    return StringIdCache.Add((string)value);

                throw new InvalidOperationException("Reference type not supported");
            }
            if(flags.HasFlag(SerializationFlags.Operation_Serialize))
            {
                if (type == ReferenceType.StringId)
                    return StringIdCache[(string_id)value];

                // Each datum is looked up in the old cache, then matched or added in the
                // replacement cache by group tag and path, and the new datum is returned; a newly
                // added entry also takes over the loaded instance.
                if (type == ReferenceType.DatumIndex)
                {
                    TagCacheEntry entry = TagDependencyCache[(datum_index)value];
                    int index = updatedTagDependencyCache.IndexOf(entry.GroupTag, entry.FilePath);
                    if (index == -1)
                    {
                        index = updatedTagDependencyCache.Add(entry.GroupTag, entry.FilePath, false).index;
                        updatedTagDependencyCache[index].Instance = entry.Instance;
                    }

                    return new datum_index(updatedTagDependencyCache[index].Datum);
                }
                    

                throw new InvalidOperationException("Reference type not supported");
            }

            if (type == ReferenceType.StringId)
                return StringIdCache[(string_id)value];
            else if (type == ReferenceType.DatumIndex)
                return TagDependencyCache[(datum_index)value].GetFullTagPath();
            else
                throw new InvalidOperationException("Reference type not supported");

        }
        public override bool ValidateReference(ReferenceType type, object value)
        {
            throw new NotSupportedException();
        }
        public override byte[] LocateRawData(int offset, int size)
        {
            throw new NotSupportedException();
        }
    }
}
