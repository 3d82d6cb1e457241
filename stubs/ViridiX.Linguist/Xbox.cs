// Stand-in for ViridiX.Linguist's console debug link (no console can be reached here): it behaves as when no console is
// connected, so stopping or resuming the console and reading its memory or files fail with an IOException.
using System.IO;
using ViridiX.Linguist.Debug;

namespace ViridiX.Linguist
{
  public class Xbox
  {
    public DebugMonitor DebugMonitor { get; } = new DebugMonitor();

    public ConsoleMemory Memory { get; } = new ConsoleMemory();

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
  public class DebugMonitor
  {
    internal DebugMonitor()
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

namespace ViridiX.Linguist
{
  public class ConsoleMemory
  {
    internal ConsoleMemory()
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
