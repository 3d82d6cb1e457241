/*
 * Stores a string list tag's per-language index and count pairs, and CacheRawData rebuilds the
 * packed string buffer and per-slot offset table from them. CacheRawData asks the serialization
 * context for each language's strings in turn and appends their bytes, each with a zero
 * terminator, to one memory stream. It records each string's starting position in a reference row
 * shared by all languages for that slot. SetStringCount and SetStringIndex write the same pairs
 * that CacheRawData reads, so they must run before it. Each reference row carries one offset per
 * language plus the string id taken from the English entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The eighteen short fields are nine index/count pairs, one per language, each naming a run of
    /// strings to resolve through the context. string_references and string_data_utf8 are derived
    /// from them.
    /// </summary>
    [TagGroupDefinition(52, 52, 68, 0, "unic", "", "multilingual_unicode_string_list")]
    [TagBlockDefinition(52, 52, 68, 0, 4, 1)]
    public class multilingual_unicode_string_list_block
        : TagInstance, IRawDataOwner
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "English String Index", "", "", "")]
        public short english_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "English String Count", "", "", "")]
        public short english_string_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "Japanese String Index", "", "", "")]
        public short japanese_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "Japanese String Count", "", "", "")]
        public short japanese_string_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "German String Index", "", "", "")]
        public short german_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "German String Count", "", "", "")]
        public short german_string_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "French String Index", "", "", "")]
        public short french_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "French String Count", "", "", "")]
        public short french_string_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "Spanish String Index", "", "", "")]
        public short spanish_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "Spanish String Count", "", "", "")]
        public short spanish_string_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "Italian String Index", "", "", "")]
        public short italian_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "Italian String Count", "", "", "")]
        public short italian_string_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "Korean String Index", "", "", "")]
        public short korean_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "Korean String Count", "", "", "")]
        public short korean_string_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "Chinese String Index", "", "", "")]
        public short chinese_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "Chinese String Count", "", "", "")]
        public short chinese_string_count;
        [EditorMarkUp(EditorMarkUpFlags.None, "Portuguese String Index", "", "", "")]
        public short portuguese_string_index;
        [EditorMarkUp(EditorMarkUpFlags.None, "Portuguese String Count", "", "", "")]
        public short portuguese_string_count;

        /// <summary>
        /// Builds one reference row per string slot, with the row count set by the largest count of
        /// any language. For example, with English count 3 at index 10 and Japanese count 1 at
        /// index 4, three rows are made. English gets offsets in all three rows, while Japanese
        /// gets an offset in row 0 and -1 in rows 1 and 2.
        /// </summary>
        public void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags)
        {
            // Each tuple holds language, count and index in that order. English is placed first,
            // which the i == 0 test below relies on.
            var strs = new[]
            {
                new Tuple<language, int, int>(language._language_english, english_string_count, english_string_index),
                new Tuple<language, int, int>(language._language_japanese, japanese_string_count, japanese_string_index),
                new Tuple<language, int, int>(language._language_german, german_string_count, german_string_index),
                new Tuple<language, int, int>(language._language_french, french_string_count, french_string_index),
                new Tuple<language, int, int>(language._language_spanish, spanish_string_count, spanish_string_index),
                new Tuple<language, int, int>(language._language_italian, italian_string_count, italian_string_index),
                new Tuple<language, int, int>(language._language_korean, korean_string_count, korean_string_index),
                new Tuple<language, int, int>(language._language_chinese, chinese_string_count, chinese_string_index),
                new Tuple<language, int, int>(language._language_portuguese, portuguese_string_count, portuguese_string_index),
            };

            // If every count is zero this is 0, no rows are built, and the buffer ends up empty.
            int maxStringCount = strs.Max(l => l.Item2);

            // Rows are created during the first language pass and reused by the later passes, each
            // of which fills only its own language's offset.
            var strRefs = new multilingual_unicode_string_reference_block[maxStringCount];

            using (var ms = new MemoryStream())
            {
                var bw = new BinaryWriter(ms);

                // The outer loop runs per language, so all strings of one language are written
                // contiguously before the next language begins.
                for (var i = 0; i < strs.Length; ++i)
                {
                    for (var j = 0; j < maxStringCount; ++j)
                    {
                        if (strRefs[j] == null)
                            strRefs[j] = new multilingual_unicode_string_reference_block();

                        if (j < strs[i].Item2)
                        {
                            // The offset is the stream position before the write, which is the
                            // byte index where this string starts in the final buffer.
                            strRefs[j].SetStringOffset(strs[i].Item1, (int)bw.BaseStream.Position);

                            // The request carries the language and the absolute string index, the
                            // language's start index plus j. The answer is an array whose first
                            // element is the string id and whose second is the string's bytes.
                            object[] data = (object[])context.ResolveReference(flags,
                                ReferenceType.UnicodeString, new object[] { strs[i].Item1, strs[i].Item3 + j });

                            string_id identifier = (string_id)data[0];
                            byte[] ucs2Data = (byte[])data[1];

                            // Only the English pass sets the row's string id, so a row with no
                            // English string keeps its default of 0.
                            if (i == 0)
                                strRefs[j].string_id = identifier;

                            bw.Write(ucs2Data);
                            // The zero terminator makes the next offset equal this offset plus the
                            // byte length plus one; a 5-byte string at offset 0 puts the next
                            // string at 6.
                            bw.Write((byte)0);
                        }
                        else
                        {
                            // -1 marks a slot that this language has no string for.
                            strRefs[j].SetStringOffset(strs[i].Item1, -1);
                        }
                    }
                }

                // Closing the writer flushes it, and MemoryStream.ToArray still returns the
                // contents after the stream is closed.
                bw.Close();

                // The new rows are appended after whatever string_references already holds.
                string_references.AddRange(strRefs);
                string_data_utf8 = new TagData(ms.ToArray());
            }
        }

        /// <summary>
        /// An unlisted language value throws ArgumentOutOfRangeException instead of being ignored;
        /// SetStringIndex and SetStringOffset behave the same way.
        /// </summary>
        public void SetStringCount(language lang, short count)
        {
            switch (lang)
            {
                case language._language_english: english_string_count = count; break;
                case language._language_japanese: japanese_string_count = count; break;
                case language._language_german: german_string_count = count; break;
                case language._language_french: french_string_count = count; break;
                case language._language_spanish: spanish_string_count = count; break;
                case language._language_italian: italian_string_count = count; break;
                case language._language_korean: korean_string_count = count; break;
                case language._language_chinese: chinese_string_count = count; break;
                case language._language_portuguese: portuguese_string_count = count; break;
                default: throw new ArgumentOutOfRangeException("Invalid language");
            }
        }
        public void SetStringIndex(language lang, short index)
        {
            switch (lang)
            {
                case language._language_english: english_string_index = index; break;
                case language._language_japanese: japanese_string_index = index; break;
                case language._language_german: german_string_index = index; break;
                case language._language_french: french_string_index = index; break;
                case language._language_spanish: spanish_string_index = index; break;
                case language._language_italian: italian_string_index = index; break;
                case language._language_korean: korean_string_index = index; break;
                case language._language_chinese: chinese_string_index = index; break;
                case language._language_portuguese: portuguese_string_index = index; break;
                default: throw new ArgumentOutOfRangeException("Invalid language");
            }
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "string references", "", "", "")]
        [TagFieldFlags(TagFieldFlags.StripOnCompile)]
        public tag_block<multilingual_unicode_string_reference_block> string_references = new tag_block<multilingual_unicode_string_reference_block>();
        /// <summary>
        /// The attribute gives a byte limit together with the expression text it is derived from.
        /// The stored buffer is whatever CacheRawData last wrote.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "string data utf8", "", "", "")]
        [TagData(18874368, 4, @"k_maximum_multilingual_unicode_strings_per_string_list * k_normal_text_count * 4")]
        [TagFieldFlags(TagFieldFlags.StripOnCompile)]
        public TagData string_data_utf8 = new TagData();
    }

    /// <summary>
    /// Holds one row per string slot across all languages. Each offset is a byte position in
    /// string_data_utf8, or -1 where that language lacks the slot.
    /// </summary>
    [TagBlockDefinition(40, 164, 40, 0, 4, 9216)]
    public class multilingual_unicode_string_reference_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "english offset", "", "", "")]
        public int english_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "japanese offset", "", "", "")]
        public int japanese_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "german offset", "", "", "")]
        public int german_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "french offset", "", "", "")]
        public int french_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "spanish offset", "", "", "")]
        public int spanish_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "italian offset", "", "", "")]
        public int italian_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "korean offset", "", "", "")]
        public int korean_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "chinese offset", "", "", "")]
        public int chinese_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "portuguese offset", "", "", "")]
        public int portuguese_offset;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "string id", "", "", "")]
        public string_id string_id = (string_id)0;

        /// <summary>
        /// Sets one language's offset in this row. CacheRawData calls it with either a stream
        /// position or -1.
        /// </summary>
        public void SetStringOffset(language lang, int offset)
        {
            switch (lang)
            {
                case language._language_english: english_offset = offset; break;
                case language._language_japanese: japanese_offset = offset; break;
                case language._language_german: german_offset = offset; break;
                case language._language_french: french_offset = offset; break;
                case language._language_spanish: spanish_offset = offset; break;
                case language._language_italian: italian_offset = offset; break;
                case language._language_korean: korean_offset = offset; break;
                case language._language_chinese: chinese_offset = offset; break;
                case language._language_portuguese: portuguese_offset = offset; break;
                default: throw new ArgumentOutOfRangeException("Invalid language");
            }
        }
    }
}
