/*
 * The context side of TagDataAnalyzer: reads go to the map it analyzes, and every datum a tag
 * resolves while being read is recorded in DatumsReferenced.
 */
using System.IO;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Serialization
{
  public partial class TagDataAnalyzer
  {
    /// <summary>
    /// Every call not about a datum index is forwarded to the analyzed map through this cast, which
    /// throws InvalidCastException on first use if cacheMap does not implement
    /// ISerializationContext.
    /// </summary>
    private ISerializationContext Source => (ISerializationContext)cacheMap;

    public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
    {
      return Source.BeginDeserialization(flags, context);
    }

    public void EndDeserialization()
    {
      Source.EndDeserialization();
    }

    public BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
    {
      return Source.BeginSerialiation(flags, context);
    }

    public void EndSerialization()
    {
      Source.EndSerialization();
    }

    public object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
    {
      // A datum_index is recorded and handed back unchanged instead of being resolved by the map,
      // so the tag being read keeps its stored index. Other reference kinds, and DatumIndex
      // requests whose value is not a datum_index, go to the map.
      if (type == ReferenceType.DatumIndex && value is datum_index datum)
      {
        datumsReferenced.Add(datum);
        return datum;
      }
      return Source.ResolveReference(flags, type, value);
    }

    public bool ValidateReference(ReferenceType type, object value)
    {
      return Source.ValidateReference(type, value);
    }

    public byte[] LocateRawData(int offset, int size)
    {
      return Source.LocateRawData(offset, size);
    }
  }
}
