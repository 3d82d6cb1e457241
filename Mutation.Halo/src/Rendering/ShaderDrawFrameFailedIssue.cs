using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.Rendering
{
    /// <summary>
    /// Used when the drawing routine for a shader implimentation failed.
    /// This stops it from rendering and endlessly spamming that it failed.
    /// </summary>
    public class ShaderDrawFrameFailedIssue : RenderIssueDetails
    {
        public TagRenderState RenderState { get; set; }

        public RenderManager Manager { get; set; }

        public ShaderPassLayer Layer { get; set; }

        public GeometryClassification GeometryClassification { get; set; }

        public int ShaderPassImplementationIndex { get; set; }

        public override bool RetryOperation(params object[] args)
        {
            RenderState.RuntimeError = false;
            return true;
        }
    }
}
