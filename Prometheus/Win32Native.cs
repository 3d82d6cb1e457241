/*
 * Calls into the Windows API. On other systems (the Mono runtime off Windows) the stock cursors
 * stand in for the ones loaded from system libraries.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Prometheus
{
  public static class Win32Native
  {
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr LoadLibrary(string fileName);

    [DllImport("user32.dll")]
    private static extern IntPtr LoadCursor(IntPtr instance, IntPtr cursorName);

    /// <summary>
    /// A drag and drop cursor of the OLE library, by its resource id; off Windows, or when the library
    /// has no such cursor, the stock move cursor.
    /// </summary>
    public static Cursor LoadCursorFromId(int id)
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
      {
        IntPtr cursor = LoadCursor(LoadLibrary("ole32.dll"), (IntPtr)id);
        if (cursor != IntPtr.Zero)
          return new Cursor(cursor);
      }
      return Cursors.SizeAll;
    }
  }
}
