/*
 * A handle to an entry of a table: a 16-bit salt over a 16-bit index, 0xFFFFFFFF for none.
 * It is a class because callers change the index and salt of a handle they were handed.
 */
using System;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_data_reference)]
  public class datum_index : IEquatable<datum_index>
  {
    public const int kSizeOf = 4;

    public ushort index;
    public ushort salt;

    /// <summary>
    /// The raw 32-bit value, salt in the high half.
    /// </summary>
    public uint datum
    {
      get { return (uint)(salt << 16 | index); }
      set
      {
        index = (ushort)(value & 0xFFFF);
        salt = (ushort)(value >> 16);
      }
    }

    /// <summary>
    /// A new handle to nothing; each call gives its own object.
    /// </summary>
    public static datum_index None
    {
      get { return new datum_index(uint.MaxValue); }
    }

    public static datum_index Null
    {
      get { return new datum_index(uint.MaxValue); }
    }

    public datum_index()
      : this(uint.MaxValue)
    {
    }

    public datum_index(ushort index, ushort salt)
    {
      this.index = index;
      this.salt = salt;
    }

    public datum_index(uint datum)
    {
      this.datum = datum;
    }

    public datum_index(datum_index other)
      : this(other.datum)
    {
    }

    public static implicit operator datum_index(uint datum)
    {
      return new datum_index(datum);
    }

    public static implicit operator datum_index(int datum)
    {
      return new datum_index((uint)datum);
    }

    public static implicit operator uint(datum_index datum)
    {
      return datum.datum;
    }

    public static datum_index operator ++(datum_index datum)
    {
      return new datum_index((ushort)(datum.index + 1), datum.salt);
    }

    public static bool operator ==(datum_index a, datum_index b)
    {
      if (ReferenceEquals(a, b))
        return true;
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        return false;
      return a.datum == b.datum;
    }

    public static bool operator !=(datum_index a, datum_index b)
    {
      return !(a == b);
    }

    public bool Equals(datum_index other)
    {
      return this == other;
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as datum_index);
    }

    public override int GetHashCode()
    {
      return (int)datum;
    }

    public override string ToString()
    {
      return string.Format("0x{0:X8}", datum);
    }
  }
}
