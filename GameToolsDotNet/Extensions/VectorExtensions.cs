using SharpDX;

namespace GameToolsDotNet.Extensions
{
  public static class VectorExtensions
  {
    /// <summary>The x, y and z of the vector.</summary>
    public static Vector3 ToVector3(this Vector4 vector)
    {
      return new Vector3(vector.X, vector.Y, vector.Z);
    }

    /// <summary>The vector read as a quaternion stored i, j, k, w.</summary>
    public static Quaternion ToQuaternion(this Vector4 vector)
    {
      return new Quaternion(vector.X, vector.Y, vector.Z, vector.W);
    }
  }
}
