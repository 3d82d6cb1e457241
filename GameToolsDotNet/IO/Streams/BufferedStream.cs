/*
 * Wraps another stream in a System.IO.BufferedStream and forwards every Stream member to it, so
 * reads and writes go through its buffer. Disposing this stream disposes that wrapper, which
 * flushes pending writes and closes the base stream.
 */
using System.IO;

namespace GameToolsDotNet.IO.Streams
{
  /// <summary>A stream that buffers reads and writes of another stream.</summary>
  public class BufferedStream : Stream
  {
    private readonly System.IO.BufferedStream stream;

    public BufferedStream(Stream baseStream, int bufferSize = 4096)
    {
      // bufferSize must be positive, or the wrapper throws.
      stream = new System.IO.BufferedStream(baseStream, bufferSize);
    }

    public override bool CanRead => stream.CanRead;
    public override bool CanSeek => stream.CanSeek;
    public override bool CanWrite => stream.CanWrite;
    public override long Length => stream.Length;

    public override long Position
    {
      get => stream.Position;
      set => stream.Position = value;
    }

    public override void Flush() => stream.Flush();
    public override int Read(byte[] buffer, int offset, int count) => stream.Read(buffer, offset, count);
    public override long Seek(long offset, SeekOrigin origin) => stream.Seek(offset, origin);
    public override void SetLength(long value) => stream.SetLength(value);
    public override void Write(byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);

    protected override void Dispose(bool disposing)
    {
      // The wrapper is only disposed on an explicit Dispose, not from a finalizer.
      if (disposing)
        stream.Dispose();

      base.Dispose(disposing);
    }
  }
}
