using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GameToolsDotNet
{
  public static class Win32Native
  {
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr GetModuleHandle(string moduleName);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr LoadLibrary(string fileName);

    [DllImport("user32.dll")]
    private static extern IntPtr LoadCursor(IntPtr instance, IntPtr cursorId);

    /// <summary>
    /// Loads one of the system's OLE drag-and-drop cursors by resource id (1 no drop, 2 move, 3 copy, 4 link).
    /// Where those resources don't exist (Mono outside Windows) the closest standard cursor stands in.
    /// </summary>
    public static Cursor LoadCursorFromId(int id)
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
      {
        IntPtr module = GetModuleHandle("ole32.dll");
        if (module == IntPtr.Zero)
          module = LoadLibrary("ole32.dll");

        IntPtr handle = module == IntPtr.Zero ? IntPtr.Zero : LoadCursor(module, new IntPtr(id));
        if (handle != IntPtr.Zero)
          return new Cursor(handle);
      }

      switch (id)
      {
        case 1:
          return Cursors.No;
        case 2:
          return Cursors.SizeAll;
        default:
          return Cursors.Hand;
      }
    }
  }
}
