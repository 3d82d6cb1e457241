/*
 * Packs four bytes into 32-bit values lowest byte first, pulls a byte back out by index, and tests
 * flags; HasFlags is true when any bit of the mask is set, not only when all are.
 */
using System.Windows.Forms;


namespace Mutation.Halo.Utilities
{
  public static class BitUtilities
  {
    public static bool HasFlags(
      int value,
      int flag) => ((uint) value & (uint) flag) > 0U;

    public static int IntFromBytes(byte a, byte b, byte c, byte d) 
    {
      return a | (b << 8) | (c << 16) | (d << 24);
    }

    public static uint UIntFromBytes(byte a, byte b, byte c, byte d)
    {
      return a | ((uint)b << 8) | ((uint)c << 16) | ((uint)d << 24);
    }
    
    /// <summary>
    /// Index 0 gives the lowest byte.
    /// </summary>
    public static byte GetByteFromInteger(int integer, int index)
    {
      return (byte)(integer >> (8 * index));
    }

    public static byte GetByteFromInteger(uint integer, int index)
    {
      return (byte)(integer >> (8 * index));
    }
  }
}
