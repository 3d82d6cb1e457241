using System;

namespace GameToolsDotNet.Bitmaps.Swizzling
{
  /// <summary>
  /// The console GPU's swizzled texture layout: texel addresses interleave the bits of x, y and z (lowest bit from x),
  /// and once the smaller dimensions run out of bits the larger ones fill the remaining high bits.
  /// </summary>
  public static class XboxSwizzle
  {
    public static byte[] Swizzle(byte[] data, int width, int height, int depth, int bitsPerPixel, bool deswizzle)
    {
      return Swizzle(data, 0, width, height, depth, bitsPerPixel, deswizzle);
    }

    /// <summary>
    /// Reorders width x height x depth texels of bitsPerPixel bits read from data at offset: from linear rows to the
    /// swizzled layout, or with deswizzle from the swizzled layout back to linear rows. Returns the new texels.
    /// </summary>
    public static byte[] Swizzle(byte[] data, int offset, int width, int height, int depth, int bitsPerPixel, bool deswizzle)
    {
      width = Math.Max(1, width);
      height = Math.Max(1, height);
      depth = Math.Max(1, depth);

      int texelSize = bitsPerPixel / 8;
      byte[] result = new byte[width * height * depth * texelSize];
      GetMasks(width, height, depth, out int maskX, out int maskY, out int maskZ);

      int linear = 0;
      for (int z = 0; z < depth; z++)
      {
        for (int y = 0; y < height; y++)
        {
          for (int x = 0; x < width; x++, linear++)
          {
            int swizzled = Deposit(x, maskX) | Deposit(y, maskY) | Deposit(z, maskZ);

            if (deswizzle)
              Buffer.BlockCopy(data, offset + swizzled * texelSize, result, linear * texelSize, texelSize);
            else
              Buffer.BlockCopy(data, offset + linear * texelSize, result, swizzled * texelSize, texelSize);
          }
        }
      }

      return result;
    }

    private static void GetMasks(int width, int height, int depth, out int maskX, out int maskY, out int maskZ)
    {
      maskX = maskY = maskZ = 0;
      int bit = 1;

      for (int size = 1; size < width || size < height || size < depth; size <<= 1)
      {
        if (size < width)
        {
          maskX |= bit;
          bit <<= 1;
        }

        if (size < height)
        {
          maskY |= bit;
          bit <<= 1;
        }

        if (size < depth)
        {
          maskZ |= bit;
          bit <<= 1;
        }
      }
    }

    /// <summary>Spreads the low bits of value over the set bits of mask, lowest first.</summary>
    private static int Deposit(int value, int mask)
    {
      int result = 0;

      for (int bit = 1; mask != 0; bit <<= 1)
      {
        int lowest = mask & -mask;
        if ((value & bit) != 0)
          result |= lowest;

        mask &= mask - 1;
      }

      return result;
    }
  }
}
