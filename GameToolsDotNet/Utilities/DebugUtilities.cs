using System.Diagnostics;

namespace GameToolsDotNet.Utilities
{
  public static class DebugUtilities
  {
    /// <summary>Whether code throws on cases it only reports otherwise; on while a debugger is attached.</summary>
    public static bool DebugTimeExceptionsEnabled { get; set; } = Debugger.IsAttached;
  }
}
