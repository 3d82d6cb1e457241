/*
 * Runs a minimal IRenderable through the render state's initialization cycle and the render issues
 * log. DrawFrame only asks the state to make sure initialization has run. InitializeGraphics
 * counts each run, and while the data is flagged invalid it logs an issue carrying the state and
 * the arguments and ends the attempt as failed.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Rendering;
using Xunit;

namespace Mutation.Halo.Tests.Rendering
{
  /// <summary>
  /// A resource whose data cannot be drawn the first time reports a render issue, as the render model does; Retry on the
  /// issue re-runs its initialization.
  /// </summary>
  public class RenderIssueTests
  {
    private class Resource : IRenderable
    {
      public TagRenderState RenderState { get; }
      public bool DataValid { get; set; }
      public int Initializations { get; private set; }

      public Resource()
      {
        RenderState = new TagRenderState(this);
      }

      public bool InitializeGraphics(RenderManager manager, params object[] args)
      {
        // When the state refuses to begin, the method returns without counting. The test's second
        // DrawFrame leaves the count at 1, so drawing again does not re-initialize a failed state.
        if (!RenderState.BeginInitialization())
          return false;
        Initializations++;
        if (!DataValid)
        {
          // The issue carries the render state, manager and arguments; in the test, calling
          // RetryOperation on it is what runs InitializeGraphics a second time.
          RenderIssuesLog.ReportIssue(new ResourceInitializationFailedIssue() { IssueType = RenderIssueType.ResourceInitializationFailed, Description = "invalid", RenderState = RenderState, Manager = manager, Arguments = args });
          return RenderState.EndInitialization(false);
        }
        return RenderState.EndInitialization(true);
      }

      public bool DrawFrame(RenderManager manager, params object[] args) => RenderState.EnsureResourcesAreInitializeAsync(manager, args);

      public void CleanupGraphics(RenderManager manager, object context = null)
      {
      }

      public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null) => true;

      public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
      {
      }
    }

    [Fact]
    public void AFailedInitializationIsReportedOnceAndRetryRunsItAgain()
    {
      // With multithreaded rendering off, the initialization has finished by the time DrawFrame
      // returns. The log is cleared so that issues from other tests are not counted.
      AsyncRenderWorker.RunMultithreaded = false;
      RenderIssuesLog.ClearIssueLog();
      var resource = new Resource();

      // A null manager is enough here because this resource never uses it.
      Assert.False(resource.DrawFrame(null));
      Assert.False(resource.DrawFrame(null));
      Assert.Equal(1, resource.Initializations);
      var issue = Assert.Single(RenderIssuesLog.GetRenderingIssues());

      resource.DataValid = true;
      // The issue is taken out of the log before the retry. With valid data the retry logs nothing
      // new, which leaves the count at 0.
      Assert.True(RenderIssuesLog.RemoveIssue(issue));
      issue.RetryOperation();

      Assert.Equal(2, resource.Initializations);
      Assert.Equal(RenderState.Initialized, resource.RenderState.State);
      Assert.True(resource.DrawFrame(null));
      Assert.Equal(0, RenderIssuesLog.IssueCount);
    }
  }
}
