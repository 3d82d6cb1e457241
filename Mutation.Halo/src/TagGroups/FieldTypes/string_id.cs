/*
 * A handle to a string of the string table: the string's length in the top 8 bits over its
 * 24-bit index. Zero is the empty string.
 */
using System;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_string_id)]
  public struct string_id : IEquatable<string_id>
  {
    public const int kSizeOf = 4;

    /// <summary>
    /// Handle 0, the same as default(string_id), so an unset field equals None.
    /// </summary>
    public static readonly string_id None = new string_id(0);

    public uint handle;

    public int Index
    {
      // The low 24 bits: handle 0x05000123 gives index 0x123 and Length 5.
      get { return (int)(handle & 0xFFFFFF); }
    }

    public byte Length
    {
      get { return (byte)(handle >> 24); }
    }

    public string_id(uint handle)
    {
      this.handle = handle;
    }

    public string_id(byte length, int index)
    {
      // Length goes to the top byte, and the mask drops any index bits above 24, so index
      // 0x1000001 with length 0 gives handle 1.
      handle = (uint)(length << 24) | ((uint)index & 0xFFFFFF);
    }

    public string_id(string_id other)
    {
      handle = other.handle;
    }

    /// <summary>
    /// The int's bits are taken as they are, so -1 becomes 0xFFFFFFFF.
    /// </summary>
    public static implicit operator string_id(int handle)
    {
      return new string_id((uint)handle);
    }

    public static implicit operator string_id(uint handle)
    {
      return new string_id(handle);
    }

    public static explicit operator int(string_id id)
    {
      return (int)id.handle;
    }

    public static explicit operator uint(string_id id)
    {
      return id.handle;
    }

    public static bool operator ==(string_id a, string_id b)
    {
      return a.handle == b.handle;
    }

    public static bool operator !=(string_id a, string_id b)
    {
      return a.handle != b.handle;
    }

    public bool Equals(string_id other)
    {
      return handle == other.handle;
    }

    public override bool Equals(object obj)
    {
      return obj is string_id && Equals((string_id)obj);
    }

    public override int GetHashCode()
    {
      return (int)handle;
    }

    public override string ToString()
    {
      // Shows the raw handle in hex, not the string it names.
      return string.Format("0x{0:X8}", handle);
    }
  }
}
