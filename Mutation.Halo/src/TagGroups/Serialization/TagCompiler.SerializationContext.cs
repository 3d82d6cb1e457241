/*
 * The rest of the context side of TagCompiler: reads, checks and raw data go to the context it
 * compiles for.
 */
using System.IO;

namespace Mutation.Halo.TagGroups.Serialization
{
  public partial class TagCompiler
  {
    public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
    {
      return OwnerContext.BeginDeserialization(flags, context);
    }

    public void EndDeserialization()
    {
      OwnerContext.EndDeserialization();
    }

    public bool ValidateReference(ReferenceType type, object value)
    {
      return OwnerContext.ValidateReference(type, value);
    }

    public byte[] LocateRawData(int offset, int size)
    {
      return OwnerContext.LocateRawData(offset, size);
    }
  }
}
