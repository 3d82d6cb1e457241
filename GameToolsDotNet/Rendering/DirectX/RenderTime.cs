using System;

namespace GameToolsDotNet.Rendering.DirectX
{
  /// <summary>
  /// Frame timing: the tick count of the last frame (DateTime ticks, 100 ns), the seconds between the last two frames
  /// and the seconds of all frames so far (for animation).
  /// </summary>
  public class RenderTime
  {
    public long CurrentTickCount { get; set; } = DateTime.Now.Ticks;

    public float TimeDelta { get; private set; } = 0f;

    public float ElapsedTimeInSeconds { get; private set; } = 0f;

    /// <summary>
    /// Starts a new frame at <paramref name="tickCount"/>: TimeDelta becomes the seconds since the previous frame.
    /// </summary>
    public void Update(long tickCount)
    {
      TimeDelta = Math.Max(0L, tickCount - CurrentTickCount) / (float)TimeSpan.TicksPerSecond;
      CurrentTickCount = tickCount;
      ElapsedTimeInSeconds += TimeDelta;
    }
  }
}
