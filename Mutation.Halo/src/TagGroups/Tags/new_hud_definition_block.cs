/*
 * Fills in the "nhdt" tag's widget blocks from another tag of the same kind. MergeWithTag looks at
 * the bitmap, text and screen-effect widget blocks in turn and copies each one only where this
 * tag's block is empty and the other tag's is not. The copies go through TagCloning with both
 * tags' string id caches, so string ids are re-entered into this tag's file cache. The do_not_use
 * reference and the dashlight_data struct are never merged. The method returns true when at least
 * one block was copied.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.Cache;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(0x28, 0x28, 0x3C, 0, "nhdt", "", "new_hud_definition")]
    [TagBlockDefinition(0x28, 0x28, 0x3C, 0, 4, 1)]
    public class new_hud_definition_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "DO NOT USE", "", "", "")]
        [TagReference("nhdt")]
        public TagReference do_not_use = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "bitmap widgets", "", "", "")]
        public tag_block<hud_bitmap_widgets> bitmap_widgets = new tag_block<hud_bitmap_widgets>();

        [EditorMarkUp(EditorMarkUpFlags.None, "text widgets", "", "", "")]
        public tag_block<hud_text_widgets> text_widgets = new tag_block<hud_text_widgets>();

        [EditorMarkUp(EditorMarkUpFlags.None, "dashlight data", "", "", "")]
        [TagStruct("nhd2")]
        public new_hud_dashlight_data_struct_block dashlight_data = new new_hud_dashlight_data_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "screen effect widgets", "", "", "")]
        public tag_block<hud_screen_effect_widgets> screen_effect_widgets = new tag_block<hud_screen_effect_widgets>();

        public bool MergeWithTag(
            new_hud_definition_block other,
            StringIdCache otherStringIdCache)
        {
            // Starts false and is set by any of the three copies that runs; it is never reset, so
            // a single copy is enough for the method to return true.
            bool updateHdmtReference = false;

            // The cast requires this tag's cache owner to be a TagFile; its StringIdCache is where
            // copied string ids are stored.
            TagFile thisTagFile = (TagFile)this.TagCacheOwner.Owner;

            // For example, if this tag has 0 bitmap widgets and the other has 3, all 3 are copied
            // and the flag is set; if this tag already has 1, nothing is copied and the other's
            // entries are ignored.
            if (this.bitmap_widgets.Count == 0 && other.bitmap_widgets.Count > 0)
            {
                TagCloning.CopyTagBlockContents(
                    other.bitmap_widgets,
                    other.TagCacheOwner,
                    otherStringIdCache,
                    this.bitmap_widgets,
                    this.TagCacheOwner,
                    thisTagFile.StringIdCache);

                updateHdmtReference = true;
            }

            if (this.text_widgets.Count == 0 && other.text_widgets.Count > 0)
            {
                TagCloning.CopyTagBlockContents(
                    other.text_widgets,
                    other.TagCacheOwner,
                    otherStringIdCache,
                    this.text_widgets,
                    this.TagCacheOwner,
                    thisTagFile.StringIdCache);

                updateHdmtReference = true;
            }

            // Each block is checked on its own, so a merge can fill screen effects while leaving
            // already populated bitmap or text widgets untouched.
            if (this.screen_effect_widgets.Count == 0 && other.screen_effect_widgets.Count > 0)
            {
                TagCloning.CopyTagBlockContents(
                    other.screen_effect_widgets,
                    other.TagCacheOwner,
                    otherStringIdCache,
                    this.screen_effect_widgets,
                    this.TagCacheOwner,
                    thisTagFile.StringIdCache);

                updateHdmtReference = true;
            }

            // False means no block changed, because each of the three was either already filled
            // here or empty in the other tag.
            return updateHdmtReference;
        }
    }
}
