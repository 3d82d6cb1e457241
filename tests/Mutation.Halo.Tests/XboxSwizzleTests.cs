using System.Linq;
using GameToolsDotNet.Bitmaps.Swizzling;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class XboxSwizzleTests
  {
    [Fact]
    public void SwizzleInterleavesXAndYBitsAndUnswizzleGivesTheInputBack()
    {
      // 4x2, 8 bits per texel: the value of each texel is its linear index y * 4 + x.
      byte[] linear = Enumerable.Range(0, 8).Select(i => (byte)i).ToArray();

      byte[] swizzled = XboxSwizzle.Swizzle(linear, 4, 2, 1, 8, false);

      // address bits: x0, y0, x1 (x keeps the high bit once y has run out)
      Assert.Equal(new byte[] { 0, 1, 4, 5, 2, 3, 6, 7 }, swizzled);
      Assert.Equal(linear, XboxSwizzle.Swizzle(swizzled, 4, 2, 1, 8, true));
    }

    [Fact]
    public void UnswizzleReadsFromTheOffsetAndKeepsWholeTexels()
    {
      byte[] texels = Enumerable.Range(0, 8 * 4 * 4).Select(i => (byte)(i * 7)).ToArray();
      byte[] data = new byte[] { 9, 9, 9 }.Concat(texels).ToArray();

      byte[] linear = XboxSwizzle.Swizzle(data, 3, 8, 4, 1, 32, true);

      Assert.Equal(texels, XboxSwizzle.Swizzle(linear, 0, 8, 4, 1, 32, false));
      // texel (x=1, y=1) is the fourth swizzled texel
      Assert.Equal(texels.Skip(3 * 4).Take(4), linear.Skip((1 * 8 + 1) * 4).Take(4));
    }
  }
}
