/*
 * Chooses where the transformation gizmo sits. SetPivotPoint places it at the last selected
 * spawn's position or at the center of the box around all selected spawn positions.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;
using Mutation.Halo;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Tags;
using System.Windows.Forms;
using SharpDX;
using SharpDX.Direct3D11;
using GameToolsDotNet.Rendering.DirectX.Misc;

namespace Prometheus.Rendering.UI.Tools
{
    public partial class SpawnTransformationTool : ToolBase
    {
        /// <summary>
        /// Pivot uses the most recently selected spawn; Center uses the midpoint of the selected
        /// spawns' position bounds.
        /// </summary>
        public enum PivotPoint
        {
            Pivot,
            Center
        }
    }
}
