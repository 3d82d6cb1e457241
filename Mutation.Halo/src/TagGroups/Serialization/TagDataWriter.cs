/*
 * Writes tag data to a stream as binary, with extra overloads for group tags and three-part
 * vectors, and acts as a write-only serialization context. Starting serialization returns the
 * writer itself and ending it does nothing, while each read or reference member throws
 * NotSupportedException.
 */
using System;
using System.IO;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Serialization
{
    public class TagDataWriter : BinaryWriter, ISerializationContext
    {
        public TagDataWriter(Stream stream) : base(stream) { }

        /// <summary>
        /// A group tag as its 32-bit value, so "blkh" reads back as the int 0x626C6B68.
        /// </summary>
        public void Write(GroupTag tag) => Write(tag.value);

        /// <summary>
        /// Components go out in i, j, k order, so a reader must take them back in that order.
        /// </summary>
        public void Write(RealVector3d vector)
        {
            Write(vector.i);
            Write(vector.j);
            Write(vector.k);
        }

        public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Callers write straight into this writer's stream; flags and context are ignored.
        /// </summary>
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
