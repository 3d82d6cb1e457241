/*
 * Delegates each tag lookup to the base dependency cache, then sets this cache as the owner of
 * every instance the lookup returns.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using System;



namespace Mutation.Halo.Cache
{
    public class FakeTagDependencyCache : TagDependencyCache
    {
        public FakeTagDependencyCache(TagCache parentTagCache, ISerializationContext owner, SerializationFlags flags)
            : base(parentTagCache, owner, flags, false)
        {
        }

        public override TagInstance GetTagInstance(datum_index datum, Type type = null, SerializationFlags flags = SerializationFlags.None)
        {
            TagInstance instance = base.GetTagInstance(datum, type, flags);

            // A null result from the base lookup is returned as is; any instance that was found
            // has its owner overwritten with this cache, whatever owner it had before.
            if (instance != null)
                instance.TagCacheOwner = this;

            return instance;


        }
    }
}
