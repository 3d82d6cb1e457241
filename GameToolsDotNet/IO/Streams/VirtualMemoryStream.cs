using System.IO;

namespace GameToolsDotNet.IO.Streams
{
  /// <summary>
  /// A memory stream over a virtual address range: Position and Seek from the beginning are addresses starting at
  /// BaseAddress, while Length, SetLength and ToArray count bytes from BaseAddress. It grows as it is written.
  /// </summary>
  public class VirtualMemoryStream : MemoryStream
  {
    public long BaseAddress { get; }

    /// <summary>An empty stream whose first byte is at baseAddress.</summary>
    public VirtualMemoryStream(long baseAddress)
    {
      BaseAddress = baseAddress;
    }

    /// <summary>A stream of length zeroed bytes from baseAddress.</summary>
    public VirtualMemoryStream(long baseAddress, long length)
    {
      BaseAddress = baseAddress;
      SetLength(length);
    }

    /// <summary>A stream over data (not copied, fixed size) that lives at baseAddress.</summary>
    public VirtualMemoryStream(long baseAddress, byte[] data) : base(data)
    {
      BaseAddress = baseAddress;
    }

    public override long Position
    {
      get => base.Position + BaseAddress;
      set => base.Position = value - BaseAddress;
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      if (origin == SeekOrigin.Begin)
        offset -= BaseAddress;

      return base.Seek(offset, origin) + BaseAddress;
    }
  }
}
