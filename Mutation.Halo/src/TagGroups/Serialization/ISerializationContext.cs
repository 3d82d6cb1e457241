/*
 * Each Begin method hands out a writer or reader and has a matching End method. References are
 * resolved or validated according to ReferenceType, and raw bytes are located by offset and size.
 */
using System.IO;

namespace Mutation.Halo.TagGroups.Serialization;

public interface ISerializationContext
{
	BinaryWriter BeginSerialiation(SerializationFlags flags, object context);
	void EndSerialization();

	BinaryReader BeginDeserialization(SerializationFlags flags, object context);
	void EndDeserialization();

	object ResolveReference(SerializationFlags flags, ReferenceType type, object value);

	bool ValidateReference(ReferenceType type, object value);

	byte[] LocateRawData(int offset, int size);
}
