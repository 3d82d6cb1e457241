/*
 * Reads tag and tag-block objects from HEK tag data by reflection, in two passes over each block's
 * fields. DeserializeBlockInternal checks a block header. DeserializeTagBlockFields then reads
 * every field's fixed-size bytes in iterator order, creating placeholders for references, string
 * ids, data and child block collections. DeserializeAdditionalFieldData walks the same fields
 * again to read the trailing variable-length data, recursing depth-first into tag structs and
 * child blocks. That second pass depends on the counts, lengths and sizes the first pass stored,
 * so the iterator must be reset between the passes. The ISerializationContext supplies the
 * BinaryReader and turns reference names and string id text into indices.
 */
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Mutation.Halo.TagGroups.Serialization
{
    /// <summary>
    /// All public and protected methods are virtual, and the private pass methods call
    /// DeserializeValue and CreateTagFieldIterator through this, so an override of those changes
    /// behaviour inside both passes and inside every nested block.
    /// </summary>
    public class HEKDataDeserializer
    {
        /// <summary>
        /// Passed to TagFieldCache each time an iterator is created, so it selects the field layout
        /// used for every type; the two engine values are combined with a bitwise OR.
        /// </summary>
        protected EngineVersion version = EngineVersion.Halo2Vista | EngineVersion.Halo2MCC;

        public HEKDataDeserializer() { }

        /// <summary>
        /// Deserialize a tag from HEK tag data using a TagDataContext.
        /// </summary>
        /// <typeparam name="T">The C# type of the tag.</typeparam>
        /// <param name="context">TagDataContext instance that holds the tag data.</param>
        /// <returns></returns>
        public virtual T DeserializeTag<T>(ISerializationContext context, SerializationFlags flags)
        {
            // The context hands out the reader used for the whole tag, and EndDeserialization is
            // only reached after every nested block and struct has been read.
            BinaryReader reader = context.BeginDeserialization(flags, null);
            T tag = (T)DeserializeTag(context, reader, flags, typeof(T));
            context.EndDeserialization();
            return tag;
        }

        /// <summary>
        /// Deserialize a tag from HEK tag data.
        /// </summary>
        /// <param name="reader">BinaryReader instance that points to the incoming HEK tag data.</param>
        /// <param name="flags"></param>
        /// <param name="type">The type of the struct_definition to deserialize.</param>
        /// <returns>The deserialized tag object. Cast to the correct type when using.</returns>
        public virtual object DeserializeTag(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the type,
            // otherwise it throws before any byte is read.
            object tag = Activator.CreateInstance(type);
            var iterator = CreateTagFieldIterator(type, flags);
            // The returned object is the same instance that was passed in, so the return value is
            // not needed here.
            DeserializeBlockInternal(context, reader, iterator, tag, flags);
            return tag;
        }

        /// <summary>
        /// Deserialize a C# type tag block from HEK tag data.
        /// </summary>
        /// <typeparam name="T">The C# type of the tag block.</typeparam>
        /// <param name="flags"></param>
        /// <returns></returns>
        public virtual T DeserializeBlock<T>(ISerializationContext context, SerializationFlags flags)
        {
            // Same sequence as DeserializeTag<T>, but through DeserializeBlock, which builds the
            // iterator from the created instance instead of from the type.
            BinaryReader reader = context.BeginDeserialization(flags, null);
            T block = (T)DeserializeBlock(context, reader, flags, typeof(T));
            context.EndDeserialization();
            return block;
        }

        /// <summary>
        /// Deserializes a C# tag block (including tag_struct sub-blocks) from HEK tag data.
        /// </summary>
        /// <param name="reader">BinaryReader instance that points to the HEK serialized tag.</param>
        /// <param name="flags"></param>
        /// <param name="type">The type of the tag block instance.</param>
        /// <returns></returns>
        public virtual object DeserializeBlock(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
        {
            object block = Activator.CreateInstance(type);
            // The instance overload resolves to the type-based overload, so DeserializeTag and
            // DeserializeBlock read identical layouts.
            var iterator = this.CreateTagFieldIterator(block, flags);
            return this.DeserializeBlockInternal(context, reader, iterator, block, flags);
        }

        /// <summary>
        /// Create a TagFieldIterator suitable for iterating over the fields of a tag block instance.
        /// </summary>
        /// <param name="blockInstance">The block to create this iterator for.</param>
        /// <param name="flags"></param>
        /// <returns></returns>
        protected virtual TagFieldIterator<TagCacheFieldEntry> CreateTagFieldIterator(object blockInstance, SerializationFlags flags)
        {
            return this.CreateTagFieldIterator(blockInstance.GetType(), flags);
        }

        /// <summary>
        /// Create a TagFieldIterator suitable for iterating over the fields of a tag block type.
        /// </summary>
        /// <param name="type">The Type of the block to create this iterator for.</param>
        /// <param name="flags"></param>
        /// <returns></returns>
        protected virtual TagFieldIterator<TagCacheFieldEntry> CreateTagFieldIterator(Type blockType, SerializationFlags flags)
        {
            // The flags argument is not used; the iterator depends only on the block type and the
            // version field. Root blocks, tag structs and child block collections all get their
            // iterators through this call.
            return TagFieldCache.GetFieldIteratorForTagBlockType(blockType, this.version, TagFieldFlags.None, TagFieldFlags.NonHEKField, true);
        }

        /// <summary>
        /// Workaround for code duplication since tag struct references need special care.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="iterator"></param>
        /// <param name="tagBlock"></param>
        /// <param name="flags"></param>
        /// <returns></returns>
        protected virtual object DeserializeBlockInternal(ISerializationContext context, BinaryReader reader, TagFieldIterator<TagCacheFieldEntry> iterator, object tagBlock, SerializationFlags flags)
        {
            // The header holds a group tag and three Int32 values: field set version, element
            // count and element size.
            tag_block_field_definition tagBlockFieldDefinition = new tag_block_field_definition();
            tagBlockFieldDefinition.signature = reader.ReadGroupTag();
            tagBlockFieldDefinition.field_set_version = reader.ReadInt32();
            tagBlockFieldDefinition.element_count = reader.ReadInt32();
            tagBlockFieldDefinition.element_size = reader.ReadInt32();

            // A header whose signature is not tbfd is rejected before any field is read.
            if (tagBlockFieldDefinition.signature != "tbfd")
                throw new InvalidDataException("Tag block field definition has invalid signature");
            // The version stored in the file must equal the one the field cache reports for this
            // type, so a file saved with a different field layout stops here instead of being
            // misread.
            if (iterator.FieldSetVersion != tagBlockFieldDefinition.field_set_version)
                throw new InvalidOperationException("Block field set version does not match version in tag file");
            // The size check only runs when the block type carries TagBlockDefinitionAttribute;
            // otherwise element_size is never compared.
            TagBlockDefinitionAttribute tagBlockAttribute = (TagBlockDefinitionAttribute)tagBlock.GetType().GetCustomAttributes(typeof(TagBlockDefinitionAttribute), false).FirstOrDefault();
            if (tagBlockAttribute != null && tagBlockAttribute.HEKFileSize != tagBlockFieldDefinition.element_size)
                throw new InvalidDataException("Tag struct definition size does not match size in tag file");
            // Position is taken after the header, so the check below measures only the fixed-size
            // field bytes. Example: element_count 1 and element_size 132 mean the first pass must
            // advance exactly 132 bytes.
            int originalPosition = (int)reader.BaseStream.Position;
            DeserializeTagBlockFields(context, reader, iterator, tagBlock, flags);
            // A mismatch means the field list and the file disagree, and the second pass would
            // start at the wrong byte, so reading stops with a plain Exception.
            if ((int)reader.BaseStream.Position - originalPosition != tagBlockFieldDefinition.element_count * tagBlockFieldDefinition.element_size)
                throw new Exception("Stream position incorrect correlation with field definition");
            // The first pass leaves the iterator at its end; without Reset the second pass would
            // see no fields and the trailing data would stay unread.
            iterator.Reset();
            // The trailing data is read in the same field order, using the lengths, sizes and
            // element counts the first pass stored on the fields.
            DeserializeAdditionalFieldData(context, reader, iterator, tagBlock, flags);
            return tagBlock;
        }

        /// <summary>
        /// First pass over one block: fills each field from its fixed-size bytes in iterator order,
        /// so iterator order must match byte order in the file. It never reads a header, because it
        /// also serves each element of a child block collection and, through
        /// DeserializeComplexValue, inline tag structs.
        /// </summary>
        private void DeserializeTagBlockFields(ISerializationContext context, BinaryReader reader, TagFieldIterator<TagCacheFieldEntry> iterator, object block, SerializationFlags flags)
        {
            //One pass to fill out all primitive values, load string ids, and create tag references and tag datas.
            for (; iterator.HasNext(); iterator++)
            {
                // Explanation fields consume no bytes and are not assigned.
                if (iterator.CurrentField.FieldInfo.FieldType == typeof(Explanation))
                    continue;

                // Each value is stored before the next field is read, so a later check on the same
                // field, such as the TagData size test below, sees the freshly read value.
                iterator.CurrentField.FieldInfo.SetValue(block, this.DeserializeValue(context, reader, flags, iterator.CurrentField));

                // Option_SkipValidation only skips the data size test below; header, version and
                // size checks elsewhere still run.
                if (flags.HasFlag(SerializationFlags.Option_SkipValidation))
                    continue;

                //If the tag data is to big to store on C#/placed in the map file, throw an exception.
                if (iterator.CurrentField.FieldInfo.FieldType == typeof(TagData))
                {
                    // MaxSize was copied from TagDataAttribute in DeserializeValue just before the
                    // value was stored, and Size reflects the length read from the file.
                    dynamic tagData = iterator.CurrentField.FieldInfo.GetValue(block);
                    // Example: a stored size of 70000 with a MaxSize of 65536 throws, while equal
                    // values pass.
                    if (tagData.Size > tagData.MaxSize)
                        throw new InvalidDataException("Tag data size is greater than the maximum allowed");
                }
            }
        }

        /// <summary>
        /// Second pass: reads the variable-length data that follows a block's fixed part, for the
        /// field kinds handled below, and reads nothing for other kinds. It recurses for tag
        /// structs and child blocks, so a child's trailing data comes before the data of the next
        /// sibling field.
        /// </summary>
        private void DeserializeAdditionalFieldData(ISerializationContext context, BinaryReader reader, TagFieldIterator<TagCacheFieldEntry> iterator, object tagBlock, SerializationFlags flags)
        {
            for (; iterator.HasNext(); iterator++)
            {
                switch (iterator.CurrentField.TagFieldType)
                {
                    case field_type.TagReference:
                        TagReference tagReference = iterator.CurrentField.GetValue<TagReference>(tagBlock);
                        // A positive index from the first pass means a name follows. The name is
                        // read up to its null terminator, lowercased, and resolved by the context
                        // into a datum_index. Otherwise no bytes are read, and the datum becomes
                        // uint.MaxValue, with all bits set.
                        if (tagReference.Datum.index > 0)
                        {
                            string name = reader.ReadNullTerminatedString().ToLower();
                            tagReference.Datum = (datum_index)context.ResolveReference(
                                flags | SerializationFlags.Operation_Deserialize,
                                ReferenceType.DatumIndex, tagReference.GroupTag, name);
                        }
                        else tagReference.Datum = (datum_index)uint.MaxValue;
                        break;
                    case field_type.StringId:
                        string_id stringId = iterator.CurrentField.GetValue<string_id>(tagBlock);
                        // The first pass stored the text length in the string_id. Exactly that
                        // many chars are read, with no terminator. For example, a Length of 5
                        // reads 5 chars.
                        string sID = new string(reader.ReadChars((int)stringId.Length));
                        string_id newStringId = (string_id)context.ResolveReference(flags | SerializationFlags.Operation_Deserialize, ReferenceType.StringId, sID);
                        // SetValue stores the resolved id in the field in place of the placeholder
                        // read in the first pass.
                        iterator.CurrentField.SetValue(tagBlock, newStringId);
                        break;
                    case field_type.Data:
                        TagData tagData = iterator.CurrentField.GetValue<TagData>(tagBlock);
                        // The placeholder array from the first pass is replaced by exactly Size
                        // bytes. The first pass already rejected sizes larger than the stream's
                        // remaining length.
                        tagData.Data = reader.ReadBytes(tagData.Size);
                        break;
                    case field_type.TagStruct:
                        // The struct's own fixed fields were read inline during the parent's first
                        // pass, so only its header and trailing data are read here.
                        object tagStruct = iterator.CurrentField.FieldInfo.GetValue(tagBlock);
                        tag_block_field_definition tagStructFieldDefinition = new tag_block_field_definition();
                        tagStructFieldDefinition.signature = reader.ReadGroupTag();
                        tagStructFieldDefinition.field_set_version = reader.ReadInt32();
                        tagStructFieldDefinition.element_count = reader.ReadInt32();
                        tagStructFieldDefinition.element_size = reader.ReadInt32();

                        // Unlike blocks, a tag struct header must carry the signature named on the
                        // field's TagStructAttribute instead of tbfd.
                        if (tagStructFieldDefinition.signature != iterator.CurrentField.TagStructAttribute.Signature)
                            throw new InvalidDataException("Tag struct field definition has invalid signature");
                        var tagStructFieldIterator = CreateTagFieldIterator(tagStruct, flags);
                        // The version is checked against an iterator built for the struct's own
                        // type, and the size against HEKFileSize on the field's
                        // TagBlockDefinitionAttribute; element_count is read but not checked.
                        if (tagStructFieldIterator.FieldSetVersion != tagStructFieldDefinition.field_set_version)
                            throw new InvalidOperationException("Tag struct field set version does not match version in tag file");
                        if (iterator.CurrentField.TagBlockDefinitionAttribute.HEKFileSize != tagStructFieldDefinition.element_size)
                            throw new InvalidDataException("Tag struct definition size does not match size in tag file");
                        // This recursion reads only trailing data; the struct's fixed fields are
                        // not read again.
                        this.DeserializeAdditionalFieldData(context, reader, tagStructFieldIterator, tagStruct, flags);
                        break;
                    case field_type.BlockReflexive:
                        // The elements in this collection were created by the first pass from the
                        // count stored in the fixed data.
                        dynamic tagBlockCollection = iterator.CurrentField.FieldInfo.GetValue(tagBlock);
                        // If the collection is empty, there is nothing to deserialize.
                        if (tagBlockCollection.Count == 0)
                            break;

                        tag_block_field_definition fieldDefinition = new tag_block_field_definition();
                        fieldDefinition.signature = reader.ReadGroupTag();
                        // A signature of -1 means no header or element data follows, so only the
                        // signature is consumed and the elements keep their constructed values.
                        if (fieldDefinition.signature == (GroupTag)(-1))
                            break;
                        fieldDefinition.field_set_version = reader.ReadInt32();
                        fieldDefinition.element_count = reader.ReadInt32();
                        fieldDefinition.element_size = reader.ReadInt32();

                        if (fieldDefinition.signature != "tbfd")
                            throw new InvalidDataException("Tag block field definition has invalid signature");
                        // The size is compared with the attribute on the collection field, not
                        // with an attribute on the element type.
                        if (iterator.CurrentField.TagBlockDefinitionAttribute.HEKFileSize != fieldDefinition.element_size)
                            throw new InvalidDataException("Tag struct definition size does not match size in tag file");
                        // One iterator serves every element, because all elements share the
                        // collection's Definition type; it is reset before each element.
                        TagFieldIterator<TagCacheFieldEntry> subIterator = CreateTagFieldIterator(tagBlockCollection.Definition, flags);
                        if (subIterator.FieldSetVersion != fieldDefinition.field_set_version)
                            throw new InvalidOperationException("tag_block field set version does not match version in tag file");
                        // The fixed parts of all elements are stored back to back, so every
                        // element's first pass runs before any trailing data is read. Example: 3
                        // elements of size 40 must advance exactly 120 bytes.
                        int originalPosition = (int)reader.BaseStream.Position;
                        for (int x = 0; x < fieldDefinition.element_count; x++)
                        {
                            subIterator.Reset();
                            this.DeserializeTagBlockFields(context, reader, subIterator, tagBlockCollection[x], flags);
                        }
                        if ((int)reader.BaseStream.Position - originalPosition != fieldDefinition.element_count * fieldDefinition.element_size)
                            throw new Exception("Stream position incorrect correlation with field definition");
                        // After all fixed parts, the trailing data of each element follows in
                        // element order. Both loops take their count from the header, and they
                        // index elements that the first pass created.
                        for (int x = 0; x < fieldDefinition.element_count; x++)
                        {
                            subIterator.Reset();
                            this.DeserializeAdditionalFieldData(context, reader, subIterator, tagBlockCollection[x], flags);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Deserialize a field, by TagCacheFieldEntry.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="flags"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        protected virtual object DeserializeValue(ISerializationContext context, BinaryReader reader, SerializationFlags flags, TagCacheFieldEntry field)
        {
            // Handle arrays
            if (field.FieldInfo.FieldType.IsArray)
                return field.PaddingAttribute.Type == PaddingType.Useless ? null : reader.ReadBytes(field.PaddingAttribute.Length);
            // Handle primitives
            if (field.FieldInfo.FieldType.IsPrimitive)
                return this.DeserializePrimitiveValue(context, reader, flags, field.FieldInfo.FieldType);
            // Handle C# enums
            if (field.FieldInfo.FieldType.IsEnum)
                return this.DeserializePrimitiveValue(context, reader, flags, Enum.GetUnderlyingType(field.FieldInfo.FieldType));

            // Handle complex types (ie tag_reference, tag_struct, string_id, etc)
            dynamic complexType = this.DeserializeComplexValue(context, reader, flags, field);
            // Arrays are treated as padding: Useless padding reads nothing and yields null, while
            // other padding yields PaddingAttribute.Length raw bytes. Enums are read as their
            // underlying integer type. Every other field type reaches DeserializeComplexValue, and
            // its result is then completed from field attributes.
            if (field.FieldInfo.FieldType == typeof(TagReference))
            {
                // AllowedGroupTag is only set when the field has a TagReferenceAttribute.
                if (field.TagReferenceAttribute != null)
                    complexType.AllowedGroupTag = field.TagReferenceAttribute.GroupTag;
            }
            else if (field.FieldInfo.FieldType == typeof(TagData))
            {
                if (field.TagDataAttribute != null)
                {
                    // These limits have to be set here, because DeserializeTagBlockFields compares
                    // Size against MaxSize right after this value is stored.
                    complexType.MaxSize = field.TagDataAttribute.MaxSize;
                    complexType.Alignment = field.TagDataAttribute.Alignment;
                    complexType.MaxSizeString = field.TagDataAttribute.MaxSizeString;
                }
            }
            return complexType;
        }

        /// <summary>
        /// Deserializes a primitive value by type, according to the given optional GAME CACHE type from the field TagCacheFieldEntry
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="flags"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected virtual object DeserializePrimitiveValue(ISerializationContext context, BinaryReader reader, SerializationFlags flags, Type type)
        {
            // BinaryReader reads these values little-endian. Boolean, Decimal, and any other type
            // code not listed fall through to the ArgumentException.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                    return reader.ReadByte();
                case TypeCode.SByte:
                    return reader.ReadSByte();
                case TypeCode.Char:
                    return reader.ReadChar();
                case TypeCode.UInt16:
                    return reader.ReadUInt16();
                case TypeCode.Int16:
                    return reader.ReadInt16();
                case TypeCode.UInt32:
                    return reader.ReadUInt32();
                case TypeCode.Int32:
                    return reader.ReadInt32();
                case TypeCode.UInt64:
                    return reader.ReadUInt64();
                case TypeCode.Int64:
                    return reader.ReadInt64();
                case TypeCode.Single:
                    return reader.ReadSingle();
                case TypeCode.Double:
                    return reader.ReadDouble();
            }
            throw new ArgumentException("Unsupported object type for serialization!");
        }

        /// <summary>
        /// Deserialize a complex value eg a struct, by type, according to the given optional GAME CACHE type from the TagCacheFieldEntry.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="flags"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        protected virtual object DeserializeComplexValue(ISerializationContext context, BinaryReader reader, SerializationFlags flags, TagCacheFieldEntry field)
        {
            // Field types that are classes marked with TagBlockDefinitionAttribute are embedded
            // tag structs. Their fields are read inline here with no header, and the matching
            // header and trailing data are read in the second pass.
            if (field.FieldInfo.FieldType.IsClass && field.FieldInfo.FieldType.GetCustomAttributes(typeof(TagBlockDefinitionAttribute), false).Count() > 0)
            {
                object data = Activator.CreateInstance(field.FieldInfo.FieldType);
                var blockIterator = this.CreateTagFieldIterator(data, flags);
                this.DeserializeTagBlockFields(context, reader, blockIterator, data, flags);
                return data;
            }

            // Every other field type must carry GuerillaTypeAttribute, because indexing [0] throws
            // IndexOutOfRangeException when it is absent. Its FieldType picks the reader used
            // below.
            GuerillaTypeAttribute guerillaTypeAttribute = (GuerillaTypeAttribute)field.FieldInfo.FieldType.GetCustomAttributes(typeof(GuerillaTypeAttribute), false)[0];
            switch (guerillaTypeAttribute.FieldType)
            {
                case field_type.AngleBounds:
                    return reader.ReadAngleBounds();
                case field_type.ShortBounds:
                    return reader.ReadShortBounds();
                case field_type.RealBounds:
                    return reader.ReadRealBounds();
                case field_type.RealFractionBounds:
                    return reader.ReadRealFractionBounds();
                case field_type.ColorRgb:
                    return reader.ReadColorRgb();
                case field_type.ColorArgb:
                    return reader.ReadColorArgb();
                case field_type.RealColorRgb:
                    return reader.ReadRealColorRgb();
                case field_type.RealColorArgb:
                    return reader.ReadRealColorArgb();
                case field_type.RealColorHsv:
                    return reader.ReadRealColorHsv();
                case field_type.RealColorAhsv:
                    return reader.ReadRealColorAhsv();
                case field_type.String32:
                    return reader.ReadString32();
                case field_type.String256:
                    return reader.ReadString256();
                case field_type.Tag:
                    return reader.ReadGroupTag();
                case field_type.ShortIntegerBounds:
                    // ShortIntegerBounds is read with ReadPoint2d, and ShortIntegerBounds2 with
                    // ReadRectangle2d.
                    return reader.ReadPoint2d();
                case field_type.ShortIntegerBounds2:
                    return reader.ReadRectangle2d();
                case field_type.RealPoint2d:
                    return reader.ReadRealPoint2d();
                case field_type.RealPoint3d:
                    return reader.ReadRealPoint3d();
                case field_type.RealVector2d:
                    return reader.ReadRealVector2d();
                case field_type.RealVector3d:
                    return reader.ReadRealVector3d();
                case field_type.RealQuaternion:
                    return reader.ReadRealQuaternion();
                case field_type.RealEulerAngles2d:
                    return reader.ReadRealEulerAngle2d();
                case field_type.RealEulerAngles3d:
                    return reader.ReadRealEulerAngle3d();
                case field_type.RealPlane2d:
                    return reader.ReadRealPlane2d();
                case field_type.RealPlane3d:
                    return reader.ReadRealPlane3d();
                case field_type.Data:
                    // The fixed part is an Int32 size followed by 16 skipped bytes. The new array
                    // only reserves the length, and the bytes themselves are read in the second
                    // pass. Example: a size of 100 with 80 bytes left after the skip throws, and a
                    // negative size throws too.
                    int size = reader.ReadInt32();
                    reader.BaseStream.Position += 16;
                    if (size < 0 || size > reader.BaseStream.Length - reader.BaseStream.Position)
                        throw new InvalidDataException("Tag data size exceeds the remaining length of the tag file");
                    return new TagData(new byte[size]);
                case field_type.VertexBuffer:
                    return this.DeserializeVertexBuffer(context, reader, flags);
                case field_type.StringId:
                    return reader.ReadStringID();
                case field_type.Datum:
                    bool postprocessedDatumIndex = false;
                    // A field marked with the PostprocessedDatumIndex special case is read with
                    // ReadDatumIndex; any other datum field takes the three-Int32 path below.
                    object[] attributes = field.FieldInfo.GetCustomAttributes(typeof(HEKSpecialCaseAttribute), false);
                    for (int a = 0; a < attributes.Length; a++)
                    {
                        if (((HEKSpecialCaseAttribute)attributes[a]).SpecialCase == HEKSpecialCase.PostprocessedDatumIndex)
                        {
                            postprocessedDatumIndex = true;
                            break;
                        }
                    }
                    datum_index datumIndex;
                    if (!postprocessedDatumIndex)
                    {
                        // On the default path, 12 bytes are read as three Int32 values expected to
                        // be zero. Debug.Assert only checks this in debug builds. The middle value
                        // is truncated to 16 bits as the index, and the salt is always 0.
                        int leading = reader.ReadInt32();
                        Debug.Assert(leading == 0);
                        datumIndex = new datum_index((ushort)reader.ReadInt32(), 0);
                        Debug.Assert(datumIndex.index == 0);
                        int trailing = reader.ReadInt32();
                        Debug.Assert(trailing == 0);
                    }
                    else
                    {
                        datumIndex = reader.ReadDatumIndex();
                    }
                    return datumIndex;
                case field_type.TagReference:
                    // The fixed part is a group tag, 4 skipped bytes, an Int32 truncated to 16
                    // bits as the datum index, and 4 more skipped bytes. The second pass only
                    // tests that index for being positive before reading a name.
                    TagReference tagReference = new TagReference();
                    tagReference.GroupTag = reader.ReadGroupTag();
                    reader.BaseStream.Position += 4;
                    tagReference.Datum = new datum_index((ushort)reader.ReadInt32(), 0);
                    reader.BaseStream.Position += 4;
                    return tagReference;
                case field_type.BlockReflexive:
                    dynamic collection = Activator.CreateInstance(field.FieldInfo.FieldType);
                    // The fixed part is a count, an address kept on the collection, and an Int32
                    // that is read and discarded.
                    int count = reader.ReadInt32();
                    collection.Address = reader.ReadUInt32();
                    reader.ReadInt32();

                    // A MaxBlockCount of -1 disables this check. Going over the limit only writes
                    // a debug message, and all count elements are still created.
                    if (collection.MaxBlockCount != -1 && count > collection.MaxBlockCount)
                    {
                        string message = "Tag block of type '{0}' exceeds max block count: {1} > {2}";
                        Debug.WriteLine(string.Format(message, collection.Definition.Name, count, collection.MaxBlockCount));
                    }

                    // The elements are empty instances of Definition, filled later by the parent's
                    // second pass. A zero or negative count leaves the collection empty, so the
                    // second pass skips it without reading a header.
                    for (int x = 0; x < count; x++)
                        collection.Add(Activator.CreateInstance(collection.Definition));

                    return collection;
                case field_type.Pad:
                    // Pad fields read no bytes and store null.
                    return null;
            }
            throw new ArgumentException("Unsupported complex field type!");
        }
        /// <summary>
        /// Reads a fixed 32 bytes: a type byte, a stride byte, and 30 raw bytes kept unparsed in
        /// Remaining.
        /// </summary>
        protected virtual VertexBuffer DeserializeVertexBuffer(ISerializationContext context, BinaryReader reader, SerializationFlags flags)
        {
            VertexBuffer vertexBuffer = new VertexBuffer();
            vertexBuffer.Type = reader.ReadByte();
            vertexBuffer.Stride = reader.ReadByte();
            vertexBuffer.Remaining = reader.ReadBytes(30);
            return vertexBuffer;
        }
    }
}
