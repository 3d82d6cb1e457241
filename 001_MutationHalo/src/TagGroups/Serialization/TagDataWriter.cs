using System;
using System.IO;

namespace Mutation.Halo.TagGroups.Serialization
{
    public class TagDataWriter : BinaryWriter, ISerializationContext
    {
        public TagDataWriter(Stream stream) : base(stream) { }

        public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
        {
            throw new NotSupportedException();
        }

        public BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
        {
            return this;
        }

        public void EndDeserialization()
        {
            throw new NotSupportedException();
        }

        public void EndSerialization() { }

        public byte[] LocateRawData(int offset, int size)
        {
            throw new NotSupportedException();
        }

        public object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
        {
            throw new NotSupportedException();
        }

        public bool ValidateReference(ReferenceType type, object value)
        {
            throw new NotSupportedException();
        }
    }
}
