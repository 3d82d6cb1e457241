/*
 * A variable-length run of raw bytes held by a tag, with the limits its field declares.
 */
using System;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_data)]
  public class TagData : ICloneable
  {
    public const int kSizeOf = 8;

    public byte[] Data { get; set; }

    public int Size
    {
      // Follows Data and is 0 when Data is null; kSizeOf is a separate constant, not this length.
      get { return Data == null ? 0 : Data.Length; }
    }

    public int MaxSize { get; set; }
    public int Alignment { get; set; }
    public string MaxSizeString { get; set; }

    /// <summary>
    /// Starts with an empty array, so Size is 0 and Data is not null.
    /// </summary>
    public TagData()
      : this(new byte[0])
    {
    }

    public TagData(byte[] data)
    {
      Data = data;
    }

    public void Clear()
    {
      Data = new byte[0];
    }

    public object Clone()
    {
      // Copies the bytes, so edits to the clone's Data leave this one unchanged, and carries the
      // three limits along.
      return new TagData((byte[])Data.Clone()) { MaxSize = MaxSize, Alignment = Alignment, MaxSizeString = MaxSizeString };
    }
  }
}
