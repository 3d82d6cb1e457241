/*
 * Walks the cached reflection fields of a tag block type and builds a tree of editor field
 * descriptors. Nested blocks and structs are handled by recursion. Each descriptor gets an ID that
 * is unique within the cache and a byte offset, computed from a static table of type sizes. A
 * block descriptor also builds a default element instance: null members are created, tag
 * references get their allowed group, and data fields get their limits. Construct the cache, then
 * call BuildFieldCache before reading TagEditorFields or calling GetTagBlockInfoForBlockType.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.HEK.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Mutation.Halo.UI.Cache
{
    /// <summary>
    /// One field of a block or struct: its reflection entry, its ID and its byte offset from the
    /// start of the containing block or struct.
    /// </summary>
    public class TagEditorField
    {
        public TagCacheFieldEntry CachedFieldInfo { get; private set; }
        public int FieldId { get; private set; }
        public string UniqueFieldName { get; private set; }
        public int Offset { get; private set; }

        public float FieldPosition { get; set; }
        public float FieldHeight { get; set; }

        public TagEditorField(TagCacheFieldEntry fieldInfo, int fieldId, int offset)
        {
            CachedFieldInfo = fieldInfo;
            FieldId = fieldId;
            // Derived from the ID, so it is unique as long as IDs are, e.g. ID 12 gives
            // "##tag_field_12".
            UniqueFieldName = "##tag_field_" + fieldId.ToString();
            Offset = offset;
        }

        /// <summary>
        /// The owner is the block or struct instance that holds the field. The cast throws if T
        /// does not match the stored value's type.
        /// </summary>
        public T GetValue<T>(object owner)
        {
            return (T)CachedFieldInfo.FieldInfo.GetValue(owner);
        }

        public void SetValue<T>(object owner, T value)
        {
            // Writes through reflection, so the value must be assignable to the field's declared
            // type.
            CachedFieldInfo.FieldInfo.SetValue(owner, value);
        }
    }

    /// <summary>
    /// A tag_block&lt;T&gt; field. Fields describes the element type T, and ActiveBlockIndex is -1
    /// while no element is selected.
    /// </summary>
    public class TagBlockTagEditorField : TagEditorField
    {
        public TagEditorField[] Fields { get; private set; }

        public int ActiveBlockIndex { get; set; } = -1;
        public TagBlockExpandedState ExpandedState { get; set; } = TagBlockExpandedState.NotSet;

        public int[] BlockNameFieldIndices { get; private set; } = new int[0];
        public int BlockFlagsFieldIndex { get; private set; } = -1;
        public uint BlockColor { get; private set; } = 0;

        public object DefaultBlock { get; private set; }

        public TagBlockTagEditorField(TagCacheFieldEntry fieldInfo, int fieldId, int offset, int[] blockNameFieldIndices, int blockFlagsFieldIndex, TagEditorField[] fields) : base(fieldInfo, fieldId, offset)
        {
            BlockNameFieldIndices = blockNameFieldIndices;
            BlockFlagsFieldIndex = blockFlagsFieldIndex;
            Fields = fields;

            // Creates an instance of the element type T, which needs a parameterless constructor.
            DefaultBlock = Activator.CreateInstance(fieldInfo.FieldInfo.FieldType.GenericTypeArguments[0]);
            InitializeBlockInstance(fields, DefaultBlock);

            if (fieldInfo.EditorMarkUpAttribute != null && fieldInfo.EditorMarkUpAttribute.FieldColor != "")
            {
                // Parses the markup color as hex, and an invalid string throws. Alpha is forced to
                // 0xFF.
                byte[] tmp = BitConverter.GetBytes(uint.Parse(fieldInfo.EditorMarkUpAttribute.FieldColor, System.Globalization.NumberStyles.HexNumber) | 0xFF000000);
                // Reorders the bytes from 0xAARRGGBB to 0xAABBGGRR. On a little-endian machine,
                // "FF8000" becomes 0xFFFF8000, with bytes [00, 80, FF, FF], and the result is
                // 0xFF0080FF.
                BlockColor = (uint)(tmp[3] << 24) | (uint)(tmp[0] << 16) | (uint)(tmp[1] << 8) | tmp[2];
            }
        }

        /// <summary>
        /// Visits each field of the block instance. A null field gets a new instance of its
        /// declared type, and a struct is then filled in recursively. Fields that already hold a
        /// value go through the type-specific branches below.
        /// </summary>
        private void InitializeBlockInstance(TagEditorField[] fields, object block)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].CachedFieldInfo.FieldInfo.GetValue(block) == null)
                {
                    fields[i].CachedFieldInfo.FieldInfo.SetValue(block, Activator.CreateInstance(fields[i].CachedFieldInfo.FieldInfo.FieldType));

                    if (fields[i].CachedFieldInfo.TagFieldType == field_type._field_struct)
                    {
                        // This cast holds because the cache builds a StructTagEditorField for
                        // every struct-typed entry.
                        StructTagEditorField tmp = (StructTagEditorField)fields[i];
                        InitializeBlockInstance(tmp.Fields, fields[i].CachedFieldInfo.FieldInfo.GetValue(block));
                    }
                }
                else if (fields[i].CachedFieldInfo.TagFieldType == field_type._field_struct)
                {
                    StructTagEditorField tmp = (StructTagEditorField)fields[i];
                    InitializeBlockInstance(tmp.Fields, fields[i].CachedFieldInfo.FieldInfo.GetValue(block));
                }
                else if (fields[i].CachedFieldInfo.TagFieldType == field_type._field_tag_reference)
                {
                    if (fields[i].CachedFieldInfo.TagReferenceAttribute != null)
                    {
                        // Copies the group tag from the field's tag-reference attribute, when
                        // there is one.
                        TagReference tmp = (TagReference)fields[i].CachedFieldInfo.FieldInfo.GetValue(block);
                        tmp.AllowedGroupTag = (GroupTag)fields[i].CachedFieldInfo.TagReferenceAttribute.GroupTag;
                    }
                }
                else if (fields[i].CachedFieldInfo.TagFieldType == field_type._field_data)
                {
                    if (fields[i].CachedFieldInfo.TagDataAttribute != null)
                    {
                        // Copies the size limit, alignment and limit text from the field's data
                        // attribute, when there is one.
                        TagData tmp = (TagData)fields[i].CachedFieldInfo.FieldInfo.GetValue(block);
                        tmp.MaxSize = fields[i].CachedFieldInfo.TagDataAttribute.MaxSize;
                        tmp.Alignment = fields[i].CachedFieldInfo.TagDataAttribute.Alignment;
                        tmp.MaxSizeString = fields[i].CachedFieldInfo.TagDataAttribute.MaxSizeString;
                    }
                }
            }
        }
    }

    /// <summary>
    /// An inline struct field. BlockSize is the total byte size of its fields and moves the
    /// parent's offset past the struct.
    /// </summary>
    public class StructTagEditorField : TagEditorField
    {
        public TagEditorField[] Fields { get; private set; }

        public int BlockSize { get; private set; }

        public StructTagEditorField(TagCacheFieldEntry fieldInfo, int fieldId, int offset, TagEditorField[] fields, int blockSize) : base(fieldInfo, fieldId, offset)
        {
            Fields = fields;
            BlockSize = blockSize;
        }
    }

    public class EnumBitmaskTagEditorField : TagEditorField
    {
        public string[] Options { get; private set; }
        public uint[] OptionValues { get; private set; }

        public EnumBitmaskTagEditorField(TagCacheFieldEntry fieldInfo, int fieldId, int offset) : base(fieldInfo, fieldId, offset)
        {
            // On an enum type this returns the instance field value__ plus one field per constant.
            // The arrays are sized for the constants only. The index i - 1 expects value__ at
            // position 0, so fields [value__, A, B] fill slots 0 and 1 with A and B.
            var fields = fieldInfo.FieldInfo.FieldType.GetFields();
            Options = new string[fields.Length - 1];
            OptionValues = new uint[fields.Length - 1];

            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].Name.Equals("value__"))
                    continue;

                // Every constant must carry an EditorMarkUpAttribute, or reading DisplayName
                // throws.
                Options[i - 1] = fields[i].GetCustomAttribute<EditorMarkUpAttribute>().DisplayName;
                // Widens the raw constant to uint. A negative constant makes the conversion throw.
                OptionValues[i - 1] = Convert.ToUInt32(fields[i].GetRawConstantValue());
            }
        }
    }

    /// <summary>
    /// The field list and block-name positions for a block element type, stored per type so it can
    /// be looked up later.
    /// </summary>
    public class TagEditorTagBlockInfo
    {
        public TagEditorField[] Fields { get; private set; }
        public int[] BlockNameFieldIndices { get; private set; } = new int[0];

        public TagEditorTagBlockInfo(TagEditorField[] fields, int[] blockNameIndices)
        {
            Fields = fields;
            BlockNameFieldIndices = blockNameIndices;
        }
    }

    public class TagEditorFieldCache
    {
        private int cacheId;
        private object tagBlockInstance;

        /// <summary>
        /// Incremented across the whole recursion, so IDs are handed out depth-first and never
        /// repeat within one cache.
        /// </summary>
        private int uniqueFieldId = 0;

        public TagEditorField[] TagEditorFields { get; private set; }
        private Dictionary<int, TagEditorField> tagEditorFieldDictionary = new Dictionary<int, TagEditorField>();

        /// <summary>
        /// Filled with the first block field found for each element type.
        /// </summary>
        private Dictionary<Type, TagEditorTagBlockInfo> tagBlockTypeInfoDictionary = new Dictionary<Type, TagEditorTagBlockInfo>();

        public TagEditorFieldCache(int cacheId, object tagBlockInstance)
        {
            this.cacheId = cacheId;
            this.tagBlockInstance = tagBlockInstance;
        }

        public void BuildFieldCache()
        {
            // The top-level size, block-name positions and flags position are discarded.
            TagEditorFields = CacheFieldsForBlock(tagBlockInstance.GetType(), out int blockSize, out int[] _, out int __);
        }

        public TagEditorTagBlockInfo GetTagBlockInfoForBlockType(Type blockType)
        {
            // Returns null for any type not reached as a nested block element, including the
            // top-level block type itself.
            if (!tagBlockTypeInfoDictionary.ContainsKey(blockType))
                return null;

            return tagBlockTypeInfoDictionary[blockType];
        }

        /// <summary>
        /// Returns one descriptor per iterated field, in order. It also reports the block's byte
        /// size and the list positions of its block-name fields and of its block-flags field, which
        /// is -1 when there is none.
        /// </summary>
        private TagEditorField[] CacheFieldsForBlock(Type blockType, out int blockSize, out int[] blockNameFieldIndices, out int blockFlagsFieldIndex)
        {
            List<int> blockNameFieldList = new List<int>();
            blockFlagsFieldIndex = -1;

            TagFieldIterator<TagCacheFieldEntry> fieldIterator = TagFieldCache.GetFieldIteratorForTagBlockType(blockType, EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);
            List<TagEditorField> fields = new List<TagEditorField>();

            int currentOffset = 0;
            fieldIterator.Reset();
            while (fieldIterator.HasNext())
            {
                TagEditorField tagField = null;
                TagCacheFieldEntry currentField = fieldIterator.CurrentField;

                switch (currentField.TagFieldType)
                {
                    case field_type._field_char_enum:
                    case field_type._field_short_enum:
                    case field_type._field_long_enum:
                    case field_type._field_word_flags:
                    case field_type._field_long_flags:
                    case field_type._field_byte_flags:
                        tagField = new EnumBitmaskTagEditorField(currentField, uniqueFieldId++, currentOffset);
                        break;
                    case field_type._field_block:
                        // Recurses into the element type. The element's size does not affect this
                        // offset, since the block field itself advances by the "tag_block`1" size
                        // of 8.
                        var blockFields = CacheFieldsForBlock(currentField.FieldInfo.FieldType.GenericTypeArguments[0], out int subBlockSize, out int[] subBlockNameFieldIndices, out int subBlockFlagsFieldIndex);
                        tagField = new TagBlockTagEditorField(currentField, uniqueFieldId++, currentOffset, subBlockNameFieldIndices, subBlockFlagsFieldIndex, blockFields);

                        if (!tagBlockTypeInfoDictionary.ContainsKey(currentField.FieldInfo.FieldType.GenericTypeArguments[0]))
                            tagBlockTypeInfoDictionary.Add(currentField.FieldInfo.FieldType.GenericTypeArguments[0], new TagEditorTagBlockInfo(blockFields, subBlockNameFieldIndices));
                        break;
                    case field_type._field_struct:
                        // Recurses into the struct's own type. Block-name positions found inside
                        // the struct are dropped, not merged into this level.
                        var structFields = CacheFieldsForBlock(currentField.FieldInfo.FieldType, out int structSize, out int[] structBlockNameFieldIndices, out _);
                        tagField = new StructTagEditorField(currentField, uniqueFieldId++, currentOffset, structFields, structSize);
                        break;
                    case field_type._field_long_block_flags:
                    case field_type._field_word_block_flags:
                    case field_type._field_byte_block_flags:
                        // Stores the list position the field is about to take. If several flags
                        // fields exist, the last one wins.
                        blockFlagsFieldIndex = fields.Count;
                        tagField = new TagEditorField(currentField, uniqueFieldId++, currentOffset);
                        break;
                    default:
                        tagField = new TagEditorField(currentField, uniqueFieldId++, currentOffset);
                        break;
                }

                // Structs advance by their computed size. Padding advances by its length unless
                // its type is Useless. Enums use their underlying type and other fields use their
                // type name, e.g. a short enum followed by a float advances 2 and then 4. A name
                // missing from the table throws KeyNotFoundException.
                if (currentField.TagFieldType == field_type._field_struct)
                    currentOffset += ((StructTagEditorField)tagField).BlockSize;
                else if (currentField.PaddingAttribute != null)
                {
                    if (currentField.PaddingAttribute.Type != PaddingType.Useless)
                        currentOffset += currentField.PaddingAttribute.Length;
                }
                else if (currentField.FieldInfo.FieldType.IsEnum)
                    currentOffset += FieldSizeDictionary[Enum.GetUnderlyingType(currentField.FieldInfo.FieldType).Name].Item1;
                else
                    currentOffset += FieldSizeDictionary[currentField.FieldInfo.FieldType.Name].Item1;

                // Records the list position of each field marked as a block name.
                if (tagField.CachedFieldInfo.EditorMarkUpAttribute != null && tagField.CachedFieldInfo.EditorMarkUpAttribute.Flags.HasFlag(EditorMarkUpFlags.BlockName))
                    blockNameFieldList.Add(fields.Count);

                fields.Add(tagField);
                tagEditorFieldDictionary.Add(tagField.FieldId, tagField);

                fieldIterator++;
            }

            blockNameFieldIndices = blockNameFieldList.ToArray();
            blockSize = currentOffset;
            return fields.ToArray();
        }

        /// <summary>
        /// Builds the size table, keyed by simple type name, so types that share a name share one
        /// entry. Only the first value, the minimum size, is read in this class.
        /// </summary>
        private static Dictionary<string, Tuple<int, int, int>> BuildFieldSizeDictionary()
        {
            // Format (min size, heap alloc size, aligned max size (for tag resources))

            Dictionary<string, Tuple<int, int, int>> fieldSizeDictionary = new Dictionary<string, Tuple<int, int, int>>();
            fieldSizeDictionary.Add("Byte", new Tuple<int, int, int>(0x1, 1, 1));
            fieldSizeDictionary.Add("Char", new Tuple<int, int, int>(0x1, 1, 1));
            fieldSizeDictionary.Add("Int16", new Tuple<int, int, int>(0x2, 2, 2));
            fieldSizeDictionary.Add("UInt16", new Tuple<int, int, int>(0x2, 2, 2));
            fieldSizeDictionary.Add("Int32", new Tuple<int, int, int>(0x4, 4, 4));
            fieldSizeDictionary.Add("UInt32", new Tuple<int, int, int>(0x4, 4, 4));
            fieldSizeDictionary.Add("Single", new Tuple<int, int, int>(0x4, 4, 4));
            fieldSizeDictionary.Add("Explanation", new Tuple<int, int, int>(0, 0, 0));
            fieldSizeDictionary.Add("tag_block`1", new Tuple<int, int, int>(8, 8, 12));

            // Loads all type field sizes, as defined by they're kSizeOf field
            Type[] allAssemblyTypes = Assembly.GetAssembly(typeof(GuerillaTypeAttribute)).GetTypes();
            // Collects every type marked with GuerillaTypeAttribute in the assembly that defines
            // that attribute. Each must declare a public kSizeOf field, or the exception escapes
            // the static initializer.
            IEnumerable<Type> attributeFilteredTypes = allAssemblyTypes.Where(type => type.GetCustomAttributes(typeof(GuerillaTypeAttribute), false).Count() > 0);

            foreach (Type type in attributeFilteredTypes)
            {
                FieldInfo targetSizeField = type.GetFields().FirstOrDefault(field => field.Name == "kSizeOf");

                if (targetSizeField == null)
                {
                    throw new InvalidOperationException(String.Format("Field type '{0}' does not contain a kSizeOf field!", type.Name));
                }

                // Built-in entries and earlier types take precedence over later ones with the same
                // name.
                if (!fieldSizeDictionary.ContainsKey(type.Name))
                {
                    object fieldInstance = Activator.CreateInstance(type);
                    // Expects kSizeOf to be a static int. The target argument is ignored for a
                    // static field.
                    int targetSize = (int)targetSizeField.GetValue(type);

                    // These four types keep the minimum size but override the allocation size or
                    // the aligned maximum size.
                    if (type == typeof(string_id))
                        fieldSizeDictionary.Add(type.Name, new Tuple<int, int, int>(targetSize, 128, targetSize));
                    else if (type == typeof(TagReference))
                        fieldSizeDictionary.Add(type.Name, new Tuple<int, int, int>(targetSize, targetSize, 16));
                    else if (type == typeof(datum_index))
                        fieldSizeDictionary.Add(type.Name, new Tuple<int, int, int>(targetSize, targetSize, 12));
                    else if (type == typeof(TagData))
                        fieldSizeDictionary.Add(type.Name, new Tuple<int, int, int>(targetSize, targetSize, 20));
                    else
                        fieldSizeDictionary.Add(type.Name, new Tuple<int, int, int>(targetSize, targetSize, targetSize));
                }
            }

            return fieldSizeDictionary;
        }

        /// <summary>
        /// Built once, when the class is first used, before any cache reads offsets.
        /// </summary>
        static Dictionary<string, Tuple<int, int, int>> FieldSizeDictionary = BuildFieldSizeDictionary();
    }
}
