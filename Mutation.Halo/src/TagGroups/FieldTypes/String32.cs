/*
 * Fixed-size ASCII strings: 32 and 256 bytes, NUL padded.
 */
using System;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_string)]
  public struct String32 : ICloneable
  {
    public const int kSizeOf = 32;

    public char[] value;

    public String32(string text)
    {
      // Text of 32 or more characters keeps its first 31, so at least one NUL always ends the
      // string; null gives 32 NULs.
      value = FixedString.ToChars(text, kSizeOf);
    }

    public static implicit operator String32(string text)
    {
      return new String32(text);
    }

    public static implicit operator string(String32 text)
    {
      // Reads up to the first NUL; a default String32, whose value is null, reads as "".
      return FixedString.ToText(text.value);
    }

    public string AsString()
    {
      return this;
    }

    public override string ToString()
    {
      return this;
    }

    public object Clone()
    {
      // Copies the array so the clone and the original do not share characters; a null value stays
      // null.
      return new String32 { value = (char[])value?.Clone() };
    }
  }

  [GuerillaType(field_type._field_long_string)]
  public struct String256 : ICloneable
  {
    public const int kSizeOf = 256;

    public char[] value;

    public String256(string text)
    {
      value = FixedString.ToChars(text, kSizeOf);
    }

    public static implicit operator String256(string text)
    {
      return new String256(text);
    }

    public static implicit operator string(String256 text)
    {
      return FixedString.ToText(text.value);
    }

    public override string ToString()
    {
      return this;
    }

    public object Clone()
    {
      return new String256 { value = (char[])value?.Clone() };
    }
  }

  static class FixedString
  {
    public static char[] ToChars(string text, int size)
    {
      text = text ?? "";
      // size - 1 keeps the last slot for the NUL: with size 32, a 40-character text keeps its
      // first 31.
      if (text.Length >= size)
        text = text.Substring(0, size - 1);
      char[] chars = new char[size];
      text.CopyTo(0, chars, 0, text.Length);
      return chars;
    }

    public static string ToText(char[] chars)
    {
      if (chars == null)
        return "";
      // When there is no NUL, as when the array was filled some other way, the whole array is the
      // text.
      int length = Array.IndexOf(chars, '\0');
      return new string(chars, 0, length < 0 ? chars.Length : length);
    }
  }
}
