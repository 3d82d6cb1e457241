using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.Rendering
{
    /// <summary>
    /// Used when a render resource, such as a shader or cubemap, failed to initialize.
    /// Will attempt to initialize the resources allocated to render the halo register chain again
    /// (assuming the failure was not due to technical difficulties).
    /// </summary>
    public class ResourceInitializationFailedIssue : RenderIssueDetails
    {
        public TagRenderState RenderState { get; set; }

        public RenderManager Manager { get; set; }

        public object[] Arguments { get; set; }

        public override bool RetryOperation(params object[] args)
        {
            // Reset the render state to Uninitialized
            RenderState.ResetState();

            // Attempt to initialize the resources allocated to render the halo register chain again
            return RenderState.EnsureResourcesAreInitializeAsync(Manager, Arguments);
        }
    }
}
