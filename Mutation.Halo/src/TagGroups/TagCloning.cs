/*
 * Deep-copies tag block objects field by field through reflection, and can move their tag and
 * string id references from one pair of tag and string id caches to another. The cloning entry
 * points create a fresh instance of the block's runtime type and hand it to CopyBlock. CopyBlock
 * walks the fields given by TagFieldCache, picks a copy strategy for each field type and recurses
 * into nested structs and blocks. When all four caches are supplied, tag indexes and string ids
 * are registered again in the destination caches, and data fields are rewritten in place by
 * TransferDependencyOwnership after cloning. CopyTagBlockContents clones every element of a
 * tag_block in the same way and appends the clones.
 */
using System;

using Mutation.Halo.Cache;

using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups
{
    public static class TagCloning
    {
        public static T CloneBlock<T>(T block)
        {
            // Typed wrapper over the cache-free clone; the cast holds because the clone is created
            // from the argument's runtime type, which is T or derives from it.
            return (T)CloneBlock((object)block);
        }

        public static object CloneBlock(object block)
        {
            // Uses the runtime type, so a subclass is cloned as that subclass; a null block throws
            // here, and the type needs a public parameterless constructor for
            // Activator.CreateInstance.
            Type blockType = block.GetType();
            object dest = Activator.CreateInstance(blockType);

            CopyBlock(block, dest);

            return dest;
        }

        public static object CloneBlock(object block, TagCache sourceTagCache, StringIdCache sourceStringIdCache, TagCache destTagCache, StringIdCache destStringIdCache)
        {
            Type blockType = block.GetType();
            object dest = Activator.CreateInstance(blockType);

            // Whether dependencies are remapped is decided inside CopyBlock; passing any null
            // cache turns this into a plain copy.
            CopyBlock(block, sourceTagCache, sourceStringIdCache, dest, destTagCache, destStringIdCache);

            return dest;
        }

        public static void CopyBlock(object source, object dest)
        {
            // With null caches, tag indexes and string ids are copied unchanged, so the copy still
            // refers to entries in whichever caches the source used.
            CopyBlock(source, null, null, dest, null, null);
        }
        public static void CopyBlock(object source,
                                     TagCache sourceTagCache, StringIdCache sourceStringIdCache,
                                     object dest,
                                     TagCache destTagCache, StringIdCache destStringIdCache)
        {
            // All four caches must be present for remapping; for example, supplying both tag
            // caches but a null destination string id cache makes every tag and string id copy
            // verbatim.
            bool hasDependencyCaches = sourceTagCache != null && sourceStringIdCache != null && destTagCache != null && destStringIdCache != null;

            var iterator = TagFieldCache.GetFieldIteratorForTagBlockType(source.GetType(), EngineVersion.None,
                TagFieldFlags.None, TagFieldFlags.NonTagField, true);

            iterator.Reset();

            for (; iterator.HasNext(); iterator++)
            {
                // Primitive, enum and array fields are assigned directly; value types are copied,
                // but an array is a reference, so source and dest share the same array instance
                // afterwards.
                if ((iterator.CurrentField.FieldInfo.FieldType.IsPrimitive || iterator.CurrentField.FieldInfo.FieldType.IsEnum) || iterator.CurrentField.FieldInfo.FieldType.IsArray)
                {
                    iterator.CurrentField.FieldInfo.SetValue(dest, iterator.CurrentField.FieldInfo.GetValue(source));
                }
                else
                {
                    switch (iterator.CurrentField.TagFieldType)
                    {
                        case HEK.Common.field_type.field_tag:
                            if (hasDependencyCaches)
                            {
                                datum_index sourceTagIndex = iterator.CurrentField.GetValue<datum_index>(source);

                                // An index of uint.MaxValue is treated as no tag and is not
                                // registered; dest then keeps the value its constructor gave it.
                                if (sourceTagIndex != (datum_index)uint.MaxValue)
                                {
                                    // The tag is looked up in the source cache and added to the
                                    // destination cache by group tag and file path; the index Add
                                    // returns replaces the source's, so a source index of 5 may
                                    // become, say, 12 in dest.
                                    datum_index destTagIndex = destTagCache.Add(sourceTagCache[sourceTagIndex].GroupTag,
                                                                                sourceTagCache[sourceTagIndex].FilePath, false);
                                    iterator.CurrentField.SetValue(dest, destTagIndex);
                                }
                            }
                            else
                                iterator.CurrentField.SetValue(dest, new datum_index(iterator.CurrentField.GetValue<datum_index>(source)));

                            break;
                        case HEK.Common.field_type.field_tag_reference:
                            if (hasDependencyCaches)
                            {
                                TagReference sourceTagRef = iterator.CurrentField.GetValue<TagReference>(source);

                                if (sourceTagRef.Datum != (datum_index)uint.MaxValue)
                                {
                                    datum_index destTagIndex = destTagCache.Add(sourceTagCache[sourceTagRef.Datum].GroupTag,
                                                                                sourceTagCache[sourceTagRef.Datum].FilePath, false);
                                    // Group tags are cloned so the copy does not share GroupTag
                                    // objects with the source.
                                    TagReference destTagRef = new TagReference((GroupTag)sourceTagRef.GroupTag.Clone(), destTagIndex);
                                    destTagRef.AllowedGroupTag = (GroupTag)sourceTagRef.AllowedGroupTag.Clone();

                                    iterator.CurrentField.SetValue(dest, destTagRef);
                                }
                                else
                                    iterator.CurrentField.GetValue<TagReference>(dest).AllowedGroupTag = (GroupTag)sourceTagRef.AllowedGroupTag.Clone();
                            }
                            else
                            {
                                TagReference sourceTagRef = iterator.CurrentField.GetValue<TagReference>(source);
                                TagReference destTagRef = new TagReference((GroupTag)sourceTagRef.GroupTag.Clone(), new datum_index(sourceTagRef.Datum));
                                destTagRef.AllowedGroupTag = (GroupTag)sourceTagRef.AllowedGroupTag.Clone();

                                iterator.CurrentField.SetValue(dest, destTagRef);
                            }

                            break;
                        case HEK.Common.field_type.field_string_id:
                            if (hasDependencyCaches)
                            {
                                string_id sourceStringId = iterator.CurrentField.GetValue<string_id>(source);
                                // The string is resolved through the source cache and added again
                                // to the destination cache, which yields the id valid there.
                                string_id destStringId = destStringIdCache.Add(sourceStringIdCache[sourceStringId]);

                                iterator.CurrentField.SetValue<string_id>(dest, destStringId);
                            }
                            else
                                iterator.CurrentField.FieldInfo.SetValue(dest, iterator.CurrentField.FieldInfo.GetValue(source));

                            break;
                        case HEK.Common.field_type._field_struct:
                        case HEK.Common.field_type.field_block:
                            // Nested structs and blocks are cloned recursively with the same
                            // caches, so each level gets new objects and follows the same
                            // remapping rule; a null nested value fails inside CloneBlock.
                            iterator.CurrentField.FieldInfo.SetValue(dest, CloneBlock(iterator.CurrentField.FieldInfo.GetValue(source),
                                                                                       sourceTagCache, sourceStringIdCache,
                                                                                       destTagCache, destStringIdCache));

                            break;
                        case HEK.Common.field_type.field_data:
                            object sourceData = iterator.CurrentField.FieldInfo.GetValue(source);
                            // Data fields must implement ICloneable; the remap that follows edits
                            // the clone, not the source.
                            iterator.CurrentField.FieldInfo.SetValue(dest, ((ICloneable)sourceData).Clone());

                            if (hasDependencyCaches)
                            {
                                // Dynamic binding needs the runtime type to expose Count and an
                                // integer indexer; otherwise a binder exception is thrown at run
                                // time.
                                dynamic destData = iterator.CurrentField.FieldInfo.GetValue(dest);

                                for (int i = 0; i < destData.Count; i++)
                                    TransferDependencyOwnership(destData[i], sourceTagCache, sourceStringIdCache,
                                                                destTagCache, destStringIdCache);
                            }

                            break;
                        case HEK.Common.field_type.field_custom:
                            // Custom fields are skipped, leaving whatever the dest constructor
                            // set.
                            break;
                        default:
                            object sourceFieldValue = iterator.CurrentField.FieldInfo.GetValue(source);

                            // Any other field type falls back to ICloneable; a null value fails
                            // the is check and also raises NotSupportedException.
                            if (sourceFieldValue is ICloneable)
                                iterator.CurrentField.FieldInfo.SetValue(dest, ((ICloneable)sourceFieldValue).Clone());
                            else
                                throw new NotSupportedException();

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Transfers the ownership of tag dependencies to the destination tag caches.
        /// </summary>
        public static void TransferDependencyOwnership(
            object block,
            TagCache sourceTagCache, StringIdCache sourceStringIdCache,
            TagCache destTagCache, StringIdCache destStringIdCache)
        {
            // Rewrites the block in place rather than copying it; it does not check the caches, so
            // all four must be non-null, which CopyBlock ensures before calling it.
            var iterator = TagFieldCache.GetFieldIteratorForTagBlockType(block.GetType(), EngineVersion.None,
                TagFieldFlags.None, TagFieldFlags.NonTagField, true);

            iterator.Reset();

            for (; iterator.HasNext(); iterator++)
            {
                switch (iterator.CurrentField.TagFieldType)
                {
                    case HEK.Common.field_type.field_tag:
                        datum_index sourceTagIndex = iterator.CurrentField.GetValue<datum_index>(block);

                        // Null tag indexes (uint.MaxValue) are left as they are; any other index
                        // is added to the destination cache and overwritten with the index Add
                        // returns.
                        if (sourceTagIndex != (datum_index)uint.MaxValue)
                        {
                            datum_index destTagIndex = destTagCache.Add(sourceTagCache[sourceTagIndex].GroupTag,
                                                                        sourceTagCache[sourceTagIndex].FilePath, false);
                            iterator.CurrentField.SetValue<datum_index>(block, destTagIndex);
                        }

                        break;
                    case HEK.Common.field_type.field_tag_reference:
                        TagReference sourceTagRef = iterator.CurrentField.GetValue<TagReference>(block);

                        // A null reference keeps its current TagReference; otherwise a new
                        // TagReference with cloned group tags replaces it.
                        if (sourceTagRef.Datum != (datum_index)uint.MaxValue)
                        {
                            datum_index destTagIndex = destTagCache.Add(sourceTagCache[sourceTagRef.Datum].GroupTag,
                                                                        sourceTagCache[sourceTagRef.Datum].FilePath, false);
                            TagReference destTagRef = new TagReference((GroupTag)sourceTagRef.GroupTag.Clone(), destTagIndex);
                            destTagRef.AllowedGroupTag = (GroupTag)sourceTagRef.AllowedGroupTag.Clone();
                            iterator.CurrentField.SetValue<TagReference>(block, destTagRef);
                        }

                        break;
                    case HEK.Common.field_type.field_string_id:
                        // String ids have no null check here, so every id, whatever its value, is
                        // looked up in the source cache and replaced by the destination cache's
                        // id.
                        string_id sourceStringId = iterator.CurrentField.GetValue<string_id>(block);
                        string_id destStringId = destStringIdCache.Add(sourceStringIdCache[sourceStringId]);

                        iterator.CurrentField.SetValue<string_id>(block, destStringId);

                        break;
                    // Only field_block recurses here; _field_struct values fall through to the
                    // default case, so their contents are not visited.
                    case HEK.Common.field_type.field_block:
                        TransferDependencyOwnership(iterator.CurrentField.FieldInfo.GetValue(block),
                                                    sourceTagCache, sourceStringIdCache,
                                                    destTagCache, destStringIdCache);

                        break;
                    case HEK.Common.field_type.field_data:
                        // Each element of a data field is walked in place, with the same Count and
                        // indexer requirement as in CopyBlock.
                        dynamic data = iterator.CurrentField.FieldInfo.GetValue(block);

                        for (int i = 0; i < data.Count; i++)
                            TransferDependencyOwnership(data[i], sourceTagCache, sourceStringIdCache,
                                                        destTagCache, destStringIdCache);

                        break;
                    default:
                        break;
                }
            }
        }

        public static void CopyTagBlockContents<T>(tag_block<T> source, tag_block<T> dest)
        {
            // Null caches make this a plain element-by-element clone with no remapping.
            CopyTagBlockContents<T>(source, null, null, dest, null, null);
        }

        public static void CopyTagBlockContents<T>(tag_block<T> sourceBlock, TagCache sourceTagCache, StringIdCache sourceStringIdCache,
                                                   tag_block<T> dest, TagCache destTagCache, StringIdCache destStringIdCache)
        {
            // Elements are appended after any that dest already holds; nothing in dest is cleared
            // or replaced.
            for (int i = 0; i < sourceBlock.Count; i++)
            {
                // Each element is cloned on its own, so dest receives new objects rather than the
                // source's instances.
                T destElement = (T)CloneBlock(sourceBlock[i], sourceTagCache, sourceStringIdCache,
                                              destTagCache, destStringIdCache);

                dest.Add(destElement);
            }
        }
    }
}
