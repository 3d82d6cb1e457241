/*
 * Implemented by types that cache their raw data through a serialization context.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Serialization;

public interface IRawDataOwner
{
	void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags);
}
