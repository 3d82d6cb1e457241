/*
 * Reads tag blocks field by field in declaration order (base class first). A tag block field is
 * an element count and the address of its elements, tag data a size and the address of its
 * bytes; both are read at that address and the reader comes back after the field. The address is
 * a stream position, a file offset in a tag file or a virtual address in a map.
 * Tag file layout (FileType_TagFile): a string_id is its string in 128 bytes, turned into an id
 * through the context; a datum (tag reference) is the index of the path in the file's reference
 * table. In maps every string_id and datum is read as stored.
 */
using System;
using System.IO;
using System.Reflection;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.FieldTypes.Native;

namespace Mutation.Halo.TagGroups.Serialization
{
  public class TagDataDeserializer
  {
    internal const int TagFileStringIdLength = 128;

    protected EngineVersion version;
    protected SerializationFlags unsupportedFlags = SerializationFlags.None;

    public TagDataDeserializer(EngineVersion version)
    {
      this.version = version;
    }

    /// <summary>
    /// Reads a whole tag from the reader's position; the caller begins and ends the read.
    /// </summary>
    public virtual object DeserializeTag(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
    {
      flags |= SerializationFlags.Operation_Deserialize;
      object tag = DeserializeBlock(context, reader, flags, type);

      // Map tags find their raw data (pixels, geometry...) through the map.
      if (tag is IRawDataOwner rawDataOwner && !flags.HasFlag(SerializationFlags.Option_SkipRawDataCaching) &&
        !flags.HasFlag(SerializationFlags.FileType_TagFile) && !flags.HasFlag(SerializationFlags.FileType_HEKTagFile))
        rawDataOwner.CacheRawData(context, version, flags);

      return tag;
    }

    public virtual object DeserializeBlock(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
    {
      if ((flags & unsupportedFlags) != 0)
        throw new NotSupportedException("Serialization flags " + (flags & unsupportedFlags) + " are not supported by " + GetType().Name);

      object block = Activator.CreateInstance(type);
      return DeserializeBlockInternal(context, reader, CreateTagFieldIterator(type, flags), block, flags | SerializationFlags.Operation_Deserialize);
    }

    public virtual T DeserializeBlock<T>(ISerializationContext context, SerializationFlags flags = SerializationFlags.None)
    {
      BinaryReader reader = context.BeginDeserialization(flags, null);
      T block = (T)DeserializeBlock(context, reader, flags, typeof(T));
      context.EndDeserialization();
      return block;
    }

    public T DeserializeValue<T>(ISerializationContext context, SerializationFlags flags)
    {
      BinaryReader reader = context.BeginDeserialization(flags, null);
      T value = (T)DeserializeValue(context, reader, flags | SerializationFlags.Operation_Deserialize, typeof(T));
      context.EndDeserialization();
      return value;
    }

    protected virtual TagFieldIterator<TagCacheFieldEntry> CreateTagFieldIterator(Type type, SerializationFlags flags)
    {
      return TagFieldCache.GetFieldIteratorForTagBlockType(type, version, TagFieldFlags.None, TagFieldFlags.NonTagField, true);
    }

    protected virtual object DeserializeBlockInternal(ISerializationContext context, BinaryReader reader, TagFieldIterator<TagCacheFieldEntry> iterator, object block, SerializationFlags flags)
    {
      for (; iterator.HasNext(); iterator++)
      {
        TagCacheFieldEntry field = iterator.CurrentField;
        if (IsExcluded(field, flags) || field.FieldInfo.FieldType == typeof(Explanation))
          continue;

        field.FieldInfo.SetValue(block, DeserializeFieldValue(context, reader, flags, field));
      }
      return block;
    }

    /// <summary>
    /// Whether the field is left out of the layout the flags name: a tag file holds no cache-only
    /// or HEK-only field, a map no tag-file-only, HEK-only or non-cache field.
    /// </summary>
    protected static bool IsExcluded(TagCacheFieldEntry field, SerializationFlags flags)
    {
      if (field.TagFieldFlagsAttribute == null)
        return false;

      TagFieldFlags fieldFlags = field.TagFieldFlagsAttribute.Flags;
      TagFieldFlags excludes = flags.HasFlag(SerializationFlags.FileType_TagFile) ? TagFieldFlags.NonGen2Field : TagFieldFlags.NonGen3Field;
      if ((fieldFlags & excludes) == 0)
        return false;

      // Same rule as TagFieldEnumerator: a field marked NonHEKField is only dropped from HEK files.
      return !fieldFlags.HasFlag(TagFieldFlags.NonHEKField);
    }

    private object DeserializeFieldValue(ISerializationContext context, BinaryReader reader, SerializationFlags flags, TagCacheFieldEntry field)
    {
      Type type = field.FieldInfo.FieldType;
      if (type.IsArray && field.PaddingAttribute != null)
      {
        if (field.PaddingAttribute.Type == PaddingType.Useless)
          return null;

        byte[] padding = reader.ReadBytes(field.PaddingAttribute.Length);
        if (padding.Length != field.PaddingAttribute.Length)
          throw new EndOfStreamException();
        return padding;
      }
      if (type.IsArray)
      {
        Array array = Array.CreateInstance(type.GetElementType(), field.ArrayLengthAttribute.StaticLength);
        for (int i = 0; i < array.Length; i++)
          array.SetValue(DeserializeValue(context, reader, flags, type.GetElementType()), i);
        return array;
      }

      object value = DeserializeValue(context, reader, flags, type);
      if (value is TagReference tagReference && field.TagReferenceAttribute != null)
        tagReference.AllowedGroupTag = field.TagReferenceAttribute.GroupTag;
      else if (value is TagData tagData && field.TagDataAttribute != null)
      {
        tagData.MaxSize = field.TagDataAttribute.MaxSize;
        tagData.Alignment = field.TagDataAttribute.Alignment;
        tagData.MaxSizeString = field.TagDataAttribute.MaxSizeString;
      }
      return value;
    }

    protected object DeserializeValue(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
    {
      if (type.IsPrimitive || type.IsEnum)
        return reader.ReadValueType(type);

      return DeserializeComplexValue(context, reader, flags, type);
    }

    protected virtual object DeserializeComplexValue(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
    {
      if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(tag_block<>))
        return DeserializeTagBlock(context, reader, flags, type);

      if (type == typeof(string_id))
      {
        if (!flags.HasFlag(SerializationFlags.FileType_TagFile))
          return reader.ReadStringID();

        string value = reader.ReadFixedString(TagFileStringIdLength);
        return context != null ? context.ResolveReference(flags, ReferenceType.StringId, value) : new string_id();
      }
      if (type == typeof(datum_index))
        return reader.ReadDatumIndex();
      if (type == typeof(GroupTag))
        return reader.ReadGroupTag();
      if (type == typeof(TagReference))
      {
        TagReference tagReference = new TagReference();
        tagReference.GroupTag = reader.ReadGroupTag();
        tagReference.Datum = reader.ReadDatumIndex();
        return tagReference;
      }
      if (type == typeof(TagData))
      {
        int size = reader.ReadInt32();
        uint address = reader.ReadUInt32();
        return new TagData(ReadAt(reader, address, r =>
        {
          byte[] data = r.ReadBytes(size);
          if (data.Length != size)
            throw new EndOfStreamException("Tag data runs past the end of the stream");
          return data;
        }, size > 0) ?? new byte[0]);
      }
      if (type == typeof(String32))
        return reader.ReadString32();
      if (type == typeof(String256))
        return reader.ReadString256();
      if (type == typeof(VertexBuffer))
      {
        VertexBuffer vertexBuffer = new VertexBuffer();
        vertexBuffer.Type = reader.ReadByte();
        vertexBuffer.Stride = reader.ReadByte();
        vertexBuffer.Remaining = reader.ReadBytes(30);
        return vertexBuffer;
      }
      if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Pointer<>))
      {
        dynamic pointer = Activator.CreateInstance(type);
        pointer.Address = reader.ReadUInt32();
        return pointer;
      }

      // Value types of the field set (points, colours, bounds...) against tag structs.
      if (type.GetCustomAttribute<GuerillaTypeAttribute>() != null)
        return reader.ReadValueType(type);

      return DeserializeBlock(context, reader, flags, type);
    }

    protected virtual object DeserializeTagBlock(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
    {
      dynamic tagBlock = Activator.CreateInstance(type);
      int count = reader.ReadInt32();
      uint address = reader.ReadUInt32();
      tagBlock.Address = address;

      Type definition = tagBlock.Definition;
      ReadAt<object>(reader, address, r =>
      {
        for (int i = 0; i < count; i++)
          tagBlock.Add((dynamic)DeserializeBlock(context, r, flags, definition));
        return null;
      }, count > 0);

      return tagBlock;
    }

    private static T ReadAt<T>(BinaryReader reader, uint address, Func<BinaryReader, T> read, bool hasData) where T : class
    {
      if (!hasData)
        return null;

      long position = reader.BaseStream.Position;
      reader.BaseStream.Position = address;
      T result = read(reader);
      reader.BaseStream.Position = position;
      return result;
    }
  }
}
