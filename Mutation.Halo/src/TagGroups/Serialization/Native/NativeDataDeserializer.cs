using GameToolsDotNet.IO.Streams;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Mutation.Halo.TagGroups.Serialization.Native
{
	public class NativeDataDeserializer : TagDataDeserializer
	{
		public NativeDataDeserializer(EngineVersion version = EngineVersion.None) : base(version)
		{
			// unsupported flags
			this.unsupportedFlags = SerializationFlags.OverwriteObjects | SerializationFlags.Option_IgnoreFixups | SerializationFlags.Option_SeekTags;
		}

		/// <summary>
		/// Deserializes a tag block
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="reader"></param>
		/// <param name="flags"></param>
		/// <returns></returns>
		public virtual T DeserializeBlock<T>(BinaryReader reader, SerializationFlags flags)
		{
			return (T)DeserializeBlock(null, reader, flags, typeof(T));
		}

		/// <summary>
		/// Returns the required field iterator for a given block type
		/// </summary>
		/// <param name="blockType"></param>
		/// <param name="flags"></param>
		/// <returns></returns>
		protected override TagFieldIterator<TagCacheFieldEntry> CreateTagFieldIterator(Type blockType, SerializationFlags flags)
		{
			// get field flags that will be applied to all fields we want to handle
			TagFieldFlags EFieldFlagsIgnored = TagFieldFlags.None;
			if (flags.HasFlag(SerializationFlags.FileType_CacheMap) || flags.HasFlag(SerializationFlags.FileType_TagStream) || flags.HasFlag(SerializationFlags.FileType_XboxMemory))
			{
				EFieldFlagsIgnored = TagFieldFlags.ReadOnly | TagFieldFlags.PatchVersionMismatch;
			}
			else if (flags.HasFlag(SerializationFlags.FileType_TagFile))
			{
				EFieldFlagsIgnored = TagFieldFlags.ReadOnly | TagFieldFlags.HEKManaged;
			}
			else if (flags.HasFlag(SerializationFlags.FileType_HEKTagFile))
			{
				EFieldFlagsIgnored = TagFieldFlags.NonHEKField;
			}

			// pruning of data is now done based off the provided engine version override
			EngineVersion version = flags.HasFlag(SerializationFlags.Option_NoVersionChecks) ? EngineVersion.None : this.version;

			// get field iterator
			return TagFieldCache.GetFieldIteratorForTagBlockType(
				blockType, version, TagFieldFlags.None, EFieldFlagsIgnored,
				true);
		}

		/// <summary>
		/// Deserializes a single tag block
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="iterator"></param>
		/// <param name="tagBlock"></param>
		/// <param name="flags"></param>
		/// <returns></returns>
		protected override object DeserializeBlockInternal(ISerializationContext context, BinaryReader reader, TagFieldIterator<TagCacheFieldEntry> iterator, object tagBlock, SerializationFlags flags)
		{
			// TagStreams (FileType_TagStream) reuse NativeDataDeserializer but they aren't stream based.
			// Buffered streams are not supported here
			if (reader.BaseStream is GameToolsDotNet.IO.Streams.BufferedStream)
			{
				throw new NotImplementedException();
			}

			return base.DeserializeBlockInternal(context, reader, iterator, tagBlock, flags);
		}

		/// <summary>
		/// Deserializes a complex data structure
		/// </summary>
		/// <param name="context"></param>
		/// <param name="reader"></param>
		/// <param name="type"></param>
		/// <param name="flags"></param>
		/// <returns></returns>
		protected override object DeserializeComplexValue(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
		{
			// Special handling for non Guerilla types
			if (type.GetCustomAttributes(typeof(GuerillaTypeAttribute), false).Length == 0)
			{
				if (type.IsClass)
				{
					if (type.Name == "Pointer`1")
					{
						return DeserializePointer(context, reader, flags, type);
					}

					// Classes that don't represent a block should be handled normally
					if (type.GetCustomAttributes(typeof(TagBlockDefinitionAttribute), false).Length == 0)
					{
						return DeserializeBlock(context, reader, flags, type);
					}
				}
				else
				{
					// assume structures are blocks (icky but oh well)
					return DeserializeBlock(context, reader, flags, type);
				}
			}

			return base.DeserializeComplexValue(context, reader, flags, type);
		}

		/// <summary>
		/// Deserializes a tag block
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="flags"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		protected override object DeserializeTagBlock(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
		{
			dynamic block = Activator.CreateInstance(type);
			int count = reader.ReadInt32();
			block.Address = reader.ReadUInt32();

			// Check count against limit
			if (block.MaxBlockCount != -1 && count > block.MaxBlockCount)
			{
				DebugLog.WriteLine(DebugLogLevel.Warning,
					string.Format("Tag block '{0}' has block count larger than maximum allowed ({1} > {2})",
					block.Definition.Name,
					count,
					block.MaxBlockCount));
			}

			// Block has no data, return early
			if (block.Address == 0 || count <= 0)
			{
				return block;
			}

			// Blocks outside of the stream's data region are read from external data
			if ((flags & SerializationFlags.Mask_LocationFlags) == SerializationFlags.Mask_LocationFlags)
			{
				if (block.Address != 0 &&
					(block.Address < (reader.BaseStream as VirtualMemoryStream).BaseAddress ||
					block.Address + count * block.CacheFileSize > (reader.BaseStream as VirtualMemoryStream).BaseAddress + reader.BaseStream.Length))
				{
					// Read raw data block
					byte[] data = (byte[])context.ResolveReference(flags, ReferenceType.ExternalData, new object[] { count, block });
					if (data == null || data.Length == 0)
					{
						DebugLog.WriteLine(DebugLogLevel.Warning,
							string.Format("Failed to read dynamically allocated tag block '{0}', pruning entire block...",
							block.Definition.Name));

						block.Address = 0;
						return block;
					}

					using (BinaryReader blockReader = new BinaryReader(new VirtualMemoryStream(block.Address, data)))
					{
						TagFieldIterator<TagCacheFieldEntry> dataIterator = CreateTagFieldIterator(block.Definition, flags);
						for (int i = 0; i < count; i++)
						{
							dataIterator.Reset();
							dynamic element = Activator.CreateInstance(block.Definition);
							block.Add(DeserializeBlockInternal(context, blockReader, dataIterator, element, flags));
						}
					}

					return block;
				}
			}
			else if (flags.HasFlag(SerializationFlags.FileType_TagStream))
			{
				if (block.Address != 0 &&
					(block.Address < (reader.BaseStream as VirtualMemoryStream).BaseAddress ||
					block.Address + count * block.CacheFileSize > (reader.BaseStream as VirtualMemoryStream).BaseAddress + reader.BaseStream.Length))
				{
					DebugLog.WriteLine(DebugLogLevel.Warning,
						string.Format("Tag block '{0}' is outside the bounds of the tag data region, pruning entire block...",
						block.Definition.Name));

					block.Address = 0;
					return block;
				}
			}

			// Resolve the field iterator for the tag block
			TagFieldIterator<TagCacheFieldEntry> iterator = CreateTagFieldIterator(block.Definition, flags);

			// Cache stream position so that we can resume deserializing from this point later
			long position = reader.BaseStream.Position;

			// Seek tag block
			reader.BaseStream.Position = (long)block.Address;

			// Deserialize elements
			for (int i = 0; i < count; i++)
			{
				// Reset field iterator for reuse on new elements
				iterator.Reset();

				// Create instance of tag block element class
				dynamic element = Activator.CreateInstance(block.Definition);

				// Populate values and add the element to the block
				block.Add(DeserializeBlockInternal(context, reader, iterator, element, flags));
			}

			// put stream back in position
			reader.BaseStream.Position = position;

			return block;
		}

		protected object DeserializePointer(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
		{
			object target = null;
			uint address = reader.ReadUInt32();

			// read referenced object
			if (address != 0 && (flags & SerializationFlags.Option_SkipNestedData) == 0)
			{
				// store reader position
				long position = reader.BaseStream.Position;

				// go to object address
				reader.BaseStream.Position = address;

				// deserialize object
				target = DeserializeValue(context, reader, flags, type.GenericTypeArguments[0]);

				// restore reader position
				reader.BaseStream.Position = position;
			}

			// create instance of pointer class
			dynamic result = Activator.CreateInstance(type);
			result.Address = address;
			result.Value = target;

			return result;
		}
	}
}
