/*
 * Works out, for each field of a tag block class, which engine field type it is, where it sits and
 * how many bytes it takes, and keeps one finished layout per block type and filter set.
 * TagFieldCache.GetTagTypeCacheEntry walks the fields that a TagFieldEnumerator iterator yields
 * and builds an entry for each at a running offset. The block's size is the sum of the positive
 * field sizes. Each field entry reads its type from attributes and the CLR type, then takes its
 * size from TagFieldSizeCache or, for structs and struct arrays, from a nested
 * GetTagTypeCacheEntry call on the same static cache. TagFieldSizeCache builds its per-generation
 * size table once, on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.TagGroups.Cache
{
    /// <summary>
    /// Describes one reflected field of a tag block class. The constructor does all the work: it
    /// picks the engine field type, and it fills FieldSize only when the exclude flags ask for
    /// sizes.
    /// </summary>
    public class TagCacheFieldEntry
    {
        /// <summary>
        /// The reflection field info instance that describes the type member this instance describes.
        /// </summary>
        public FieldInfo FieldInfo { get; private set; }

        /// <summary>
        /// The offset of the tag field, as known by the engine.
        /// </summary>
        public int FieldOffset { get; private set; } = -1;

        /// <summary>
        /// The size of the tag field, as known by the engine.
        /// </summary>
        public int FieldSize { get; private set; } = -1;

        /// <summary>
        /// The engine field type of the tag field.
        /// </summary>
        public field_type TagFieldType { get; private set; }

        /// <summary>
        /// Flag whether or not this field's data is unsigned.
        /// If this is false, its underlying data is / can be assumed as signed.
        /// </summary>
        public bool IsUnsigned { get; private set; } = false;

        // Other attribute fields that describe the tag field itself.

        public BlockFlagsAttribute BlockFlagsAttribute { get; set; }

        public BlockIndexAttribute BlockIndexAttribute { get; set; }

        public EditorMarkUpAttribute EditorMarkUpAttribute { get; set; }

        public EngineVersionAttribute EngineVersionAttribute { get; set; }

        public PaddingAttribute PaddingAttribute { get; set; }

        public ArrayLengthAttribute ArrayLengthAttribute { get; set; }

        public TagDataAttribute TagDataAttribute { get; set; }

        public TagFieldFlagsAttribute TagFieldFlagsAttribute { get; set; }

        public TagReferenceAttribute TagReferenceAttribute { get; set; }

        public TagStructAttribute TagStructAttribute { get; set; }

        public TagBlockDefinitionAttribute TagBlockDefinitionAttribute { get; set; }

        /// <summary>
        /// Classification runs in three steps: collect the known attributes, map the CLR field type
        /// to a field_type, then size the field. The sizing step may call back into TagFieldCache
        /// for nested struct or element types, so building one type entry can build and cache
        /// others first.
        /// </summary>
        public TagCacheFieldEntry(
            FieldInfo fieldInfo,
            int offset,
            EngineVersion engineVersion,
            TagFieldFlags includesFlags,
            TagFieldFlags excludesFlags)
        {
            FieldInfo = fieldInfo;
            FieldOffset = offset;

            // Attributes are read from the field member itself. Attributes on the field's type are
            // read separately below.
            IEnumerable<Attribute> fieldMemberAttributes = fieldInfo.GetCustomAttributes();

            foreach (Attribute attribute in fieldMemberAttributes)
            {
                // Attributes are matched by their short type name. Any attribute not listed here
                // is ignored, and if the same kind appears twice, the last one read wins.
                switch (attribute.GetType().Name)
                {
                    case nameof(BlockFlagsAttribute):
                        BlockFlagsAttribute = (BlockFlagsAttribute)attribute;
                        break;
                    case nameof(BlockIndexAttribute):
                        BlockIndexAttribute = (BlockIndexAttribute)attribute;
                        break;
                    case nameof(EditorMarkUpAttribute):
                        EditorMarkUpAttribute = (EditorMarkUpAttribute)attribute;
                        break;
                    case nameof(EngineVersionAttribute):
                        EngineVersionAttribute = (EngineVersionAttribute)attribute;
                        break;
                    case nameof(PaddingAttribute):
                        PaddingAttribute = (PaddingAttribute)attribute;
                        break;
                    case nameof(ArrayLengthAttribute):
                        ArrayLengthAttribute = (ArrayLengthAttribute)attribute;
                        break;
                    case nameof(TagDataAttribute):
                        TagDataAttribute = (TagDataAttribute)attribute;
                        break;
                    case nameof(TagFieldFlagsAttribute):
                        TagFieldFlagsAttribute = (TagFieldFlagsAttribute)attribute;
                        break;
                    case nameof(TagReferenceAttribute):
                        TagReferenceAttribute = (TagReferenceAttribute)attribute;
                        break;
                    case nameof(TagStructAttribute):
                        TagStructAttribute = (TagStructAttribute)attribute;
                        break;
                    default:
                        break;
                }
            }

            // A GuerillaTypeAttribute on the field's type takes priority over every CLR-based rule
            // below, so such types skip the array, enum, primitive and class checks. When the type
            // carries more than one such attribute, only the first is used.
            GuerillaTypeAttribute[] fieldTypeGuerillaAttributes = fieldInfo.FieldType.GetCustomAttributes<GuerillaTypeAttribute>().ToArray();

            #region GuerillaTypeAttribute[] Branch

            if (fieldTypeGuerillaAttributes.Length > 0)
            {
                // This is a user-defined type with a GuerillaTypeAttribute (primitive alias)

                TagFieldType = fieldTypeGuerillaAttributes[0].FieldType;

                if (TagFieldType == field_type._field_block)
                {
                    // For a block field, the block definition is read from the first generic
                    // argument of the field's type, for example T in tag_block<T>, without
                    // inherited attributes.
                    TagBlockDefinitionAttribute = fieldInfo.FieldType.GenericTypeArguments[0].GetCustomAttribute<TagBlockDefinitionAttribute>(false);
                }
            }
            else
            {
                // This is not a GuerillaTypeAttribute-decorated HEK primitive alias type.
                if (fieldInfo.FieldType.IsArray)
                {
                    // This field type is an array.
                    if (PaddingAttribute != null)
                    {
                        // For a padding array the PaddingAttribute decides the type: Padding and
                        // Skip keep their own kinds, and any other value becomes useless pad.
                        if (PaddingAttribute.Type == PaddingType.Padding)
                            TagFieldType = field_type._field_padding;
                        else if (PaddingAttribute.Type == PaddingType.Skip)
                            TagFieldType = field_type._field_skip;
                        else
                            TagFieldType = field_type._field_useless_pad;
                    }
                    else if (ArrayLengthAttribute != null)
                    {
                        // An array without PaddingAttribute needs ArrayLengthAttribute, and a
                        // StaticLength of -1 is refused, because the size step multiplies by this
                        // length.
                        TagFieldType = field_type._field_array_start;

                        if (ArrayLengthAttribute.StaticLength == -1)
                            throw new NotSupportedException();
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
                else if (fieldInfo.FieldType.IsEnum)
                {
                    // This field type is an enum.

                    int enumTypeLength = -1;

                    // Determine the size of the enum so we can assign the correct enum field type.
                    switch (Type.GetTypeCode(Enum.GetUnderlyingType(fieldInfo.FieldType)))
                    {
                        // The value becomes an index, 0, 1 or 2, into the three lookup tables at
                        // the end of the class, for 1, 2 and 4 byte enums. An SByte or 64-bit base
                        // type throws. The unsigned bases set IsUnsigned but share the signed
                        // slot.
                        case TypeCode.Byte:
                            enumTypeLength = 0;
                            break;
                        case TypeCode.Int16:
                            enumTypeLength = 1;
                            break;
                        case TypeCode.UInt16:
                            IsUnsigned = true;
                            enumTypeLength = 1;
                            break;
                        case TypeCode.Int32:
                            enumTypeLength = 2;
                            break;
                        case TypeCode.UInt32:
                            IsUnsigned = true;
                            enumTypeLength = 2;
                            break;
                        default:
                            throw new NotSupportedException($"Enum base type '{Type.GetTypeCode(Enum.GetUnderlyingType(fieldInfo.FieldType))}' not supported");
                    }

                    // BlockFlagsAttribute wins over a [Flags] enum, and plain enums come last. For
                    // example, an enum with a ushort base and [Flags] and no BlockFlagsAttribute
                    // gets index 1, so _field_word_flags, and IsUnsigned is true.
                    if (BlockFlagsAttribute != null)
                        TagFieldType = BlockFlagsTypes[enumTypeLength];
                    else if (fieldInfo.FieldType.GetCustomAttribute<FlagsAttribute>() != null)
                        TagFieldType = FlagsTypes[enumTypeLength];
                    else
                        TagFieldType = EnumTypes[enumTypeLength];
                }
                else if (fieldInfo.FieldType.IsPrimitive)
                {
                    // This type is a native primitive, such as bool, int, short, etc...

                    if (BlockIndexAttribute != null)
                    {
                        // A primitive with BlockIndexAttribute maps to a block index type only
                        // when the attribute names a GetBlockFunction. Without one, it falls back
                        // to the old int types of the same width.
                        switch (Type.GetTypeCode(fieldInfo.FieldType))
                        {
                            case TypeCode.Byte:
                                // A byte with a GetBlockFunction becomes a signed char block
                                // index. The byte value is still unsigned in C#, but IsUnsigned is
                                // not set on this path.
                                TagFieldType = BlockIndexAttribute.GetBlockFunction != null ? field_type._field_block_index_signed_char : field_type._field_old_int8;
                                break;
                            case TypeCode.Int16:
                                TagFieldType = BlockIndexAttribute.GetBlockFunction != null ? field_type._field_block_index_short : field_type._field_old_int16;
                                break;
                            case TypeCode.UInt16:
                                IsUnsigned = true;
                                TagFieldType = BlockIndexAttribute.GetBlockFunction != null ? field_type._field_block_index_short : field_type._field_old_int16;
                                break;
                            case TypeCode.Int32:
                                TagFieldType = BlockIndexAttribute.GetBlockFunction != null ? field_type._field_block_index_long : field_type._field_old_int32;
                                break;
                            case TypeCode.UInt32:
                                IsUnsigned = true;
                                // UInt32 and Single ignore GetBlockFunction here and map to the
                                // same types they get without the attribute.
                                TagFieldType = field_type._field_dword_integer;
                                break;
                            case TypeCode.Single:
                                TagFieldType = field_type._field_real;
                                break;
                            default:
                                throw new NotSupportedException($"Primitive field type '{Type.GetTypeCode(fieldInfo.FieldType)}' not supported");
                        }
                    }
                    else
                    {
                        // Determine the type of primitive we're working with so we can assign the correct enum field type.
                        switch (Type.GetTypeCode(fieldInfo.FieldType))
                        {
                            case TypeCode.Byte:
                                TagFieldType = field_type._field_byte_integer;
                                break;
                            case TypeCode.Int16:
                                TagFieldType = field_type._field_word_integer;
                                break;
                            case TypeCode.UInt16:
                                IsUnsigned = true;
                                TagFieldType = field_type._field_word_integer;
                                break;
                            case TypeCode.Int32:
                                TagFieldType = field_type._field_dword_integer;
                                break;
                            case TypeCode.UInt32:
                                IsUnsigned = true;
                                TagFieldType = field_type._field_dword_integer;
                                break;
                            case TypeCode.Single:
                                TagFieldType = field_type._field_real;
                                break;
                            default:
                                throw new NotSupportedException($"Primitive field type '{Type.GetTypeCode(fieldInfo.FieldType)}' not supported");
                        }
                    }
                }
                else if (fieldInfo.FieldType.IsClass)
                {
                    // This type is a complex object, such as Pointer<T> or a tag struct.

                    if (fieldInfo.FieldType.Name == "Pointer`1")
                    {
                        // The generic type is matched by its reflection name "Pointer`1", so any
                        // generic class with that name counts. Its size is set to 4 bytes below.
                        TagFieldType = field_type._field_code_pointer;
                    }
                    else
                    {
                        // Debug builds check that a tag_block<> type never reaches the struct
                        // path.
                        Debug.Assert(fieldInfo.FieldType.Name != typeof(tag_block<>).Name);

                        TagFieldType = field_type._field_struct;
                        // Any other class is treated as an inline struct, and its definition
                        // attribute is read from the class itself without inherited attributes. A
                        // value type that is not an enum or primitive and has no
                        // GuerillaTypeAttribute falls through to the exception below.
                        TagBlockDefinitionAttribute = fieldInfo.FieldType.GetCustomAttribute<TagBlockDefinitionAttribute>(false);
                    }
                }
                else
                {
                    throw new NotSupportedException();
                }
            }

            #endregion

            // Only calculate field size if explicitly asked to do so.
            // These are only used internally when serializing data into a tag format.
            if (excludesFlags == TagFieldFlags.None || (excludesFlags == TagFieldFlags.NonTagField))
                return;

            // Only reached when excludesFlags is neither None nor exactly NonTagField. In those
            // two cases FieldSize stays -1, the cache adds nothing to the offset, and every field
            // of the block gets offset 0 and the block gets size 0.
            if (TagFieldType == field_type._field_struct)
            {
                // Field type is a tag struct. We should get its size from the struct definition.
                TagCacheTypeEntry blockEntry = TagFieldCache.GetTagTypeCacheEntry(fieldInfo.FieldType, engineVersion, includesFlags, excludesFlags, preventUnnecessaryVolition: true);
                // The nested lookup uses the same engine version and flags, so the struct's size
                // is computed for the same generation column as its parent, and it is also cached
                // under its own key.
                if (blockEntry != null)
                {
                    FieldSize = blockEntry.BlockSize;
                }
                else
                    throw new NotSupportedException();
            }
            else if (TagFieldType == field_type._field_padding || TagFieldType == field_type._field_useless_pad || TagFieldType == field_type._field_skip)
            {
                // Padding and skip take their byte count from the attribute. Useless pad takes no
                // space.
                if (TagFieldType == field_type._field_padding || TagFieldType == field_type._field_skip)
                    FieldSize = PaddingAttribute.Length;
                else
                    FieldSize = 0;
            }
            else if (TagFieldType == field_type._field_array_start)
            {
                // The element size comes from the array's element type, not from
                // ArrayLengthAttribute, which only supplies the count.
                var underlyingType = FieldInfo.FieldType.GetElementType();
                int underlyingTypeSize = 0;
                // Primitive element widths are fixed here rather than looked up in
                // TagFieldSizeCache. A char counts as 1 byte, and bool, double or decimal elements
                // throw.
                if (underlyingType.IsPrimitive)
                {
                    switch (Type.GetTypeCode(underlyingType))
                    {
                        case TypeCode.Char:
                        case TypeCode.SByte:
                        case TypeCode.Byte:
                            underlyingTypeSize = 1;
                            break;
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                            underlyingTypeSize = 2;
                            break;
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Single:
                            underlyingTypeSize = 4;
                            break;
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                            underlyingTypeSize = 8;
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
                else
                {
                    // A Pointer`1 element is 4 bytes, the same as a single code pointer field.
                    if (underlyingType.Name == "Pointer`1")
                    {
                        underlyingTypeSize = 4;
                    }
                    else
                    {
                        // Other non-primitive elements are sized as nested blocks. A struct
                        // element's BlockSize is found by recursing with the same flags.
                        TagCacheTypeEntry underlyingTypeEntry = TagFieldCache.GetTagTypeCacheEntry(underlyingType, engineVersion, includesFlags, excludesFlags, preventUnnecessaryVolition: true);
                        if (underlyingTypeEntry != null)
                        {
                            underlyingTypeSize = underlyingTypeEntry.BlockSize;
                        }
                        else
                            throw new NotSupportedException();
                    }
                }

                // Worked example: ArrayLength 4 of float gives 4 × 4 = 16 bytes. ArrayLength 3 of
                // a struct whose BlockSize is 12 gives 36 bytes.
                FieldSize = ArrayLengthAttribute.StaticLength * underlyingTypeSize;
            }
            else if (TagFieldType == field_type._field_code_pointer)
            {
                // Unlike the generation-specific sizes below, this 4 does not change with the
                // exclude flags.
                FieldSize = 4; // Non-tag type pointer.
            }
            else
            {
                // Find the other field types in the TagFieldSizeCache and use their sizes.
                if ((excludesFlags & TagFieldFlags.NonGen3Field) == TagFieldFlags.NonGen3Field)
                    FieldSize = TagFieldSizeCache.FieldSizeDictionary[TagFieldType].Gen1;
                else if ((excludesFlags & TagFieldFlags.NonGen2Field) == TagFieldFlags.NonGen2Field)
                    FieldSize = TagFieldSizeCache.FieldSizeDictionary[TagFieldType].Gen2;
                else if ((excludesFlags & TagFieldFlags.NonHEKField) == TagFieldFlags.NonHEKField)
                    FieldSize = TagFieldSizeCache.FieldSizeDictionary[TagFieldType].Gen3;
                else
                {
                    // The exclude flags pick the size column, checked in order: NonGen3Field uses
                    // Gen1, then NonGen2Field uses Gen2, then NonHEKField uses Gen3. If both
                    // NonGen3Field and NonGen2Field are set, Gen1 wins. A field type missing from
                    // FieldSizeDictionary makes the lookup throw KeyNotFoundException.
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Reads this field from an owner instance through reflection. A value-type field comes
        /// back boxed, so T must match the field's exact type or the unboxing cast throws
        /// InvalidCastException.
        /// </summary>
        public T GetValue<T>(object owner)
        {
            return (T)this.FieldInfo.GetValue(owner);
        }

        /// <summary>
        /// Writes the value through reflection. The value is boxed and must be assignable to the
        /// field's type, or FieldInfo.SetValue throws an ArgumentException.
        /// </summary>
        public void SetValue<T>(object owner, T value)
        {
            this.FieldInfo.SetValue(owner, value);
        }

        /// <summary>
        /// Indexed by the enum width index from the constructor: 0 for 1 byte, 1 for 2 bytes, 2 for
        /// 4 bytes. The next two tables use the same order, so the three must stay aligned.
        /// </summary>
        private readonly field_type[] BlockFlagsTypes = new[]
        {
            field_type._field_char_block_flags,
            field_type._field_short_block_flags,
            field_type._field_long_block_flags
        };
        private readonly field_type[] FlagsTypes = new[]
        {
            field_type._field_byte_flags,
            field_type._field_word_flags,
            field_type._field_long_flags
        };
        private readonly field_type[] EnumTypes = new[]
        {
            field_type._field_char_enum,
            field_type._field_enum,
            field_type._field_long_enum
        };

    }

    /// <summary>
    /// Used by TagFieldCache for every field that has BlockIndexAttribute. It turns the attribute's
    /// function names into callable delegates.
    /// </summary>
    public class BlockIndexTagCacheFieldEntry : TagCacheFieldEntry
    {
        public GetBlockProc GetBlockFunction { get; set; } = null;

        public IsValidSourceBlockProc IsValidSourceBlockFunction { get; set; } = null;

        /// <summary>
        /// The base constructor runs first and fills BlockIndexAttribute from the field. The cache
        /// only builds this class when that attribute is present, so the dereferences below rely on
        /// it being non-null.
        /// </summary>
        public BlockIndexTagCacheFieldEntry(
            FieldInfo fieldInfo,
            int offset,
            EngineVersion engineVersion,
            TagFieldFlags includesFlags,
            TagFieldFlags excludesFlags)
            : base(fieldInfo, offset, engineVersion, includesFlags, excludesFlags)
        {
            if (this.BlockIndexAttribute.GetBlockFunction != null)
                GetBlockFunction = ResolveFunctionDelegate<GetBlockProc>(this.BlockIndexAttribute.GetBlockFunction);

            if (this.BlockIndexAttribute.IsValidSourceBlockFunction != null)
                IsValidSourceBlockFunction = ResolveFunctionDelegate<IsValidSourceBlockProc>(this.BlockIndexAttribute.IsValidSourceBlockFunction);
        }

        /// <summary>
        /// Expects text of the form "TypeName::MethodName" and binds a static method of that type
        /// to delegate type T. For example, "A.B::C" looks up type "A.B" through Type.GetType and
        /// binds its method "C". Without "::" the index [1] throws. If the type is not found, or no
        /// method matches T's signature, Delegate.CreateDelegate throws.
        /// </summary>
        private static T ResolveFunctionDelegate<T>(string functionSource) where T : Delegate
        {
            string[] classAndMethod = functionSource.Split(new[] { "::" }, StringSplitOptions.None);

            return (T)Delegate.CreateDelegate(typeof(T), Type.GetType(classAndMethod[0]), classAndMethod[1]);
        }
    }

    /// <summary>
    /// Holds the per-generation byte size of each engine field type that has a fixed size.
    /// </summary>
    public static class TagFieldSizeCache
    {
        /// <summary>
        /// Built once, when the class is first used. Each tuple gives the size for the Gen1, Gen2
        /// and Gen3 columns that TagCacheFieldEntry picks between using the exclude flags.
        /// </summary>
        public static Dictionary<field_type, (int Gen1, int Gen2, int Gen3)> FieldSizeDictionary { get; private set; } = BuildFieldSizeDictionary();

        private static Dictionary<field_type, (int Gen1, int Gen2, int Gen3)> BuildFieldSizeDictionary()
        {
            // Fixed sizes for the built-in numeric, enum, flags and block index types. Since only
            // the first entry for a field type is kept, these win over anything found by the scan
            // below. A block field counts 8 bytes in the first two columns and 12 in the third.
            Dictionary<field_type, (int Gen1, int Gen2, int Gen3)> dictionary = new Dictionary<field_type, (int Gen1, int Gen2, int Gen3)>
            {
                { field_type._field_byte_integer, (1, 1, 1) },
                { field_type._field_word_integer, (2, 2, 2) },
                { field_type._field_dword_integer, (4, 4, 4) },
                { field_type._field_real, (4, 4, 4) },
                { field_type._field_angle, (4, 4, 4) },
                { field_type._field_byte_flags, (1, 1, 1) },
                { field_type._field_char_block_flags, (1, 1, 1) },
                { field_type._field_old_int8, (1, 1, 1) },
                { field_type._field_block_index_signed_char, (1, 1, 1) },
                { field_type._field_char_enum, (1, 1, 1) },
                { field_type._field_old_int16, (2, 2, 2) },
                { field_type._field_block_index_short, (2, 2, 2) },
                { field_type._field_short_block_flags, (2, 2, 2) },
                { field_type._field_enum, (2, 2, 2) },
                { field_type._field_word_flags, (2, 2, 2) },
                { field_type._field_long_block_flags, (4, 4, 4) },
                { field_type._field_old_int32, (4, 4, 4) },
                { field_type._field_block_index_long, (4, 4, 4) },
                { field_type._field_long_enum, (4, 4, 4) },
                { field_type._field_long_flags, (4, 4, 4) },
                { field_type._field_block, (8, 8, 12) } // field_type._field_block is unsized and variable, but since tag blocks only serve as indeces, they can be safely nominalized here.
            };

            // Scans every type in the assembly that defines GuerillaTypeAttribute for that
            // attribute, without inherited attributes, so new alias types get sizes without an
            // edit here.
            var guerillaTypes = from type in Assembly.GetAssembly(typeof(GuerillaTypeAttribute)).GetTypes()
                                where type.GetCustomAttributes(typeof(GuerillaTypeAttribute), false).Count() > 0
                                select type;

            foreach (Type type in guerillaTypes)
            {
                var attributes = (GuerillaTypeAttribute[])type.GetCustomAttributes(typeof(GuerillaTypeAttribute), false);
                // Each such type must declare a public field named kSizeOf, static or instance.
                // GetValue is handed the Type object, which reflection ignores for a static field.
                // The boxed value must be an int for the cast to work.
                var sizeField = type.GetFields().FirstOrDefault(field => field.Name == "kSizeOf");
                if (sizeField == null)
                {
                    throw new InvalidOperationException(string.Format("Field type '{0}' does not contain a kSizeOf field!", type.Name));
                }

                for (int i = 0; i < attributes.Length; i++)
                {
                    // A type with several GuerillaTypeAttribute entries registers each field type
                    // it names, all with the same kSizeOf. A field type already in the dictionary
                    // keeps its first size.
                    if (!dictionary.ContainsKey((field_type)attributes[i].FieldType))
                    {
                        // Most alias types use kSizeOf in all three columns. The four listed here
                        // override one column: string_id gets 128 for Gen2, and TagReference,
                        // datum_index and TagData get 16, 12 and 20 for Gen3.
                        int size = (int)sizeField.GetValue(type);
                        // Some fields have platform-specific / Gen3-only sizes:
                        if (type == typeof(string_id))
                            dictionary.Add((field_type)attributes[i].FieldType, (size, 128, size));
                        else if (type == typeof(TagReference))
                            dictionary.Add((field_type)attributes[i].FieldType, (size, size, 16));
                        else if (type == typeof(datum_index))
                            dictionary.Add((field_type)attributes[i].FieldType, (size, size, 12));
                        else if (type == typeof(TagData))
                            dictionary.Add((field_type)attributes[i].FieldType, (size, size, 20));
                        else
                            dictionary.Add((field_type)attributes[i].FieldType, (size, size, size));
                    }
                }
            }
            return dictionary;
        }
    }

    /// <summary>
    /// The cached layout of one block type for one engine version and pair of include and exclude
    /// flags. Fields are in iteration order, and BlockSize is the sum of their positive sizes.
    /// </summary>
    public class TagCacheTypeEntry
    {
        public string TypeName { get; private set; }

        public Type ObjectType { get; private set; }

        public EngineVersion EngineVersion { get; private set; }

        /// <summary>
        /// Without size calculation, every field size stays -1 and this ends up 0.
        /// </summary>
        public int BlockSize { get; private set; } = -1;

        /// <summary>
        /// Taken from the field iterator after it has walked all fields, and passed back into each
        /// iterator this entry creates.
        /// </summary>
        public int FieldSetVersion { get; private set; }

        public TagFieldFlags IncludesFlags { get; private set; }

        public TagFieldFlags ExcludesFlags { get; private set; }

        public TagCacheFieldEntry[] Fields { get; private set; }

        public TagCacheTypeEntry(Type objectType, EngineVersion engineVersion,  int blockSize, int fieldSetVersion, TagFieldFlags includesFlags, TagFieldFlags excludesFlags, TagCacheFieldEntry[] fields)
        {
            TypeName = objectType.Name;
            ObjectType = objectType;
            EngineVersion = engineVersion;
            BlockSize = blockSize;
            FieldSetVersion = fieldSetVersion;
            IncludesFlags = includesFlags;
            ExcludesFlags = excludesFlags;
            Fields = fields;
        }

        /// <summary>
        /// Returns a new iterator on every call over the shared Fields array, with both markup
        /// filters set to None, so separate callers do not share a position.
        /// </summary>
        public TagFieldIterator<TagCacheFieldEntry> GetFieldIterator()
        {
            return new TagFieldIterator<TagCacheFieldEntry>(Fields, EngineVersion, FieldSetVersion, EditorMarkUpFlags.None, EditorMarkUpFlags.None, IncludesFlags, ExcludesFlags);
        }
    }
}

namespace Mutation.Halo.TagGroups.Cache
{
  /// <summary>
  /// Builds, once per block type and filter set, the ordered fields of a tag block with their
  /// offsets and sizes, and hands out iterators over them.
  /// </summary>
  public static class TagFieldCache
  {
    /// <summary>
    /// Keyed by the block type, engine version, include flags and exclude flags. The same type
    /// asked for with different flags gets a separate entry with its own offsets and size.
    /// </summary>
    private static readonly Dictionary<(Type, EngineVersion, TagFieldFlags, TagFieldFlags), TagCacheTypeEntry> typeEntries = new Dictionary<(Type, EngineVersion, TagFieldFlags, TagFieldFlags), TagCacheTypeEntry>();

    public static TagCacheTypeEntry GetTagTypeCacheEntry(Type objectType, EngineVersion engineVersion, TagFieldFlags includesFlags, TagFieldFlags excludesFlags, bool preventUnnecessaryVolition)
    {
      var key = (objectType, engineVersion, includesFlags, excludesFlags);
      // Only the lookup and the store hold the lock. Building the entry, including any nested
      // GetTagTypeCacheEntry calls for struct fields, runs with the lock released.
      lock (typeEntries)
      {
        if (typeEntries.TryGetValue(key, out TagCacheTypeEntry entry))
          return entry;
      }

      // Walks the fields the enumerator yields for this version and these flags, with markup
      // filters set to None.
      var fieldIterator = new TagFieldEnumerator(objectType).CreateIterator(engineVersion, EditorMarkUpFlags.None, EditorMarkUpFlags.None, includesFlags, excludesFlags);
      var fields = new List<TagCacheFieldEntry>();
      int offset = 0;
      for (; fieldIterator.HasNext(); fieldIterator++)
      {
        FieldInfo fieldInfo = fieldIterator.CurrentField;
        // Fields with BlockIndexAttribute get the subclass so that their named block functions are
        // resolved as delegates.
        TagCacheFieldEntry field = fieldInfo.GetCustomAttribute<BlockIndexAttribute>() != null
          ? new BlockIndexTagCacheFieldEntry(fieldInfo, offset, engineVersion, includesFlags, excludesFlags)
          : new TagCacheFieldEntry(fieldInfo, offset, engineVersion, includesFlags, excludesFlags);
        fields.Add(field);
        // Each field's offset is the running total before it, with no alignment padding. For
        // example, a byte, a short and a float under Gen1 sizes get offsets 0, 1 and 3, and the
        // block gets size 7. Fields whose size is 0 or -1 share the next field's offset.
        if (field.FieldSize > 0)
          offset += field.FieldSize;
      }

      var newEntry = new TagCacheTypeEntry(objectType, engineVersion, offset, fieldIterator.FieldSetVersion, includesFlags, excludesFlags, fields.ToArray());
      lock (typeEntries)
      {
        // The indexer is used instead of Add, so if another call stored this key while the entry
        // was being built, the new entry replaces it instead of throwing.
        typeEntries[key] = newEntry;
      }
      return newEntry;
    }

    /// <summary>
    /// A fresh iterator over the fields of a block type.
    /// </summary>
    public static TagFieldIterator<TagCacheFieldEntry> GetFieldIteratorForTagBlockType(Type objectType, EngineVersion engineVersion, TagFieldFlags includesFlags, TagFieldFlags excludesFlags, bool preventUnnecessaryVolition)
    {
      return GetTagTypeCacheEntry(objectType, engineVersion, includesFlags, excludesFlags, preventUnnecessaryVolition).GetFieldIterator();
    }
  }
}
