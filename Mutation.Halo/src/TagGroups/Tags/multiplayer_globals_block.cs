/*
 * Fills in and trims the root "mulg" tag, which holds one universal and one runtime child block.
 * MergeWithTag copies each block from another tag only where this tag's block is empty. Copies go
 * through TagCloning with both tags' string id caches, so string ids are translated from the other
 * tag's cache into this tag's file cache. PostprocessForCompilation clears whichever blocks the
 * given map type keeps no use for.
 */
using System;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Cache;

namespace Mutation.Halo.TagGroups.Tags
{
    // Root tag block
    [TagGroupDefinition(0x10, 0x10, 0x18, 0, "mulg", "", "multiplayer_globals")]
    [TagBlockDefinition(0x10, 0x10, 0x18, 0, 4, 1)]
    public class multiplayer_globals_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "universal", "", "", "")]
        public tag_block<multiplayer_universal_block> universal = new tag_block<multiplayer_universal_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "runtime", "", "", "")]
        public tag_block<multiplayer_runtime_block> runtime = new tag_block<multiplayer_runtime_block>();

        public void MergeWithTag(
            multiplayer_globals_block other,
            StringIdCache otherStringIdCache)
        {
            // The cast requires this tag's cache owner to be a TagFile, or it throws; its
            // StringIdCache receives any string ids brought in by the copies.
            TagFile thisTagFile = (TagFile)this.TagCacheOwner.Owner;

            // A block is copied only when this tag has no entries and the other has some, so
            // existing entries are never overwritten or appended to; two empty blocks leave
            // nothing to do.
            if (this.universal.Count == 0 && other.universal.Count > 0)
            {
                TagCloning.CopyTagBlockContents(
                    other.universal,
                    other.TagCacheOwner,
                    otherStringIdCache,
                    this.universal,
                    this.TagCacheOwner,
                    thisTagFile.StringIdCache);
            }

            if (this.runtime.Count == 0 && other.runtime.Count > 0)
            {
                TagCloning.CopyTagBlockContents(
                    other.runtime,
                    other.TagCacheOwner,
                    otherStringIdCache,
                    this.runtime,
                    this.TagCacheOwner,
                    thisTagFile.StringIdCache);
            }
        }

        public void PostprocessForCompilation(
            scenario_block.e_type mapType)
        {
            // main_menu keeps universal and drops runtime, solo drops both, multiplayer keeps
            // both, and any other map type throws.
            switch (mapType)
            {
                case scenario_block.e_type.main_menu:
                    this.runtime.Clear();
                    break;
                case scenario_block.e_type.solo:
                    this.universal.Clear();
                    this.runtime.Clear();
                    break;
                case scenario_block.e_type.multiplayer:
                    break;
                default:
                    throw new NotSupportedException(
                        string.Format("multiplayer_globals_block postprocessing not supported for map type {0}", mapType));
            }
        }
    }
}
