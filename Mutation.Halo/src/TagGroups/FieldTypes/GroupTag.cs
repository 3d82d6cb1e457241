/*
 * A four-character group code held as a 32-bit value whose high byte is the first character,
 * so it is written and read as one little-endian int. "" is the empty tag (value 0).
 */
using System;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_tag)]
  public struct GroupTag : IEquatable<GroupTag>, ICloneable
  {
    public const int kSizeOf = 4;

    public uint value;

    public GroupTag(uint value)
    {
      this.value = value;
    }

    /// <summary>
    /// Packs each character's low byte from the top byte down, so "abcd" gives 0x61626364 and a
    /// shorter tag leaves its low bytes zero ("ab" gives 0x61620000).
    /// </summary>
    public GroupTag(string tag)
    {
      value = 0;
      // A null tag is the empty tag, with the same value 0 as "".
      if (tag == null)
        return;
      // Only four characters fit in the 32 bits, so longer text throws instead of being cut.
      if (tag.Length > 4)
        throw new ArgumentException(string.Format("'{0}' is longer than four characters", tag));
      for (int i = 0; i < tag.Length; i++)
        value |= (uint)(byte)tag[i] << (24 - 8 * i);
    }

    public string AsString()
    {
      // Zero is the empty tag and gives "" at once.
      if (value == 0)
        return "";
      char[] chars = new char[4];
      for (int i = 0; i < 4; i++)
        chars[i] = (char)((value >> (24 - 8 * i)) & 0xFF);
      // The bytes are read from the top byte down, and the trailing NULs left by a short tag are
      // trimmed, so "ab" comes back as "ab".
      return new string(chars).TrimEnd('\0');
    }

    public object Clone()
    {
      return new GroupTag(value);
    }

    public static implicit operator GroupTag(string tag)
    {
      return new GroupTag(tag);
    }

    public static implicit operator string(GroupTag tag)
    {
      return tag.AsString();
    }

    /// <summary>
    /// The int's bits are taken as they are, so a negative int gives a tag with the high bit set.
    /// </summary>
    public static explicit operator GroupTag(int value)
    {
      return new GroupTag((uint)value);
    }

    public static explicit operator GroupTag(uint value)
    {
      return new GroupTag(value);
    }

    public static implicit operator uint(GroupTag tag)
    {
      return tag.value;
    }

    public static bool operator ==(GroupTag a, GroupTag b)
    {
      return a.value == b.value;
    }

    public static bool operator !=(GroupTag a, GroupTag b)
    {
      return a.value != b.value;
    }

    /// <summary>
    /// The string is packed by the string constructor first, so null matches the empty tag and text
    /// over four characters throws ArgumentException; the three operators below work the same way.
    /// </summary>
    public static bool operator ==(GroupTag a, string b)
    {
      return a == new GroupTag(b);
    }

    public static bool operator !=(GroupTag a, string b)
    {
      return a != new GroupTag(b);
    }

    public static bool operator ==(string a, GroupTag b)
    {
      return new GroupTag(a) == b;
    }

    public static bool operator !=(string a, GroupTag b)
    {
      return new GroupTag(a) != b;
    }

    public bool Equals(GroupTag other)
    {
      return value == other.value;
    }

    public override bool Equals(object obj)
    {
      return obj is GroupTag && Equals((GroupTag)obj);
    }

    public override int GetHashCode()
    {
      // The packed value itself is the hash, in line with equality on value.
      return (int)value;
    }

    public override string ToString()
    {
      return AsString();
    }
  }
}
