using SharpDX;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.Rendering
{
    /// <summary>
    /// Holds the various settings for the differnt render effect options
    /// </summary>
    public class PrometheusRendererOptions
    {
        /// <summary>
        /// Draw the base bitmap of the lightmap tag
        /// </summary>
        public bool DrawBasemap = true;

        /// <summary>
        /// Draw the light directions of the lightmap tag
        /// </summary>
        public bool DrawLightmap = true;

        public Vector4 BasemapColor = new Vector4(1, 1, 1, 1);
        public Vector4 LightmapColor = new Vector4(0.5f, 0.5f, 0.5f, 0.0f);
    }

    // Base class for any issue detected during the rendering phase
    public abstract class RenderIssueDetails
    {
        protected RenderIssueDetails() { }

        public RenderIssueType IssueType { get; set; } = RenderIssueType.None;

        public string Description { get; set; }

        public string Source { get; set; }

        public abstract bool RetryOperation(params object[] args);
    }
}
