/*
 * The message log the editor shows: every line is kept with its level and also written to the
 * debug output; readers take a copy filtered by level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mutation.Halo.Debugging
{
  public struct DebugLogMessage
  {
    public DebugLogLevel Level;
    public string Message;
  }

  public static class DebugLog
  {
    private static readonly List<DebugLogMessage> messages = new List<DebugLogMessage>();

    public static void WriteLine(DebugLogLevel level, string format, params object[] args)
    {
      string message = args.Length > 0 ? string.Format(format, args) : format;
      lock (messages)
        messages.Add(new DebugLogMessage { Level = level, Message = message });

      System.Diagnostics.Debug.WriteLine("[" + level + "] " + message);
    }

    public static DebugLogMessage[] GetLogMessages(DebugLogLevel filter)
    {
      lock (messages)
        return messages.Where(m => (m.Level & filter) != 0).ToArray();
    }
  }
}
