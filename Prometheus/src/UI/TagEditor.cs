/*
 * Settings the editor's tag editing tools share.
 */
using Mutation.Halo.Debugging;

namespace Prometheus.Rendering.UI
{
  public static class TagEditor
  {
    /// <summary>The level the tools log at when a tag stays editable but cannot be drawn.</summary>
    public static DebugLogLevel DebugLogLevel { get; set; } = DebugLogLevel.Warning;
  }
}
