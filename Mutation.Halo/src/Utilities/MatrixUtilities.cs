/*
 * Builds and takes apart 4x4 transforms in SharpDX's row-vector layout. FromVectors assembles
 * basis rows, a position and a uniform scale, and Decompose recovers scale, rotation, Euler angles
 * and translation, using RotationMatrixToEulerAngles for the angles.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;
using System;

namespace Mutation.Halo.Utilities
{
  public static class MatrixUtilities
  {
    public static Matrix FromVectors(RealVector3d forward, RealVector3d left, RealVector3d up, RealPoint3d position, float scale)
    {
      Matrix matrix = Matrix.Identity;

      matrix.Row1 = new Vector4(forward.ToVector3(), 0);
      matrix.Row2 = new Vector4(left.ToVector3(), 0);
      matrix.Row3 = new Vector4(up.ToVector3(), 0);
      matrix.TranslationVector = position.ToVector3();

      // Scaling on the left multiplies only the three basis rows, so a scale of 2 doubles forward,
      // left and up but leaves the position row unchanged.
      return Matrix.Scaling(scale)  * matrix ;
    }

    /// <summary>
    /// The rotation about a unit axis by the angle whose sine and cosine are given (the same matrix as
    /// Matrix.RotationAxis for that angle).
    /// </summary>
    public static Matrix CreateAxisRotation(Vector3 axis, float sin, float cos)
    {
      float x = axis.X, y = axis.Y, z = axis.Z;
      float t = 1.0f - cos;
      Matrix matrix = Matrix.Identity;
      matrix.M11 = x * x * t + cos;
      matrix.M12 = x * y * t + sin * z;
      matrix.M13 = x * z * t - sin * y;
      matrix.M21 = x * y * t - sin * z;
      matrix.M22 = y * y * t + cos;
      matrix.M23 = y * z * t + sin * x;
      matrix.M31 = x * z * t + sin * y;
      matrix.M32 = y * z * t - sin * x;
      matrix.M33 = z * z * t + cos;
      return matrix;
    }

    public static Vector3 RotationMatrixToEulerAngles(Matrix3x3 matrix)
    {
      Vector3 rotation = Vector3.Zero;

      rotation.Y = -(float)Math.Asin(matrix[2, 0]);

      float c = (float)Math.Cos(rotation.Y);

      // When the cosine is near zero the other two angles cannot be separated, so Z is fixed at 0
      // and X carries the whole remaining rotation.
      if (c > MathUtilities.RealEpsilon)
      {
        rotation.X = (float)Math.Atan2(-matrix[1, 0] / c, matrix[0, 0] / c);
        rotation.Z = (float)Math.Atan2(-matrix[2, 1] / c, matrix[2, 2] / c);
      }
      else
      {
        rotation.X = (float)Math.Atan2(matrix[0, 1], matrix[1, 1]);
        rotation.Z = 0;
      }
      
      return rotation;
    }

    public static bool Decompose(this Matrix m, out Vector3 scale, out Matrix3x3 rotationMatrix, out Vector3 eulerRotation, out Vector3 translation)
    {
      translation.X = m.M41;
      translation.Y = m.M42;
      translation.Z = m.M43;

      // Each axis scale is the length of its basis row; a zero-length row leaves no rotation to
      // recover, so identity and zero angles come back with false.
      scale.X = (float)Math.Sqrt(m.M11 * m.M11 + m.M12 * m.M12 + m.M13 * m.M13);
      scale.Y = (float)Math.Sqrt(m.M21 * m.M21 + m.M22 * m.M22 + m.M23 * m.M23);
      scale.Z = (float)Math.Sqrt(m.M31 * m.M31 + m.M32 * m.M32 + m.M33 * m.M33);

      if (SharpDX.MathUtil.IsZero(scale.X) || SharpDX.MathUtil.IsZero(scale.Y) || SharpDX.MathUtil.IsZero(scale.Z))
      {
        eulerRotation = Vector3.Zero;
        rotationMatrix = Matrix3x3.Identity;
        return false;
      }

      // Dividing each row by its length leaves rows of unit length.
      rotationMatrix = new Matrix3x3();
      rotationMatrix.M11 = m.M11 / scale.X;
      rotationMatrix.M12 = m.M12 / scale.X;
      rotationMatrix.M13 = m.M13 / scale.X;

      rotationMatrix.M21 = m.M21 / scale.Y;
      rotationMatrix.M22 = m.M22 / scale.Y;
      rotationMatrix.M23 = m.M23 / scale.Y;

      rotationMatrix.M31 = m.M31 / scale.Z;
      rotationMatrix.M32 = m.M32 / scale.Z;
      rotationMatrix.M33 = m.M33 / scale.Z;

      eulerRotation = RotationMatrixToEulerAngles(rotationMatrix);

      return true;
    }

    /// <summary>
    /// Elements are set by flat index and the rest stay zero; sin scales the terms built from
    /// pairs of axis components, and cos blends each diagonal term between the squared component
    /// and 1.
    /// </summary>
    public static Matrix CreateAxisRotation4x3(Vector3 axis, float sin, float cos)
    {
      return new Matrix()
      {
        [0] = 1.0f,
        [1] = (1.0f - axis.X * axis.X) * cos + axis.X * axis.X,
        [2] = axis.X * axis.Y * (1.0f - cos) + axis.Z * sin,
        [3] = axis.Z * axis.X * (1.0f - cos) - axis.Y * sin,
        [4] = axis.X * axis.Y * (1.0f - cos) - axis.Z * sin,
        [5] = (1.0f - axis.Y * axis.Y) * cos + axis.Y * axis.Y,
        [6] = axis.Y * axis.Z * (1.0f - cos) + axis.X * sin,
        [7] = axis.Z * axis.X * (1.0f - cos) + axis.Y * sin,
        [8] = axis.Y * axis.Z * (1.0f - cos) - axis.X * sin,
        [9] = (1.0f - axis.Z * axis.Z) * cos + axis.Z * axis.Z,
        [10] = 0.0f,
        [11] = 0.0f,
        [12] = 0.0f
      };
    }
  }
}
