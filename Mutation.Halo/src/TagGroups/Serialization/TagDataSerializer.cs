/*
 * Writes tag blocks in the layout TagDataDeserializer reads. The fixed fields of all elements of
 * a block come first; the elements of their tag blocks and the bytes of their tag data follow, in
 * field order, and each field's address (the writer's position, so a file offset or a virtual
 * address) is filled in once they are written.
 * SerializeTag writes a tag's data and resolves its references through the context: in a tag
 * file a string_id becomes its string in 128 bytes and a datum the index of the path in the
 * file's new reference table. SerializeBlock writes a structure as it is (headers).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.FieldTypes.Native;

namespace Mutation.Halo.TagGroups.Serialization
{
  /// <summary>
  /// Each call writes one root object through SerializeElements. Address slots are written first
  /// and filled in afterwards by seeking back, so the writer's stream must support setting
  /// Position.
  /// </summary>
  public class TagDataSerializer
  {
    protected EngineVersion version;

    /// <summary>
    /// A 4-byte address slot, already written as zero, paired with the tag_block or TagData whose
    /// contents are written later and whose start position goes into that slot.
    /// </summary>
    private struct PendingData
    {
      public long AddressPosition;
      public object Value;
    }

    public TagDataSerializer(EngineVersion version)
    {
      this.version = version;
    }

    /// <summary>
    /// Adding TagRoot turns on reference resolution in SerializeValue, so of these entry points
    /// only this one converts string_ids and datums through the context. The tag instance is handed
    /// to BeginSerialiation as its context object.
    /// </summary>
    public void SerializeTag(ISerializationContext context, SerializationFlags flags, TagInstance tagInstance)
    {
      flags |= SerializationFlags.Operation_Serialize | SerializationFlags.TagRoot;
      BinaryWriter writer = context.BeginSerialiation(flags, tagInstance);
      SerializeElements(context, writer, flags, new object[] { tagInstance });
      context.EndSerialization();
    }

    /// <summary>
    /// TagRoot is cleared, so string_id and datum values are written as they are stored, without
    /// calling ResolveReference. The caller owns the writer and the begin/end pairing.
    /// </summary>
    public void SerializeBlock(ISerializationContext context, BinaryWriter writer, SerializationFlags flags, object block)
    {
      SerializeElements(context, writer, (flags | SerializationFlags.Operation_Serialize) & ~SerializationFlags.TagRoot, new object[] { block });
    }

    /// <summary>
    /// BeginSerialiation receives the flags exactly as the caller passed them; Operation_Serialize
    /// is added, and TagRoot removed, only for the field writing.
    /// </summary>
    public void SerializeBlock(ISerializationContext context, SerializationFlags flags, object block)
    {
      BinaryWriter writer = context.BeginSerialiation(flags, block);
      SerializeBlock(context, writer, flags, block);
      context.EndSerialization();
    }

    /// <summary>
    /// The fixed fields of every element are written first, and deferred slots are collected in one
    /// list. Each deferred item is then appended in list order, and recursing into a block's
    /// elements starts a fresh list. Example: two elements, each with a non-empty tag_block, write
    /// both fixed parts, then element 0's children with all their descendants, then element 1's
    /// children.
    /// </summary>
    private void SerializeElements(ISerializationContext context, BinaryWriter writer, SerializationFlags flags, System.Collections.IEnumerable elements)
    {
      List<PendingData> pending = new List<PendingData>();
      foreach (object element in elements)
        SerializeFields(context, writer, flags, element, pending);

      foreach (PendingData data in pending)
      {
        // The current end of the written data becomes the target address. It is cast to uint for
        // the 4-byte slot the reader takes as UInt32, and the writer returns to the end before
        // writing the contents.
        long address = writer.BaseStream.Position;
        writer.BaseStream.Position = data.AddressPosition;
        writer.Write((uint)address);
        writer.BaseStream.Position = address;

        // TagData bytes are written as they are. Any other pending value comes from a tag_block
        // and is enumerated as its elements.
        if (data.Value is TagData tagData)
          writer.Write(tagData.Data);
        else
          SerializeElements(context, writer, flags, (System.Collections.IEnumerable)data.Value);
      }
    }

    private void SerializeFields(ISerializationContext context, BinaryWriter writer, SerializationFlags flags, object block, List<PendingData> pending)
    {
      // These are the same type, version and filter arguments the base
      // TagDataDeserializer.CreateTagFieldIterator uses, so fields are written in the order it
      // reads them.
      var iterator = TagFieldCache.GetFieldIteratorForTagBlockType(block.GetType(), version, TagFieldFlags.None, TagFieldFlags.NonTagField, true);
      for (; iterator.HasNext(); iterator++)
      {
        TagCacheFieldEntry field = iterator.CurrentField;
        Type type = field.FieldInfo.FieldType;
        if (IsExcluded(field, flags) || type == typeof(Explanation))
          continue;

        object value = field.FieldInfo.GetValue(block);
        // Useless padding takes no bytes, which matches the reader returning null for it without
        // reading. Other padding is zero-filled or cut to the attribute's length.
        if (type.IsArray && field.PaddingAttribute != null)
        {
          if (field.PaddingAttribute.Type != PaddingType.Useless)
            WritePadded(writer, (byte[])value, field.PaddingAttribute.Length);
        }
        else if (type.IsArray)
        {
          // Exactly StaticLength values are written, whatever the array holds. Missing entries
          // from a null or short array are passed as null and defaulted in SerializeValue, and
          // extra entries are dropped.
          Array array = (Array)value;
          for (int i = 0; i < field.ArrayLengthAttribute.StaticLength; i++)
            SerializeValue(context, writer, flags, type.GetElementType(), array != null && i < array.Length ? array.GetValue(i) : null, pending);
        }
        else
          SerializeValue(context, writer, flags, type, value, pending);
      }
    }

    /// <summary>
    /// This must stay the same as TagDataDeserializer.IsExcluded; otherwise written tags no longer
    /// read back field for field.
    /// </summary>
    private static bool IsExcluded(TagCacheFieldEntry field, SerializationFlags flags)
    {
      if (field.TagFieldFlagsAttribute == null)
        return false;

      TagFieldFlags fieldFlags = field.TagFieldFlagsAttribute.Flags;
      TagFieldFlags excludes = flags.HasFlag(SerializationFlags.FileType_TagFile) ? TagFieldFlags.NonGen2Field : TagFieldFlags.NonGen3Field;
      return (fieldFlags & excludes) != 0 && !fieldFlags.HasFlag(TagFieldFlags.NonHEKField);
    }

    private void SerializeValue(ISerializationContext context, BinaryWriter writer, SerializationFlags flags, Type type, object value, List<PendingData> pending)
    {
      // Only SerializeTag sets TagRoot, and the same flags are passed down through every
      // recursion, so resolution applies to the whole tag tree or to none of it.
      bool resolve = flags.HasFlag(SerializationFlags.TagRoot);

      // A null value type, field-set type or tag struct gets a default instance, so its fixed-size
      // slot is still written. For null tag blocks and TagData, the count or size below is written
      // as 0.
      if (value == null && (type.IsValueType || type.GetCustomAttribute<GuerillaTypeAttribute>() != null || type.GetCustomAttribute<TagBlockDefinitionAttribute>() != null))
        value = Activator.CreateInstance(type);

      if (type.IsPrimitive || type.IsEnum)
        writer.WriteValueType(value);
      else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(tag_block<>))
      {
        dynamic tagBlock = value;
        // The count is written, then a zero address placeholder. The pending entry records the
        // placeholder's position, which is the position just after the count. An empty block gets
        // no entry and keeps address 0, which the reader never follows because its count is 0.
        int count = tagBlock != null ? (int)tagBlock.Count : 0;
        writer.Write(count);
        if (count > 0)
          pending.Add(new PendingData { AddressPosition = writer.BaseStream.Position, Value = tagBlock });
        writer.Write(0);
      }
      else if (type == typeof(string_id))
      {
        // In a tag file the resolved value must be a string, which is written into 128 bytes; a
        // non-string, including an unresolved string_id, is written as an empty string. Outside
        // tag files the value is cast to string_id and written as an int.
        object id = resolve ? context.ResolveReference(flags, ReferenceType.StringId, value) : value;
        if (flags.HasFlag(SerializationFlags.FileType_TagFile))
          writer.WriteNullTerminatedString(id as string ?? "", TagDataDeserializer.TagFileStringIdLength);
        else
          writer.Write((int)(string_id)id);
      }
      else if (type == typeof(datum_index))
        writer.Write((uint)ResolveDatum(context, flags, resolve, (datum_index)value));
      else if (type == typeof(GroupTag))
        writer.WriteGroupTag((GroupTag)value);
      else if (type == typeof(TagReference))
      {
        TagReference tagReference = (TagReference)value;
        writer.WriteGroupTag(tagReference.GroupTag);
        writer.Write((uint)ResolveDatum(context, flags, resolve, tagReference.Datum));
      }
      else if (type == typeof(TagData))
      {
        TagData tagData = (TagData)value;
        // As with tag blocks, the size comes before an address placeholder, and only non-empty
        // data is deferred.
        int size = tagData != null && tagData.Data != null ? tagData.Data.Length : 0;
        writer.Write(size);
        if (size > 0)
          pending.Add(new PendingData { AddressPosition = writer.BaseStream.Position, Value = tagData });
        writer.Write(0);
      }
      else if (type == typeof(String32))
        writer.WriteNullTerminatedString((string)(String32)value, 32);
      else if (type == typeof(String256))
        writer.WriteNullTerminatedString((string)(String256)value, 256);
      else if (type == typeof(VertexBuffer))
      {
        VertexBuffer vertexBuffer = (VertexBuffer)value;
        writer.Write(vertexBuffer.Type);
        writer.Write(vertexBuffer.Stride);
        // The remaining bytes are zero-filled or cut to 30, matching the 30 bytes the reader takes
        // after Type and Stride.
        WritePadded(writer, vertexBuffer.Remaining, 30);
      }
      else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Pointer<>))
        writer.Write(value != null ? (uint)((dynamic)value).Address : 0u);
      else if (type.GetCustomAttribute<GuerillaTypeAttribute>() != null)
        writer.WriteValueType(value);
      else
        SerializeFields(context, writer, flags, value, pending);
    }

    /// <summary>
    /// A null datum is written as uint.MaxValue. That value, and every datum when resolve is off,
    /// is returned unchanged without calling the context; only other datums go through
    /// ResolveReference. Example: with resolve on, uint.MaxValue passes straight through.
    /// </summary>
    private static datum_index ResolveDatum(ISerializationContext context, SerializationFlags flags, bool resolve, datum_index datum)
    {
      if (!resolve || datum == null || datum == (datum_index)uint.MaxValue)
        return datum ?? (datum_index)uint.MaxValue;

      return (datum_index)context.ResolveReference(flags, ReferenceType.DatumIndex, datum);
    }

    /// <summary>
    /// Exactly length bytes are written: shorter or null data is padded with zeros, and longer data
    /// is cut. Example: 3 bytes with length 8 give those 3 bytes followed by 5 zeros.
    /// </summary>
    private static void WritePadded(BinaryWriter writer, byte[] data, int length)
    {
      byte[] padded = new byte[length];
      if (data != null)
        Array.Copy(data, padded, Math.Min(data.Length, length));
      writer.Write(padded);
    }
  }
}
