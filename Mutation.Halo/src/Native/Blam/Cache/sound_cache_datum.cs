/*
 * Reads the sound cache data array from console memory and, for each slot in use, also reads the
 * permutation chunk block that slot points to in the tag stream. XboxSoundCache reuses DataArray
 * for the header and bit vector and overrides only the per-entry step. The bit vector is loaded
 * before that step runs, so IsInUse is valid there. The tag stream reaches DeserializeEntry
 * through the base class's untyped context argument.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.FieldTypes.Native;
using Mutation.Halo.TagGroups.Tags;
using System;
using System.IO;

namespace Mutation.Halo.Native.Blam.Cache
{
	public class sound_cache_datum
	{
		public const int kSizeOf = 0x10;

		public short datum;
		public byte raw_data_read_complete;
		public byte raw_data_loaded;
		public byte raw_data_load_count;
		public byte unk1;
		public short unk2;
		public datum_index sound_tag_datum;
		public uint sound_permutation_block_address;
	}

	public class XboxSoundCacheEntry
	{
		public sound_cache_datum Datum { get; protected set; }
		/// <summary>
		/// Null for slots not in use, because only the three-argument constructor sets it.
		/// </summary>
		public sound_permutation_chunk_block? SoundChunkBlock { get; protected set; }

		public XboxSoundCacheEntry(sound_cache_datum datum)
		{
			Datum = datum;
		}

		public XboxSoundCacheEntry(ViridiX.Linguist.Xbox xbox, sound_cache_datum datum, sound_permutation_chunk_block chunkBlock)
		{
			Datum = datum;
			SoundChunkBlock = chunkBlock;
		}
	}

	public class XboxSoundCache : Memory.DataArray<XboxSoundCacheEntry>
	{
		/// <summary>
		/// When pauseExecution is set, the console is stopped with DmStop before the pointer and
		/// array are read and resumed with DmGo afterwards, so the game does not run between the
		/// two reads.
		/// </summary>
		public void ReadFromMemory(ViridiX.Linguist.Xbox xbox, Halo.TagGroups.Serialization.ISerializationContext tagStream, bool pauseExecution = false, bool parseEntries = true)
		{
			if (pauseExecution)
				xbox.DebugMonitor.DmStop();

			// soundCache data array address is located at 0x502104 and is a pointer
			uint soundCacheAddr = xbox.Memory.ReadUInt32(0x502104);
			// tagStream becomes the context handed to every DeserializeEntry call.
			ReadFromMemory(xbox, soundCacheAddr, tagStream, parseEntries);

			if (pauseExecution)
				xbox.DebugMonitor.DmGo();
		}

		protected override XboxSoundCacheEntry DeserializeEntry(ViridiX.Linguist.Xbox xbox, BinaryReader reader, TagGroups.Serialization.Native.NativeDataDeserializer deserializer, int index, object? context)
		{
			// A null context passes this cast, but it fails at BeginDeserialization once any slot
			// is in use.
			var serializationContext = (TagGroups.Serialization.ISerializationContext)context;

			// The datum is read for every slot, used or not, so the array reader stays lined up on
			// the next entry.
			var sndCacheDatum = deserializer.DeserializeBlock<sound_cache_datum>(reader, TagGroups.Serialization.SerializationFlags.FileType_TagStream);
			if (IsInUse(index))
			{
				var tagReader = serializationContext.BeginDeserialization(TagGroups.Serialization.SerializationFlags.FileType_TagStream, null);
				// sound_permutation_block_address is used as a position in the tag stream, not in
				// the entry array.
				tagReader.BaseStream.Position = sndCacheDatum.sound_permutation_block_address;
				var chunkBlock = deserializer.DeserializeBlock<sound_permutation_chunk_block>(tagReader, TagGroups.Serialization.SerializationFlags.FileType_TagStream);

				return new XboxSoundCacheEntry(xbox, sndCacheDatum, chunkBlock);
			}
			else
			{
				return new XboxSoundCacheEntry(sndCacheDatum);
			}
		}
	}
}
