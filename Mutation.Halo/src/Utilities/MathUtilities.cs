/*
 * Converts between direction vectors, yaw/pitch angles and quaternions for placing objects, aligns
 * sizes, and packs colour channels in the 0–1 range into one byte each, with the first channel in
 * the lowest byte.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;
using System;

namespace Mutation.Halo.Utilities
{
  public static class MathUtilities
  {
    public const float RealEpsilon = 0.0001f;
    public const float PiMinusRealEpsilon = 3.1414928f;
    public const float TwoPi = 6.2831855f;

    /// <summary>
    /// The cross product gives the axis, and w adds the product of the lengths to the dot product,
    /// so normalizing yields the half-angle rotation; parallel vectors give the identity.
    /// </summary>
    public static Quaternion RotationBetweenVectors(Vector3 vec1, Vector3 vec2)
    {
      var l = (float)Math.Sqrt(Vector3.Dot(vec1, vec1) * Vector3.Dot(vec2, vec2));
      var w = l + Vector3.Dot(vec1, vec2);
      var cross = Vector3.Cross(vec1, vec2);

      var quat = new Quaternion(cross, w);

      return Quaternion.Normalize(quat);
    }

    public static Vector3 EulerAngle2dToVector3(RealEulerAngle2d angle)
    {
      float sinYaw = (float)Math.Sin(angle.yaw);
      float cosYaw = (float)Math.Cos(angle.yaw);
      float sinPitch = (float)Math.Sin(angle.pitch);
      float cosPitch = (float)Math.Cos(angle.pitch);
      return new Vector3(cosYaw * cosPitch, sinYaw * cosPitch, sinPitch);
    }

    public static RealEulerAngle2d Vector3ToEulerAngle2d(Vector3 rotation)
    {
      // Normalizing keeps Z inside the [-1, 1] domain of Asin.
      rotation.Normalize();
      float y = (float)Math.Asin(rotation.Z);
      float x = (float)Math.Atan2(rotation.Y, rotation.X);

      return new RealEulerAngle2d(x, y);
    }
    
    /// <summary>
    /// Example: RoundUp(13, 8) adds 8 - 5 = 3 to give 16, while values already aligned come back
    /// unchanged.
    /// </summary>
    public static int RoundUp(int value, int alignment)
    {
      if (value % alignment == 0) 
        return value;

      return value + (alignment - (value % alignment));
    }

    public static float Clamp(this float value, float min, float max)
      => Math.Max(Math.Min(value, max), min);

    /// <summary>
    /// Channels are not clamped, so 1.5 becomes 382 and is then masked to 126.
    /// </summary>
    public static uint Vector4ColorToU32(Vector4 color)
    {
      return ((uint)(color.X * 255) & 0xFF) | 
             (((uint)(color.Y * 255) & 0xFF) << 8) | 
             (((uint)(color.Z * 255) & 0xFF) << 16) | 
             (((uint)(color.W * 255) & 0xFF) << 24);
    }
    public static uint Vector4ColorToU32(float A, float R, float G, float B)
    {
      return ((uint)(A * 255) & 0xFF) |
             (((uint)(R * 255) & 0xFF) << 8) |
             (((uint)(G * 255) & 0xFF) << 16) |
             (((uint)(B * 255) & 0xFF) << 24);
    }
  }
}
