/*
 * Plain data holder that pairs an array of block objects with their Type and two caches.
 */
using Mutation.Halo.Cache;
using System;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    public class TagBlockClipboardData
    {
        public Type BlockType;
        public object[] BlockData;
        public TagCache TagCache;
        public StringIdCache StringIdCache;
    }
}
