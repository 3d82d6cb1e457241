/*
 * Checks that the byte packing helpers take their first argument as the lowest byte, and that
 * HasFlags is true when the value and the mask share any bit, including the sign bit.
 */
using Mutation.Halo.Utilities;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class BitUtilitiesTests
  {
    [Fact]
    public void BytesPackLowestFirstAndComeBackByIndex()
    {
      int packed = BitUtilities.IntFromBytes(0x11, 0x22, 0x33, 0x84);
      // 0x84 in the top byte sets the sign bit, so the packed int is negative.
      Assert.Equal(unchecked((int)0x84332211), packed);
      Assert.Equal(0x84332211u, BitUtilities.UIntFromBytes(0x11, 0x22, 0x33, 0x84));
      Assert.Equal(0x11, BitUtilities.GetByteFromInteger(packed, 0));
      Assert.Equal(0x84, BitUtilities.GetByteFromInteger(packed, 3));
    }

    [Fact]
    public void HasFlagsIsTrueWhenAnyBitOfTheMaskIsSet()
    {
      Assert.True(BitUtilities.HasFlags(0b0100, 0b0110));
      Assert.False(BitUtilities.HasFlags(0b1001, 0b0110));
      Assert.True(BitUtilities.HasFlags(int.MinValue, int.MinValue));
    }
  }
}
