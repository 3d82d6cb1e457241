/*
 * Reads a game data array out of console memory in three steps: a fixed-size header, an in-use bit
 * vector with one bit per slot, and optionally every slot's record. ReadFromMemory fills these in
 * that order. Subclasses override DeserializeEntry to read extra data per slot and can rely on
 * IsInUse, because the bit vector is already loaded by then.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.FieldTypes.Native;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Serialization.Native;
using System;
using System.IO;

namespace Mutation.Halo.Native.Blam.Memory
{
	/// <summary>
	/// Data array header; kSizeOf bytes are read and must carry the kMagic signature.
	/// </summary>
	public class s_data_array
	{
		public const int kSizeOf = 0x4C;
		public const string kMagic = "d@t@";

		public String32 name;
		public int maximum_count;
		public int size;
		public byte alignment_bits;
		public byte valid;
		public byte unk1;
		public byte unk2;
		public GroupTag signature;
		public int unk3;
		public int unk4;
		public int unk5;
		public int unk6;
		public int unk7;
		public uint data_ofs;
		public uint in_use_bit_vector_address;
	}

	public class DataArray<T>
	{
		protected s_data_array dataArray;
		protected T[] entries;
		protected byte[] inUseBitVector;

		public string Name => dataArray.name;
		public int MaximumCount => dataArray.maximum_count;
		public int EntrySize => dataArray.size;
		/// <summary>
		/// Stored as a power-of-two exponent: alignment_bits 4 gives 16.
		/// </summary>
		public int Alignment => 1 << dataArray.alignment_bits;
		public bool Valid => dataArray.valid != 0;
		public uint DataAddress => dataArray.data_ofs;
		public uint InUseBitVectorAddress => dataArray.in_use_bit_vector_address;

		/// <summary>
		/// Tests bit index % 8 of byte index / 8, least significant bit first: index 11 tests byte
		/// 1, mask 0x08. It works only after ReadFromMemory has loaded the bit vector.
		/// </summary>
		public bool IsInUse(int index)
		{
			int entryBit = 1 << (index % 8);
			return (inUseBitVector[index / 8] & entryBit) != 0;
		}

		public T this[int index] => entries[index];

		public void ReadFromMemory(ViridiX.Linguist.Xbox xbox, uint address, object? context = null, bool parseEntries = true)
		{
			NativeDataDeserializer deserializer = new NativeDataDeserializer(TagGroups.Attributes.EngineVersion.None);
			var dataArrayReadBuf = xbox.Memory.ReadBytes(address, s_data_array.kSizeOf);

			using (BinaryReader dataArrayReader = new BinaryReader(new MemoryStream(dataArrayReadBuf)))
				dataArray = deserializer.DeserializeBlock<s_data_array>(dataArrayReader, SerializationFlags.FileType_TagStream);

			// A mismatch throws before the bit vector or any entries are read, and dataArray still
			// holds the rejected header.
			if (dataArray.signature != s_data_array.kMagic)
				throw new InvalidDataException("Data array signature is invalid");

			// Rounds up to whole bytes: maximum_count 10 needs 2 bytes, and 16 needs exactly 2.
			int inUseBitVectorSize = (dataArray.maximum_count / 8) + ((dataArray.maximum_count % 8 == 0) ? 0 : 1);
			inUseBitVector = xbox.Memory.ReadBytes(dataArray.in_use_bit_vector_address, inUseBitVectorSize);

			if (parseEntries)
			{
				// All slots are fetched in one read of size × maximum_count bytes, whether used or
				// not. When parseEntries is false, entries keeps whatever it held before.
				var entryArrayReadBuf = xbox.Memory.ReadBytes(dataArray.data_ofs, dataArray.size * dataArray.maximum_count);

				using (BinaryReader entryArrayReader = new BinaryReader(new MemoryStream(entryArrayReadBuf)))
				{
					// Read in entries
					entries = new T[dataArray.maximum_count];
					// Every entry is read from one sequential reader, so each DeserializeEntry
					// call must consume exactly one entry's bytes or the later entries will not
					// line up.
					for (int i = 0; i < dataArray.maximum_count; i++)
						entries[i] = DeserializeEntry(xbox, entryArrayReader, deserializer, i, context);
				}
			}
		}

		/// <summary>
		/// Default per-slot read: one T block from the reader's current position, ignoring xbox,
		/// index and context.
		/// </summary>
		protected virtual T DeserializeEntry(ViridiX.Linguist.Xbox xbox, BinaryReader reader, NativeDataDeserializer deserializer, int index, object? context)
		{
			return deserializer.DeserializeBlock<T>(reader, SerializationFlags.FileType_TagStream);
		}
	}
}
