/*
 * Checks that a quantized rotation becomes a quaternion that turns the X axis into Y, and that yaw
 * and pitch survive a round trip through a direction vector.
 */
using GameToolsDotNet.Extensions;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Utilities;
using SharpDX;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class VectorExtensionsTests
  {
    [Fact]
    public void QuantizedRotationReadsAsQuaternionIJKW()
    {
      // 90 degrees about z, quantized to int16 i, j, k, w and read back as the animation parser does
      short[] quantized = { 0, 0, 23170, 23170 };
      // Each component is divided by 0x7fff: 23170 / 32767 ≈ 0.7071, the sine and cosine of 45°,
      // so the quaternion is a 90° turn about z.
      var rotation = new Vector4((float)quantized[0] / 0x7fff, (float)quantized[1] / 0x7fff, (float)quantized[2] / 0x7fff, (float)quantized[3] / 0x7fff);

      Quaternion q = rotation.ToQuaternion();
      Vector3 turned = Vector3.Transform(Vector3.UnitX, q);

      Assert.Equal(0f, turned.X, 3);
      Assert.Equal(1f, turned.Y, 3);
      Assert.Equal(0f, turned.Z, 3);
      Assert.Equal(new Vector3(rotation.X, rotation.Y, rotation.Z), rotation.ToVector3());
    }

    [Fact]
    public void AFacingTurnedIntoADirectionAndBackKeepsItsYawAndPitch()
    {
      // Every yaw lies within ±π, so none should wrap, and the pairs cover positive, negative and
      // zero pitch.
      foreach (var (yaw, pitch) in new[] { (0.5f, 0.2f), (-1f, -0.3f), (2.5f, 0f) })
      {
        RealEulerAngle2d facing = MathUtilities.Vector3ToEulerAngle2d(MathUtilities.EulerAngle2dToVector3(new RealEulerAngle2d(yaw, pitch)));
        Assert.Equal(yaw, facing.yaw, 3);
        Assert.Equal(pitch, facing.pitch, 3);
      }
    }
  }
}
