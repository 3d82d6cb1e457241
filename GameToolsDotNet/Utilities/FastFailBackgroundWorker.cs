using System.ComponentModel;

namespace GameToolsDotNet.Utilities
{
  /// <summary>
  /// The background worker the UI tasks run their work on. Work stops at its first exception, which reaches
  /// RunWorkerCompleted as the Error of the event arguments (the callers check it and throw it on the UI thread).
  /// </summary>
  public class FastFailBackgroundWorker : BackgroundWorker
  {
  }
}
