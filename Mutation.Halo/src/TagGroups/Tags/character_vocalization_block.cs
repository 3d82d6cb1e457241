/*
 * Holds two look-comment delays for a character as an Xbox-cache tag block. Both are floats in
 * seconds that measure how long the player looks at an AI before it speaks.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Interface;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 8, 0, 4, CacheType.Xbox)]
    public class character_vocalization_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "look comment time", "s", "How long does the player look at an AI before the AI responds?", "")]
        public float look_comment_time;
        /// <summary>
        /// This is the delay before the second, long-look comment, kept apart from the ordinary one
        /// above.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "look long comment time", "s", "How long does the player look at the AI before he responds with his 'long look' comment?", "")]
        public float look_long_comment_time;
    }
}
