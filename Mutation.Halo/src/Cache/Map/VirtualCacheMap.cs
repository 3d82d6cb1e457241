/*
 * Reads a live map from a connected Xbox through its debug monitor rather than from a file. Read
 * can halt the console while it copies the header and the whole tag cache out of memory at fixed
 * addresses. It also pulls the tag name and string id tables from the map file on the console,
 * then resumes it. The copied tags go into a VirtualMemoryStream positioned by console addresses.
 * BeginDeserialization moves the shared tagReader to a tag's recorded address. Read must succeed
 * before any tag lookup, since tagReader and tagInstances are only set there.
 */
using System;
using System.IO;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Serialization.Native;
using GameToolsDotNet.IO.Streams;
using ViridiX.Linguist;
using ViridiX.Linguist.Debug;
using Mutation.Halo.Cache.Map.Vista;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.FieldTypes;
using System.Text;

namespace Mutation.Halo.Cache.Map
{
    public class VirtualCacheMap : CacheMap
    {
        public Xbox Xbox { get; private set; }
        public scenario_structure_bsp_block ActiveBsp { get; private set; }
        public scenario_structure_lightmap_block ActiveLightmap { get; private set; }

        public s_cache_file_header CacheMapHeader { get; private set; }
        public s_tag_cache_header TagCacheHeader { get; private set; }

        public VirtualCacheMap(Xbox xboxConnection) : base(EngineVersion.Halo2Xbox)
        {
            Xbox = xboxConnection;

            deserializer = new NativeDataDeserializer(EngineVersion.Halo2Xbox);
            TagCache = new TagIndex(EngineVersion.Halo2Xbox, this, SerializationFlags.FileType_XboxMemory | SerializationFlags.FileType_TagStream, StringIdCache);
        }

        /// <summary>
        /// The finalizer disconnects the console link even if Close was never called.
        /// </summary>
        ~VirtualCacheMap()
        {
            Close();
        }

        public override void Close()
        {
            if (Xbox != null)
                Xbox.Disconnect();
        }

        public override bool Read()
            => Read(true);

        /// <summary>
        /// With pauseExecution false the console keeps running while its memory and files are read.
        /// </summary>
        public bool Read(bool pauseExecution = true)
        {
            if (pauseExecution)
            {
                Xbox.DebugMonitor.DmStop();
            }

            uint tagCacheStartAddress;
            byte[] tagData;
            string[] tagNames;

            try
            {
                CacheMapHeader = ReadCacheFileHeaderFromMemory();
                tagCacheStartAddress = Xbox.Memory.ReadUInt32(0x5476FCL);
                tagData = Xbox.Memory.ReadBytes(tagCacheStartAddress, CacheMapHeader.total_tags_size);

                byte[] tagTableData = Xbox.DebugMonitor.DmReadFilePartial((string)CacheMapHeader.filePath, CacheMapHeader.fileTableOffset, CacheMapHeader.fileTableSize, 0);
                // The name table is split on null characters, and entry i is used below as the
                // name of tag instance i. It therefore needs at least tag_count entries.
                tagNames = Encoding.ASCII.GetString(tagTableData).Split('\0');

                byte[] stringIdTableData = Xbox.DebugMonitor.DmReadFilePartial((string)CacheMapHeader.filePath, CacheMapHeader.stringIdTableOffset, CacheMapHeader.stringIdTableSize, 0);
                string[] stringNames = Encoding.ASCII.GetString(stringIdTableData).Split('\0');

                for (int i = 0; i < stringNames.Length; i++)
                    StringIdCache.Add(stringNames[i]);
            }
            finally
            {
                // Resuming in finally keeps a failed read from leaving the console halted.
                if (pauseExecution)
                {
                    Xbox.DebugMonitor.DmGo();
                }
            }

            // Stream positions are console addresses. The stream starts at tagCacheStartAddress
            // and is filled with the copied bytes. It is then set back to that address so the tag
            // cache header is read first.
            tagCacheStream = new VirtualMemoryStream(tagCacheStartAddress, CacheMapHeader.total_tags_size);
            tagReader = new BinaryReader(tagCacheStream);
            tagWriter = new BinaryWriter(tagCacheStream);
            tagWriter.Write(tagData);
            tagReader.BaseStream.Position = tagCacheStartAddress;

            TagCacheHeader = deserializer.DeserializeBlock<s_tag_cache_header>(this, SerializationFlags.FileType_XboxMemory | SerializationFlags.FileType_TagStream | SerializationFlags.Option_SkipValidation);

            tagInstances = new tag_instance[TagCacheHeader.tag_count];
            // Instances are read one after another from the table address. These reads and the
            // header read pass no TagCacheEntry, so BeginDeserialization leaves the position where
            // it is.
            tagReader.BaseStream.Position = TagCacheHeader.tag_instance_table_address;

            for (int i = 0; i < TagCacheHeader.tag_count; i++)
            {
                tagInstances[i] = deserializer.DeserializeBlock<tag_instance>(this, SerializationFlags.FileType_XboxMemory | SerializationFlags.FileType_TagStream | SerializationFlags.Option_SkipValidation);
                TagCache.Add(tagInstances[i].datum, tagInstances[i].group_tag, tagNames[i]);
            }

            // A null scenario or null first BSP makes Read return false. A missing lightmap only
            // leaves ActiveLightmap null, and Read still returns true.
            Scenario = TagCache.GetTagInstance<scenario_block>(TagCacheHeader.scenarioDatum, SerializationFlags.Option_SkipValidation);

            if (Scenario == null)
            {
                Console.WriteLine("VirtualCacheMap::Read(): failed to load the map scenario!");
                return false;
            }

            // Only the first structure BSP and its lightmap are loaded.
            ActiveBsp = TagCache.GetTagInstance<scenario_structure_bsp_block>(Scenario.structure_bsps[0].structure_bsp.Datum, SerializationFlags.Option_SkipValidation | SerializationFlags.FileType_MapFile);

            if (ActiveBsp == null)
            {
                Console.WriteLine("VirtualCacheMap::Read(): failed to load the active bsp tag!");
                return false;
            }

            ActiveLightmap = TagCache.GetTagInstance<scenario_structure_lightmap_block>(Scenario.structure_bsps[0].structure_lightmap.Datum, SerializationFlags.Option_SkipValidation | SerializationFlags.FileType_MapFile);

            return true;
        }

        s_cache_file_header ReadCacheFileHeaderFromMemory()
        {
            byte[] data = Xbox.Memory.ReadBytes(0x547700L, s_cache_file_header.kSizeOf);

            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                return (s_cache_file_header) deserializer.DeserializeBlock(null, reader, SerializationFlags.FileType_TagStream | SerializationFlags.Option_SkipValidation, typeof(s_cache_file_header));
            }
        }

        public override BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
        {
            throw new NotSupportedException();
        }

        public override void EndSerialization()
        {
        }

        public override BinaryReader BeginDeserialization(SerializationFlags flags, object context)
        {
            if (flags.HasFlag(SerializationFlags.FileType_XboxMemory) || flags.HasFlag(SerializationFlags.FileType_TagStream))
            {
                // Any other context leaves the reader at its current position, so sequential block
                // reads carry on from there.
                if ((context != null) && (context.GetType() == typeof(TagCacheEntry)))
                {
                    TagCacheEntry entry = (TagCacheEntry)context;

                    // For 'sbsp' tags reading starts 16 bytes early, so a recorded address of
                    // 0x1000 reads from 0xFF0.
                    if (entry.GroupTag == "sbsp")
                        tagReader.BaseStream.Position = tagInstances[entry.Datum.index].address - 16;
                    else
                        tagReader.BaseStream.Position = tagInstances[entry.Datum.index].address;
                }

                return tagReader;
            }
            else
            {
                throw new InvalidOperationException("Unsupported flags");
            }
        }

        public override void EndDeserialization()
        {
        }

        public override object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
        {
            if (type == ReferenceType.ExternalData)
            {
                // value holds an element count and a context whose Address and CacheFileSize are
                // bound at run time. For example, 3 elements of size 12 read 36 bytes starting at
                // Address.
                int length = (int)((object[])value)[0];
                dynamic context = ((object[])value)[1];

                return Xbox.Memory.ReadBytes(context.Address, length * context.CacheFileSize);
            }
            else
            {
                throw new NotSupportedException();
            }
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
