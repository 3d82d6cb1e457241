// In SharpDX's namespace so that every file using SharpDX.BoundingBox sees the property.
namespace SharpDX
{
  public static class BoundingBoxExtensions
  {
    extension(BoundingBox box)
    {
      /// <summary>The point halfway between Minimum and Maximum.</summary>
      public Vector3 Center => (box.Minimum + box.Maximum) * 0.5f;
    }
  }
}
