/*
 * Holds the game's texture cache read from Xbox memory and prepares every used slot for rendering.
 * Reading starts from a pointer stored at a fixed address and goes through the base array's
 * reader, optionally with the console halted around it. For each slot, DeserializeEntry reads the
 * datum. For used slots with bitmap data, it also reads the matching bitmap block from the tag
 * stream, and the entry's constructor then copies the pixels.
 */
using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.Debugging;
using Mutation.Halo.Native.Blam.Memory;
using Mutation.Halo.Native.DirectX;
using Mutation.Halo.TagGroups.Serialization;
using System;
using ViridiX.Linguist;

namespace Mutation.Halo.Native.Blam.Cache
{
    public class XboxTextureCache : DataArray<TextureCacheEntry>
    {
        public void ReadFromMemory(Xbox xbox, ISerializationContext tagStream, bool pauseExecution = false, bool parseEntries = true)
        {
            // When requested, the console is stopped for the read and resumed once it is done.
            if (pauseExecution)
                xbox.DebugMonitor.DmStop();

            uint dataAddress = xbox.Memory.ReadUInt32(0x4E6454);
            ReadFromMemory(xbox, dataAddress, tagStream, parseEntries);

            if (pauseExecution)
                xbox.DebugMonitor.DmGo();
        }

        public bool InitializeGraphics(RenderManager manager)
        {
            // Unused slots are skipped. A failing entry is logged by slot and datum index, but the
            // loop keeps going and the result is still true.
            for (int i = 0; i < MaximumCount; i++)
            {
                if (!IsInUse(i))
                    continue;

                if (!this[i].InitializeGraphics(manager))
                    DebugLog.WriteLine(DebugLogLevel.Error, $"Textures cache failed to initialize datum entry {i} (0x{this[i].Datum.datum_index:x4})");
            }
            return true;
        }

        protected override TextureCacheEntry DeserializeEntry(Xbox xbox, System.IO.BinaryReader reader, TagGroups.Serialization.Native.NativeDataDeserializer deserializer, int index, object context)
        {
            // This allows us to access the tag file while we're deserializing, return to it's previous position after we're done,
            // and allows us to skip some fields while parsing this way.
            ISerializationContext tagStreamContext = (ISerializationContext)context;

            texture_datum datumData = deserializer.DeserializeBlock<texture_datum>(reader, SerializationFlags.FileType_TagStream);
            // Free slots and datums without a bitmap address get an entry without pixels.
            if (IsInUse(index) && datumData.bitmap_data_address != 0)
            {
                var tagStream = tagStreamContext.BeginDeserialization(SerializationFlags.FileType_TagStream, null);
                // The bitmap data address is used as a position in the tag stream.
                tagStream.BaseStream.Position = datumData.bitmap_data_address;
                var bitmapDataBlock = deserializer.DeserializeBlock<TagGroups.Tags.bitmap_data_block>(tagStream, SerializationFlags.FileType_TagStream);
                return new TextureCacheEntry(xbox, datumData, bitmapDataBlock);
            }

            return new TextureCacheEntry(datumData);
        }
    }
}
