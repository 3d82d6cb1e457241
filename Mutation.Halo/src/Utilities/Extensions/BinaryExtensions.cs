/*
 * Reads and writes the tag field types with a BinaryReader/BinaryWriter, little-endian as every
 * file here is. A group tag is a 4-byte integer whose high byte is its first character, a
 * string_id packs its length in the top byte over a 24-bit index, a datum index is salt << 16 |
 * index. The value types (points, vectors, colours, bounds...) are read field by field in
 * declaration order and take up their kSizeOf bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo
{
  /// <summary>
  /// ReadValueType and WriteValueType share GetValueFields and GetSizeOf, so both directions follow
  /// the same field order and the same size for any type.
  /// </summary>
  public static class BinaryExtensions
  {
    public static GroupTag ReadGroupTag(this BinaryReader reader)
    {
      // The four bytes pass unchanged to GroupTag's explicit conversion; WriteGroupTag writes the
      // same 32 bits back through a uint cast.
      return (GroupTag)reader.ReadInt32();
    }

    public static string_id ReadStringID(this BinaryReader reader)
    {
      int value = reader.ReadInt32();
      // For the word 0x05000123, the shift and mask give 5 as the first argument, and masking with
      // 0xFFFFFF leaves 0x000123 (291) as the second.
      return new string_id((byte)((value >> 24) & 0xFF), value & 0xFFFFFF);
    }

    public static datum_index ReadDatumIndex(this BinaryReader reader)
    {
      // Read as unsigned so that a value with its top bit set stays positive before the conversion
      // to datum_index.
      return (datum_index)reader.ReadUInt32();
    }

    public static string ReadNullTerminatedString(this BinaryReader reader)
    {
      StringBuilder builder = new StringBuilder();
      // Each byte becomes one char directly, so bytes above 0x7F map to the matching U+0000 to
      // U+00FF characters with no decoding. There is no length limit, and a stream that ends
      // before a zero byte makes ReadByte throw EndOfStreamException.
      for (byte value = reader.ReadByte(); value != 0; value = reader.ReadByte())
        builder.Append((char)value);

      return builder.ToString();
    }

    /// <summary>
    /// Reads a string padded with zeros to a fixed length.
    /// </summary>
    internal static string ReadFixedString(this BinaryReader reader, int length)
    {
      byte[] data = reader.ReadBytes(length);
      // ReadBytes returns fewer bytes at the end of the stream instead of throwing, so a short
      // read is turned into the exception the other readers raise.
      if (data.Length != length)
        throw new EndOfStreamException();

      // Only the bytes before the first zero count: for "ab", a zero byte, then "c" and more
      // zeros, end is 2 and the result is "ab". With no zero byte the whole field is decoded.
      // Encoding.ASCII turns bytes above 0x7F into '?'.
      int end = Array.IndexOf(data, (byte)0);
      return Encoding.ASCII.GetString(data, 0, end == -1 ? length : end);
    }

    /// <summary>
    /// The string becomes a String32 or String256 through a conversion those types provide. The
    /// reader always moves past the full 32 or 256 bytes.
    /// </summary>
    public static String32 ReadString32(this BinaryReader reader) => reader.ReadFixedString(32);
    public static String256 ReadString256(this BinaryReader reader) => reader.ReadFixedString(256);
    /// <summary>
    /// Each of these shortcuts takes its layout from the field order and kSizeOf of the type it
    /// names, through ReadValueType.
    /// </summary>
    public static AngleBounds ReadAngleBounds(this BinaryReader reader) => reader.ReadValueType<AngleBounds>();
    public static ShortBounds ReadShortBounds(this BinaryReader reader) => reader.ReadValueType<ShortBounds>();
    public static RealBounds ReadRealBounds(this BinaryReader reader) => reader.ReadValueType<RealBounds>();
    public static RealFractionBounds ReadRealFractionBounds(this BinaryReader reader) => reader.ReadValueType<RealFractionBounds>();
    public static ColorRgb ReadColorRgb(this BinaryReader reader) => reader.ReadValueType<ColorRgb>();
    public static ColorArgb ReadColorArgb(this BinaryReader reader) => reader.ReadValueType<ColorArgb>();
    public static RealColorRgb ReadRealColorRgb(this BinaryReader reader) => reader.ReadValueType<RealColorRgb>();
    public static RealColorArgb ReadRealColorArgb(this BinaryReader reader) => reader.ReadValueType<RealColorArgb>();
    public static RealColorHsv ReadRealColorHsv(this BinaryReader reader) => reader.ReadValueType<RealColorHsv>();
    public static RealColorAhsv ReadRealColorAhsv(this BinaryReader reader) => reader.ReadValueType<RealColorAhsv>();
    public static Point2d ReadPoint2d(this BinaryReader reader) => reader.ReadValueType<Point2d>();
    public static Rectangle2d ReadRectangle2d(this BinaryReader reader) => reader.ReadValueType<Rectangle2d>();
    public static RealPoint2d ReadRealPoint2d(this BinaryReader reader) => reader.ReadValueType<RealPoint2d>();
    public static RealPoint3d ReadRealPoint3d(this BinaryReader reader) => reader.ReadValueType<RealPoint3d>();
    public static RealVector2d ReadRealVector2d(this BinaryReader reader) => reader.ReadValueType<RealVector2d>();
    public static RealVector3d ReadRealVector3d(this BinaryReader reader) => reader.ReadValueType<RealVector3d>();
    public static RealQuaternion ReadRealQuaternion(this BinaryReader reader) => reader.ReadValueType<RealQuaternion>();
    public static RealEulerAngle2d ReadRealEulerAngle2d(this BinaryReader reader) => reader.ReadValueType<RealEulerAngle2d>();
    public static RealEulerAngle3d ReadRealEulerAngle3d(this BinaryReader reader) => reader.ReadValueType<RealEulerAngle3d>();
    public static RealPlane2d ReadRealPlane2d(this BinaryReader reader) => reader.ReadValueType<RealPlane2d>();
    public static RealPlane3d ReadRealPlane3d(this BinaryReader reader) => reader.ReadValueType<RealPlane3d>();

    internal static T ReadValueType<T>(this BinaryReader reader)
    {
      // Boxes through the non-generic overload and unboxes the result to T.
      return (T)reader.ReadValueType(typeof(T));
    }

    /// <summary>
    /// Reads a plain field type: its instance fields in declaration order (numbers, enums, or
    /// other such types), then skips to its kSizeOf when it declares one.
    /// </summary>
    internal static object ReadValueType(this BinaryReader reader, Type type)
    {
      // An enum reads as its underlying integer, so a short-backed enum takes two bytes and a
      // byte-backed flags enum one. Enum.ToObject also keeps values that match no named member.
      if (type.IsEnum)
        return Enum.ToObject(type, reader.ReadValueType(Enum.GetUnderlyingType(type)));

      switch (Type.GetTypeCode(type))
      {
        // Primitive types end the recursion here. A bool takes one byte, and any nonzero byte
        // reads as true.
        case TypeCode.Boolean: return reader.ReadByte() != 0;
        case TypeCode.Byte: return reader.ReadByte();
        case TypeCode.SByte: return reader.ReadSByte();
        case TypeCode.Int16: return reader.ReadInt16();
        case TypeCode.UInt16: return reader.ReadUInt16();
        case TypeCode.Int32: return reader.ReadInt32();
        case TypeCode.UInt32: return reader.ReadUInt32();
        case TypeCode.Int64: return reader.ReadInt64();
        case TypeCode.UInt64: return reader.ReadUInt64();
        case TypeCode.Single: return reader.ReadSingle();
        case TypeCode.Double: return reader.ReadDouble();
      }

      // The start position is kept so the stream can later be set to exactly start + kSizeOf.
      // Reading Position requires a seekable stream for any composite type.
      long start = reader.BaseStream.Position;
      // The new instance is boxed, so for a struct each SetValue below changes the very object
      // that is returned.
      object value = Activator.CreateInstance(type);
      // Nested types recurse field by field; a type made of two float fields reads 8 bytes, one
      // float at a time.
      foreach (FieldInfo field in GetValueFields(type))
        field.SetValue(value, reader.ReadValueType(field.FieldType));

      int size = GetSizeOf(type);
      // With kSizeOf 12 and fields that used 8 bytes, the position moves on to start + 12 and
      // skips 4 bytes. If the fields used more than kSizeOf, the position moves back to start +
      // kSizeOf.
      if (size >= 0)
        reader.BaseStream.Position = start + size;

      return value;
    }

    internal static void WriteValueType(this BinaryWriter writer, object value)
    {
      // The layout comes from the runtime type of value, not a declared type, and a null value
      // fails here at GetType.
      Type type = value.GetType();
      if (type.IsEnum)
      {
        // Convert.ChangeType gives the underlying integer, so the enum is written at that
        // integer's width, matching the read side.
        writer.WriteValueType(Convert.ChangeType(value, Enum.GetUnderlyingType(type)));
        return;
      }

      switch (Type.GetTypeCode(type))
      {
        // true is written as 1, which reads back as true because any nonzero byte does.
        case TypeCode.Boolean: writer.Write((byte)((bool)value ? 1 : 0)); return;
        case TypeCode.Byte: writer.Write((byte)value); return;
        case TypeCode.SByte: writer.Write((sbyte)value); return;
        case TypeCode.Int16: writer.Write((short)value); return;
        case TypeCode.UInt16: writer.Write((ushort)value); return;
        case TypeCode.Int32: writer.Write((int)value); return;
        case TypeCode.UInt32: writer.Write((uint)value); return;
        case TypeCode.Int64: writer.Write((long)value); return;
        case TypeCode.UInt64: writer.Write((ulong)value); return;
        case TypeCode.Single: writer.Write((float)value); return;
        case TypeCode.Double: writer.Write((double)value); return;
      }

      long start = writer.BaseStream.Position;
      foreach (FieldInfo field in GetValueFields(type))
        writer.WriteValueType(field.GetValue(value));

      int size = GetSizeOf(type);
      // Zeros fill up to start + kSizeOf, so kSizeOf 12 after 8 written bytes adds 4. Math.Max
      // keeps the count from going negative when the fields already ran past that point; then
      // nothing is added.
      if (size >= 0)
        writer.Write(new byte[Math.Max(0, start + size - writer.BaseStream.Position)]);
    }

    public static void Write(this BinaryWriter writer, RealPoint3d value) => writer.WriteValueType(value);
    public static void Write(this BinaryWriter writer, ColorRgb value) => writer.WriteValueType(value);

    internal static void WriteGroupTag(this BinaryWriter writer, GroupTag groupTag)
    {
      // Cast to uint to write the same 32 bits that ReadGroupTag reads back as an int.
      writer.Write((uint)groupTag);
    }

    public static void WriteNullTerminatedString(this BinaryWriter writer, string value)
    {
      // Characters outside ASCII become '?' bytes. A zero char inside value would end the string
      // early when ReadNullTerminatedString reads it back.
      writer.Write(Encoding.ASCII.GetBytes(value));
      writer.Write((byte)0);
    }

    /// <summary>
    /// Writes the string in a field of fixedLength bytes, cut to leave room for its terminator.
    /// </summary>
    public static void WriteNullTerminatedString(this BinaryWriter writer, string value, int fixedLength)
    {
      byte[] data = new byte[fixedLength];
      // A null value gives a field of fixedLength zero bytes.
      byte[] text = Encoding.ASCII.GetBytes(value ?? "");
      // With fixedLength 4 and "abcdef", only "abc" is copied and the last byte stays zero, so a
      // terminator always fits. A fixedLength of 0 makes the count -1, and Array.Copy throws.
      Array.Copy(text, data, Math.Min(text.Length, fixedLength - 1));
      writer.Write(data);
    }

    /// <summary>
    /// Pads with zeros until the stream position is a multiple of alignment.
    /// </summary>
    public static void AlignTo(this BinaryWriter writer, int alignment)
    {
      // At position 10 with alignment 4 the remainder is 2, so 2 zero bytes are written and the
      // stream ends at 12; an aligned position writes nothing. An alignment of 0 throws
      // DivideByZeroException.
      long remainder = writer.BaseStream.Position % alignment;
      if (remainder != 0)
        writer.Write(new byte[alignment - remainder]);
    }

    private static FieldInfo[] GetValueFields(Type type)
    {
      // Ordering by MetadataToken follows the order in which the fields are declared, which
      // GetFields alone does not promise. Non-public instance fields are included, while static
      // ones such as kSizeOf are not.
      return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(f => f.MetadataToken).ToArray();
    }

    private static int GetSizeOf(Type type)
    {
      // Only a public static field named kSizeOf counts, and a const qualifies because consts are
      // static. Any integer type works through Convert.ToInt32, and -1 means the fields alone set
      // the size.
      FieldInfo sizeField = type.GetField("kSizeOf", BindingFlags.Static | BindingFlags.Public);
      return sizeField != null ? Convert.ToInt32(sizeField.GetValue(null)) : -1;
    }
  }
}
