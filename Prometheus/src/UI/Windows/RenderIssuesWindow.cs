/*
 * Shows the rendering issues log as a three-column ImGui table of description, source and a retry
 * button, and offers a test renderable that feeds an issue into that log. Each frame the base
 * window calls DrawWindowEarly to put the current issue count in the title, then DrawWindowBody to
 * fetch the issues and draw one row for each. Pressing a row's button removes that issue from the
 * log and then calls its RetryOperation. The retry icon texture is loaded once, when the window is
 * constructed.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using ImGuiNET;
using Mutation.Halo.Rendering;
using Prometheus.Properties;
using SharpDX.Direct3D11;
using SharpDX;

namespace Prometheus.Rendering.UI.Windows {
    public class RenderIssuesWindow : GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiWindowBase {
        public const string WindowId = "renderer_issues_window";
        public PrometheusUIRenderer Owner { get; private set; }
        /// <summary>
        /// The owner's LoadTexture fills iconTexture and iconResourceView through ref;
        /// DrawWindowBody needs iconResourceView for every row's button.
        /// </summary>
        public RenderIssuesWindow(PrometheusUIRenderer owner) : base(WindowId, "Issues") {
            iconTexture = null;
            iconResourceView = null;
            Owner = owner;
            IgnoreSavedSettings = false; // maintain size and position

            // load texture resources
            owner.LoadTexture(Resources.refresh, ref iconTexture, ref iconResourceView);
        }

        protected Texture2D iconTexture = null;
        protected ShaderResourceView iconResourceView = null;

        protected override void DrawWindowEarly() {
            // Runs before the body each frame, so the title count follows the log as issues are
            // reported or removed.
            Title = string.Format("Issues ({0})", RenderIssuesLog.IssueCount);
        }

        protected override void DrawWindowBody() {
            // The transparent button colour makes image buttons show only the icon; it is pushed
            // outside the table check and popped after it, so the style stack stays balanced
            // whether or not the table opens.
            ImGui.PushStyleColor(ImGuiCol.Button, new Vector4(0, 0, 0, 0));
            if(ImGui.BeginTable("issues_table", 3, ImGuiTableFlags.Borders | ImGuiTableFlags.RowBg | ImGuiTableFlags.Resizable | ImGuiTableFlags.SizingFixedFit | ImGuiTableFlags.ScrollX | ImGuiTableFlags.ScrollY)) {
                RenderIssueDetails[] issues = RenderIssuesLog.GetRenderingIssues();

                ImGui.TableSetupColumn("Description", ImGuiTableColumnFlags.WidthStretch, 100);
                ImGui.TableSetupColumn("Source", ImGuiTableColumnFlags.WidthStretch, 200);
                ImGui.TableSetupColumn("Action", ImGuiTableColumnFlags.WidthFixed);                

                ImGui.TableHeadersRow();

                for(int i = 0; i < issues.Length; ++i) {
                    ImGui.TableNextRow();

                    // Description Cell
                    ImGui.TableSetColumnIndex(0);
                    ImGui.Text(issues[i].Description);

                    // Source Cell
                    ImGui.TableSetColumnIndex(1);
                    ImGui.Text(issues[i].Source);

                    // Action Cell
                    ImGui.TableSetColumnIndex(2);
                    // The row index in the ID string gives each button a distinct ImGui ID; the
                    // index alone, without the text prefix, could collide with other widgets' IDs.
                    if(ImGui.ImageButton(string.Format("issue_btn_{0}", i), iconResourceView.NativePointer, new Vector2(16, 16))) {
                        RenderIssuesLog.RemoveIssue(issues[i]);
                        issues[i].RetryOperation();
                    }                    
                }

                // Only reached when BeginTable returned true, as ImGui requires.
                ImGui.EndTable();
            }
            ImGui.PopStyleColor();
        }
    }

    /// <summary>
    /// A stand-alone renderable whose graphics methods do nothing, so issues can be raised without
    /// real render data.
    /// </summary>
    public class RenderIssuesWindowTest : IRenderable {
        private static RenderIssuesWindowTest instance = new RenderIssuesWindowTest();

        public static void CreateIssue(PrometheusUIRenderer renderer) {
            ResourceInitializationFailedIssue issue = new ResourceInitializationFailedIssue();
            issue.IssueType = RenderIssueType.ResourceInitializationFailed;
            issue.Description = "Render model data is invalid or corrupt";
            issue.Source = "Test class object instance";
            // Every test issue shares the render state of the one static instance.
            issue.RenderState = instance.renderState;
            issue.Manager = renderer;
            issue.Arguments = null;
            RenderIssuesLog.ReportIssue(issue);
        }

        private TagRenderState renderState;
        public RenderIssuesWindowTest() {
            renderState = new TagRenderState(this);
        }

        public void CleanupGraphics(RenderManager manager, object context = null) {
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null) {
            return false;
        }

        public bool DrawFrame(RenderManager manager, params object[] args) {
            return false;
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null) {
        }

        public bool InitializeGraphics(RenderManager manager, params object[] args) {
            return true;
        }
    }
}
