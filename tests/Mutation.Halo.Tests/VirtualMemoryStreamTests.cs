/*
 * Checks that VirtualMemoryStream reports positions as addresses offset by its base, while Length
 * and ToArray count only the bytes held.
 */
using System.IO;
using GameToolsDotNet.IO.Streams;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class VirtualMemoryStreamTests
  {
    [Fact]
    public void PositionsAreAddressesFromTheBaseAndLengthCountsBytes()
    {
      // as the map builder writes tags: addresses are read from the position, the data from ToArray
      var stream = new VirtualMemoryStream(0x80040000u);
      var writer = new BinaryWriter(stream);
      Assert.Equal(0x80040000L, stream.Position);

      writer.Write(0x11223344);
      writer.Seek(0, SeekOrigin.End);
      writer.Write((short)0x5566);
      Assert.Equal(0x80040006L, stream.Position);
      Assert.Equal(6, stream.Length);
      Assert.Equal(new byte[] { 0x44, 0x33, 0x22, 0x11, 0x66, 0x55 }, stream.ToArray());

      // Seeking from Begin takes an address, so 0x80040002 is byte 2, and the little-endian read
      // of 0x22 then 0x11 gives 0x1122.
      stream.Seek(0x80040002L, SeekOrigin.Begin);
      Assert.Equal(0x1122, new BinaryReader(stream).ReadInt16());

      var block = new VirtualMemoryStream(0x1000, new byte[] { 1, 2, 3, 4 });
      // Position 0x1003 is index 3 of the supplied bytes, which holds 4.
      block.Position = 0x1003;
      Assert.Equal(4, block.ReadByte());
      Assert.Equal(0x1000, block.BaseAddress);
    }
  }
}
