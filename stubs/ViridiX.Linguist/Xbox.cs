// Stand-in for ViridiX.Linguist's console debug link (no console can be reached here): it behaves as when no console is
// connected, so stopping or resuming the console and reading its memory or files fail with an IOException.
using System.IO;
using ViridiX.Linguist.Debug;
using ViridiX.Linguist.Memory;

namespace ViridiX.Linguist
{
  public class Xbox
  {
    public XboxDebugMonitor DebugMonitor { get; } = new XboxDebugMonitor();

    public XboxMemory Memory { get; } = new XboxMemory();

    public void Disconnect()
    {
    }

    internal static IOException NotConnected()
    {
      return new IOException("No console is connected.");
    }
  }
}

namespace ViridiX.Linguist.Debug
{
  public class XboxDebugMonitor
  {
    internal XboxDebugMonitor()
    {
    }

    /// <summary>Stops the console's execution.</summary>
    public void DmStop()
    {
      throw Xbox.NotConnected();
    }

    /// <summary>Resumes the console's execution.</summary>
    public void DmGo()
    {
      throw Xbox.NotConnected();
    }

    /// <summary>Reads size bytes at offset of a file on the console.</summary>
    public byte[] DmReadFilePartial(string path, int offset, int size, int flags)
    {
      throw Xbox.NotConnected();
    }
  }
}

namespace ViridiX.Linguist.Memory
{
  public class XboxMemory
  {
    internal XboxMemory()
    {
    }

    public uint ReadUInt32(long address)
    {
      throw Xbox.NotConnected();
    }

    public byte[] ReadBytes(long address, int count)
    {
      throw Xbox.NotConnected();
    }
  }
}
