/*
 * The fixed-size value fields of tag blocks: points, vectors, angles, planes, colours, bounds and
 * rectangles. Each is a struct of public fields, as the engine lays them out, so a field can be
 * edited through a reference to it.
 */
using System;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;
using SharpDX;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_real_point_2d)]
  public struct RealPoint2d : ICloneable
  {
    /// <summary>
    /// Two 4-byte floats, x then y.
    /// </summary>
    public const int kSizeOf = 8;
    public float x, y;

    public RealPoint2d(float x, float y)
    {
      this.x = x;
      this.y = y;
    }

    public Vector2 ToVector2()
    {
      return new Vector2(x, y);
    }

    /// <summary>
    /// Returning this boxes a copy of the struct, and every field is a float, so the clone shares
    /// nothing with the original; the other Clone methods in these structs work the same way.
    /// </summary>
    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_point_3d)]
  public struct RealPoint3d : ICloneable
  {
    public const int kSizeOf = 12;
    public float x, y, z;

    public RealPoint3d(float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public Vector3 ToVector3()
    {
      return new Vector3(x, y, z);
    }

    /// <summary>
    /// With ToVector3 this converts both ways without loss, since both sides hold three floats.
    /// </summary>
    public static implicit operator RealPoint3d(Vector3 vector)
    {
      return new RealPoint3d(vector.X, vector.Y, vector.Z);
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_vector_2d)]
  public struct RealVector2d : ICloneable
  {
    public const int kSizeOf = 8;
    public float i, j;

    public RealVector2d(float i, float j)
    {
      this.i = i;
      this.j = j;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_vector_3d)]
  public struct RealVector3d : ICloneable
  {
    public const int kSizeOf = 12;
    public float i, j, k;

    public RealVector3d(float i, float j, float k)
    {
      this.i = i;
      this.j = j;
      this.k = k;
    }

    public Vector3 ToVector3()
    {
      return new Vector3(i, j, k);
    }

    /// <summary>
    /// Vector3 X, Y and Z become i, j and k.
    /// </summary>
    public static implicit operator RealVector3d(Vector3 vector)
    {
      return new RealVector3d(vector.X, vector.Y, vector.Z);
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_quaternion)]
  public struct RealQuaternion : ICloneable
  {
    public const int kSizeOf = 16;
    public float x, y, z, w;

    public RealQuaternion(float x, float y, float z, float w)
    {
      this.x = x;
      this.y = y;
      this.z = z;
      this.w = w;
    }

    /// <summary>
    /// x, y, z and w go to the Quaternion's components in that order, with no normalization.
    /// </summary>
    public Quaternion ToQuaternion()
    {
      return new Quaternion(x, y, z, w);
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_euler_angles_2d)]
  public struct RealEulerAngle2d : ICloneable
  {
    public const int kSizeOf = 8;
    public float yaw, pitch;

    public RealEulerAngle2d(float yaw, float pitch)
    {
      this.yaw = yaw;
      this.pitch = pitch;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_euler_angles_3d)]
  public struct RealEulerAngle3d : ICloneable
  {
    public const int kSizeOf = 12;
    public float yaw, pitch, roll;

    public RealEulerAngle3d(float yaw, float pitch, float roll)
    {
      this.yaw = yaw;
      this.pitch = pitch;
      this.roll = roll;
    }

    /// <summary>
    /// Yaw goes in X, pitch in Y and roll in Z, and the Vector3 conversion below reads them back
    /// the same way.
    /// </summary>
    public Vector3 ToVector3()
    {
      return new Vector3(yaw, pitch, roll);
    }

    public static implicit operator RealEulerAngle3d(Vector3 vector)
    {
      return new RealEulerAngle3d(vector.X, vector.Y, vector.Z);
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_plane_2d)]
  public struct RealPlane2d : ICloneable
  {
    /// <summary>
    /// Three floats: i and j, then d.
    /// </summary>
    public const int kSizeOf = 12;
    public float i, j, d;

    public RealPlane2d(float i, float j, float d)
    {
      this.i = i;
      this.j = j;
      this.d = d;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_plane_3d)]
  public struct RealPlane3d : ICloneable
  {
    public const int kSizeOf = 16;
    public float i, j, k, d;

    public RealPlane3d(float i, float j, float k, float d)
    {
      this.i = i;
      this.j = j;
      this.k = k;
      this.d = d;
    }

    public Vector4 ToVector4()
    {
      return new Vector4(i, j, k, d);
    }

    /// <summary>
    /// i, j and k become the plane's normal components and d its distance term, unchanged.
    /// </summary>
    public Plane ToPlane()
    {
      return new Plane(i, j, k, d);
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_rgb_color)]
  public struct RealColorRgb : ICloneable
  {
    /// <summary>
    /// Three floats: red, green, blue.
    /// </summary>
    public const int kSizeOf = 12;
    public float r, g, b;

    public RealColorRgb(float r, float g, float b)
    {
      this.r = r;
      this.g = g;
      this.b = b;
    }

    public Vector3 ToVector3()
    {
      return new Vector3(r, g, b);
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_argb_color)]
  public struct RealColorArgb : ICloneable
  {
    /// <summary>
    /// Four floats with alpha first, in the field order a, r, g, b.
    /// </summary>
    public const int kSizeOf = 16;
    public float a, r, g, b;

    public RealColorArgb(float a, float r, float g, float b)
    {
      this.a = a;
      this.r = r;
      this.g = g;
      this.b = b;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_hsv_color)]
  public struct RealColorHsv : ICloneable
  {
    public const int kSizeOf = 12;
    public float hue, saturation, value;

    public RealColorHsv(float hue, float saturation, float value)
    {
      this.hue = hue;
      this.saturation = saturation;
      this.value = value;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_ahsv_color)]
  public struct RealColorAhsv : ICloneable
  {
    public const int kSizeOf = 16;
    public float alpha, hue, saturation, value;

    public RealColorAhsv(float alpha, float hue, float saturation, float value)
    {
      this.alpha = alpha;
      this.hue = hue;
      this.saturation = saturation;
      this.value = value;
    }

    public object Clone()
    {
      return this;
    }
  }

  /// <summary>
  /// An 8-bit colour in 4 bytes: blue, green, red and an unused byte, as one little-endian int.
  /// </summary>
  [GuerillaType(field_type._field_rgb_color)]
  public struct ColorRgb : ICloneable
  {
    /// <summary>
    /// Four bytes, one per field, in the declared order b, g, r, unused.
    /// </summary>
    public const int kSizeOf = 4;
    public byte b, g, r, unused;

    /// <summary>
    /// Takes red first although blue is stored first, and sets unused to 0 so every field has a
    /// value.
    /// </summary>
    public ColorRgb(byte r, byte g, byte b)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      unused = 0;
    }

    /// <summary>
    /// The channels as red, green and blue in the 0-1 range.
    /// </summary>
    public Vector3 ToRealVector3()
    {
      // Each byte is divided by 255, so 255 gives 1.0 and 128 gives about 0.502.
      return new Vector3(r / 255.0f, g / 255.0f, b / 255.0f);
    }

    public object Clone()
    {
      return this;
    }
  }

  /// <summary>
  /// An 8-bit colour with alpha in 4 bytes: blue, green, red, alpha, as one little-endian int.
  /// </summary>
  [GuerillaType(field_type._field_argb_color)]
  public struct ColorArgb : IComparable, ICloneable
  {
    public const int kSizeOf = 4;
    /// <summary>
    /// Stored blue first and alpha last, while the constructor takes alpha first.
    /// </summary>
    public byte b, g, r, a;

    public ColorArgb(byte a, byte r, byte g, byte b)
    {
      this.a = a;
      this.r = r;
      this.g = g;
      this.b = b;
    }

    /// <summary>
    /// The colour packed as 0xAARRGGBB; colours sort by this value.
    /// </summary>
    public static explicit operator uint(ColorArgb color)
    {
      // Example: a 0xFF, r 0x10, g 0x20 and b 0x30 give 0xFF102030; a << 24 with a at 128 or more
      // is a negative int, and the cast to uint keeps the same bits.
      return (uint)(color.a << 24 | color.r << 16 | color.g << 8 | color.b);
    }

    public int CompareTo(object obj)
    {
      // Orders by the packed value, so alpha counts first, then red, green and blue; obj must be a
      // boxed ColorArgb, otherwise the cast throws (InvalidCastException for another type,
      // NullReferenceException for null).
      return ((uint)this).CompareTo((uint)(ColorArgb)obj);
    }

    /// <summary>
    /// Whether each of the four channels is within spread of the other colour's.
    /// </summary>
    public bool IsInRange(ColorArgb other, int spread)
    {
      // The byte differences are computed as int, so 10 against 250 is 240 with no wraparound; a
      // spread of 0 needs equal channels, and a negative spread is never met.
      return Math.Abs(a - other.a) <= spread && Math.Abs(r - other.r) <= spread && Math.Abs(g - other.g) <= spread && Math.Abs(b - other.b) <= spread;
    }

    public static bool operator ==(ColorArgb x, ColorArgb y)
    {
      // Compares all four channels at once through the packed value.
      return (uint)x == (uint)y;
    }

    public static bool operator !=(ColorArgb x, ColorArgb y)
    {
      return (uint)x != (uint)y;
    }

    public override bool Equals(object obj)
    {
      return obj is ColorArgb && (ColorArgb)obj == this;
    }

    public override int GetHashCode()
    {
      // The packed value is the hash, so equal colours hash alike.
      return (int)(uint)this;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_short_integer_bounds)]
  public struct Point2d : ICloneable
  {
    public const int kSizeOf = 4;
    /// <summary>
    /// Two 2-byte shorts, x then y.
    /// </summary>
    public short x, y;

    public Point2d(short x, short y)
    {
      this.x = x;
      this.y = y;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_rectangle)]
  public struct Rectangle2d : ICloneable
  {
    public const int kSizeOf = 8;
    /// <summary>
    /// Four shorts in the order top, left, bottom, right; there is no constructor, so the fields
    /// are set one by one.
    /// </summary>
    public short top, left, bottom, right;

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_short_bounds)]
  public struct ShortBounds : ICloneable
  {
    public const int kSizeOf = 4;
    public short lower, upper;

    public ShortBounds(short lower, short upper)
    {
      this.lower = lower;
      this.upper = upper;
    }

    public static bool operator ==(ShortBounds x, ShortBounds y)
    {
      // Both ends must match exactly.
      return x.lower == y.lower && x.upper == y.upper;
    }

    public static bool operator !=(ShortBounds x, ShortBounds y)
    {
      return !(x == y);
    }

    public override bool Equals(object obj)
    {
      return obj is ShortBounds && (ShortBounds)obj == this;
    }

    public override int GetHashCode()
    {
      // lower fills the high 16 bits, and the ushort cast keeps a negative upper from filling them
      // too: lower 1 and upper -1 give 0x0001FFFF.
      return lower << 16 | (ushort)upper;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_angle_bounds)]
  public struct AngleBounds : ICloneable
  {
    public const int kSizeOf = 8;
    public float lower, upper;

    public AngleBounds(float lower, float upper)
    {
      this.lower = lower;
      this.upper = upper;
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_bounds)]
  public struct RealBounds : ICloneable
  {
    public const int kSizeOf = 8;
    /// <summary>
    /// The two ends of a float range; MeshUtilities maps compressed texture coordinates from -1..1
    /// onto lower..upper of these bounds.
    /// </summary>
    public float lower, upper;

    public RealBounds(float lower, float upper)
    {
      this.lower = lower;
      this.upper = upper;
    }

    public static bool operator ==(RealBounds x, RealBounds y)
    {
      // Both ends are compared as exact floats, with no tolerance.
      return x.lower == y.lower && x.upper == y.upper;
    }

    public static bool operator !=(RealBounds x, RealBounds y)
    {
      return !(x == y);
    }

    public override bool Equals(object obj)
    {
      return obj is RealBounds && (RealBounds)obj == this;
    }

    public override int GetHashCode()
    {
      // The multiply by 31 makes the order of the ends matter, so (1, 2) and (2, 1) usually hash
      // differently.
      return lower.GetHashCode() * 31 + upper.GetHashCode();
    }

    public object Clone()
    {
      return this;
    }
  }

  [GuerillaType(field_type._field_real_fraction_bounds)]
  public struct RealFractionBounds : ICloneable
  {
    public const int kSizeOf = 8;
    /// <summary>
    /// Laid out like RealBounds, two floats with lower then upper, and its equality and hash below
    /// match it too.
    /// </summary>
    public float lower, upper;

    public RealFractionBounds(float lower, float upper)
    {
      this.lower = lower;
      this.upper = upper;
    }

    public static bool operator ==(RealFractionBounds x, RealFractionBounds y)
    {
      return x.lower == y.lower && x.upper == y.upper;
    }

    public static bool operator !=(RealFractionBounds x, RealFractionBounds y)
    {
      return !(x == y);
    }

    public override bool Equals(object obj)
    {
      return obj is RealFractionBounds && (RealFractionBounds)obj == this;
    }

    public override int GetHashCode()
    {
      return lower.GetHashCode() * 31 + upper.GetHashCode();
    }

    public object Clone()
    {
      return this;
    }
  }
}
