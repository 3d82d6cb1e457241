/*
 * Builds the display name of a block element from the fields that its block info marks as name
 * fields. Each field becomes a text segment, and the non-empty segments are joined with single
 * spaces. A block-index name field recurses into the referenced element's own name. The referenced
 * block is found through GetBlockFunction, or through the fieldSetStack scopes using
 * GetTagBlockForBlockIndex. The two-argument overload does the work; the other two only index into
 * the block or pass the element through.
 */
using System;
using System.Diagnostics;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.UI.Cache;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    public partial class TagEditorDialog
    {
        /// <summary>
        /// Names element blockIndex of tagBlock; the index has to be in range for the block.
        /// </summary>
        private string GetBlockName(dynamic tagBlock, TagEditorTagBlockInfo tagBlockFieldInfo, int blockIndex)
        {
            return GetBlockName(tagBlockFieldInfo, tagBlock[blockIndex]);
        }

        /// <summary>
        /// The tagBlock argument is not used here; the name comes from blockElement alone.
        /// </summary>
        private string GetBlockName(dynamic tagBlock, TagEditorTagBlockInfo tagBlockFieldInfo, object blockElement)
        {
            return GetBlockName(tagBlockFieldInfo, blockElement);
        }

        /// <summary>
        /// Segments follow the order of BlockNameFieldIndices. For example, segments "3", "" and
        /// "plasma" give "3 plasma".
        /// </summary>
        private string GetBlockName(TagEditorTagBlockInfo tagBlockFieldInfo, dynamic tagBlock)
        {
            var blockName = "";

            //always get the block name for this tag block, but we will append the values of blockname link fields below, if necessary
            for(var i = 0; i < tagBlockFieldInfo.BlockNameFieldIndices.Length; ++i)
            {
                string blockNameSeg = "";

                var linkField = tagBlockFieldInfo.Fields[tagBlockFieldInfo.BlockNameFieldIndices[i]];
                switch(linkField.CachedFieldInfo.TagFieldType)
                {
                    case field_type.Char_Integer:
                    case field_type.Short_Integer:
                    case field_type.Long_Integer:
                    case field_type.Real:
                        blockNameSeg = linkField.GetValue<object>(tagBlock).ToString();
                        break;
                    case field_type.String:
                    case field_type.Long_String:
                        blockNameSeg = (string)linkField.GetValue<object>(tagBlock);
                        break;
                    case field_type.Char_Enum:
                    case field_type.Short_Enum:
                    case field_type.Long_Enum:
                        var enumBitmaskField = (EnumBitmaskTagEditorField)linkField;
                        // The stored enum value is widened to uint and looked up among
                        // OptionValues. A value with no matching option adds nothing to the name.
                        uint enumValue = Convert.ToUInt32(linkField.GetValue<object>(tagBlock));
                        var optionIndex = Array.IndexOf(enumBitmaskField.OptionValues, enumValue);
                        blockNameSeg = optionIndex != -1 ? enumBitmaskField.Options[optionIndex] : "";
                        break;
                    case field_type.Char_Block_Index1:
                    case field_type.Char_Block_Index2:
                    case field_type.Short_Block_Index1:
                    case field_type.Short_Block_Index2:
                    case field_type.Long_Block_Index1:
                    case field_type.Long_Block_Index2:
                        var cachedFieldInfo = (BlockIndexTagCacheFieldEntry)linkField.CachedFieldInfo;
                        int blockIndex = -1;

                        // How "none" is encoded depends on the stored width. A byte of 255 means
                        // none, while 16-bit and 32-bit fields use -1 directly. Any other storage
                        // type throws.
                        switch(Type.GetTypeCode(cachedFieldInfo.FieldInfo.FieldType))
                        {
                            case TypeCode.Byte:
                                var byteBlockIndex = (byte)cachedFieldInfo.FieldInfo.GetValue(tagBlock);
                                blockIndex = byteBlockIndex == byte.MaxValue ? -1 : byteBlockIndex;
                                break;
                            case TypeCode.Int16:
                                blockIndex = (short)cachedFieldInfo.FieldInfo.GetValue(tagBlock);
                                break;
                            case TypeCode.Int32:
                                blockIndex = (int)cachedFieldInfo.FieldInfo.GetValue(tagBlock);
                                break;
                            default:
                                throw new Exception(string.Format("Block index field type '{0}' not supported", Type.GetTypeCode(cachedFieldInfo.FieldInfo.FieldType)));
                        }

                        // A "none" index is shown as "NONE" and is not followed to a referenced
                        // element.
                        if (blockIndex == -1)
                        {
                            blockNameSeg = "NONE";
                        }
                        else
                        {
                            dynamic foundTagBlock = null;
                            if(cachedFieldInfo.GetBlockFunction != null)
                            {
                                foundTagBlock = cachedFieldInfo.GetBlockFunction(this.TagBlockOwner.CacheId, this.TagBlockOwner.Datum, cachedFieldInfo, tagBlock);
                            }
                            else
                            {
                                // With no GetBlockFunction, the referenced block is searched for
                                // in the drawing scopes, nearest first.
                                foreach(var searchSet in fieldSetStack)
                                {
                                    foundTagBlock = GetTagBlockForBlockIndex(searchSet.Item1, searchSet.Item2, cachedFieldInfo.BlockIndexAttribute.TagBlockName, out TagEditorField _);
                                    if(foundTagBlock != null)
                                        break;
                                }
                            }

                            // If the referenced block or its block info can't be found, the method
                            // asserts in debug builds and returns an empty name for the whole
                            // element, not just for this segment.
                            if (foundTagBlock == null)
                            {
                                Debug.Assert(false);
                                return "";
                            }
                            else
                            {
                                TagEditorTagBlockInfo referencedTagBlockInfo = tagFieldCache.GetTagBlockInfoForBlockType(foundTagBlock.Definition);
                                if (referencedTagBlockInfo == null)
                                {
                                    Debug.Assert(false);
                                    return "";
                                }

                                // The referenced element's own name becomes this segment, so names
                                // can chain through several block indices.
                                blockNameSeg = GetBlockName(referencedTagBlockInfo, foundTagBlock[blockIndex]);
                            }

                            
                        }
                        break;
                    case field_type.Tag_Global_Id:
                        datum_index arrayIndex = linkField.GetValue<datum_index>(tagBlock);
                        // A datum of uint.MaxValue marks an empty reference and is shown as
                        // "(null)". Any other datum is resolved to text by the owner.
                        blockNameSeg = arrayIndex != (datum_index)uint.MaxValue ? TagBlockOwner.ResolveTagReference(arrayIndex, out _) : "(null)";
                        break;
                    case field_type.Tag_Reference:
                        TagReference tagRef = linkField.GetValue<TagReference>(tagBlock);
                        blockNameSeg = tagRef.Datum != (datum_index)uint.MaxValue ? TagBlockOwner.ResolveTagReference(tagRef.Datum, out _) : "(null)";
                        break;
                    case field_type.String_Id:
                        string_id strId = linkField.GetValue<string_id>(tagBlock);
                        // A string id of 0 adds nothing to the name. Any other id is looked up in
                        // the owner's string id cache.
                        blockNameSeg = strId != (string_id)0 ? TagBlockOwner.StringIdCache[strId] : "";
                        break;
                    default:
                        // Field types not handled above cannot serve as name fields, so reaching
                        // this case throws.
                        throw new Exception(string.Format("Field type '{0}' not supported for block names", linkField.CachedFieldInfo.TagFieldType));
                }

                // Empty segments are skipped, so the name never gets doubled, leading or trailing
                // spaces.
                if(blockNameSeg.Length > 0)
                {
                    if (blockName.Length > 0)
                        blockName += " " + blockNameSeg;
                    else
                        blockName += blockNameSeg;
                }
            }

            return blockName;
        }
    }
}
