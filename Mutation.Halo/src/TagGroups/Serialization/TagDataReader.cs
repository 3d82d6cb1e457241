/*
 * Adapts a stream to the serialization context interface for reading only: deserialization returns
 * the reader itself, while writing, raw data lookup and reference handling each throw
 * InvalidOperationException.
 */
using System;
using Mutation.Halo;
using System.IO;

namespace Mutation.Halo.TagGroups.Serialization
{
    public class TagDataReader : BinaryReader, ISerializationContext
    {
        public TagDataReader(Stream stream)
            : base(stream)
        { }

        /// <summary>
        /// Flags and context are ignored; callers read from the stream's current position through
        /// this same instance.
        /// </summary>
        public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
        {
            return this;
        }

        public BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
        {
            throw new InvalidOperationException("Serialization not supported with TagDataReader");
        }

        /// <summary>
        /// Nothing is released here, because BeginDeserialization hands back this reader rather
        /// than a new one.
        /// </summary>
        public void EndDeserialization()
        {

        }

        public void EndSerialization()
        {
            throw new InvalidOperationException("Serialization not supported with TagDataReader");
        }

        public byte[] LocateRawData(int offset, int size)
        {
            throw new InvalidOperationException("Raw data not supported with TagDataReader");
        }

        /// <summary>
        /// Throws for any input, so tags containing references cannot be read through this context.
        /// </summary>
        public object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
        {
            throw new InvalidOperationException("Reference resolution not supported with TagDataReader");
        }

        public bool ValidateReference(ReferenceType type, object value)
        {
            throw new InvalidOperationException("Reference validation not supported with TagDataReader");
        }
    }
}
