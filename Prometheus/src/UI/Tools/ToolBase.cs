/*
 * Base for editor tools that draw in the scene, draw their own UI and take part in object picking.
 * It holds a name, tooltip, visibility flag and an icon view that subclasses fill in. Its virtual
 * hooks for UI setup, graphics setup, late scene drawing, UI drawing and reset default to doing
 * nothing, and the setup and draw hooks report success. Selection, deselection, picking tests and
 * input handling are abstract, so every tool must supply them.
 */
using GameToolsDotNet.Rendering.DirectX.Misc;
using ImGuiNET;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Tags;
using SharpDX.Direct3D11;

namespace Prometheus.Rendering.UI.Tools
{
    public abstract class ToolBase : IPickableObject
    {
        protected bool isVisible = false;
        /// <summary>
        /// Only subclasses can assign the icon, since the public property has no setter.
        /// </summary>
        protected ShaderResourceView iconShaderResourceView = null;

        public string Name { get; protected set; }
        public string TooltipText { get; protected set; }
        public bool IsVisible { get => isVisible; set => isVisible = value; }
        public ShaderResourceView IconShaderResourceView { get => iconShaderResourceView; }

        public ToolBase(string name, string tooltipText = "")
        {
            Name = name;
            TooltipText = tooltipText;
        }

        /// <summary>
        /// Returning true signals that setup succeeded. Overrides report failure with false.
        /// </summary>
        public virtual bool InitializeUI(PrometheusUIRenderer renderer)
        {
            return true;
        }

        public virtual bool InitializeGraphics(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            // Overwrite this with graphics initialisation
            return true;
        }

        public virtual bool DrawFrameLate(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            // Overwrite this with code to draw geometry within the scene

            return true;
        }

        public virtual void DrawUI(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            // Overwrite this with UI code
        }

        public abstract void SelectObject(GameToolsDotNet.Rendering.DirectX.RenderManager manager, object context);
        public abstract bool DeselectObject(GameToolsDotNet.Rendering.DirectX.RenderManager manager, object context);
        /// <summary>
        /// Reports whether the ray hits this tool's objects. When it does, it gives the hit
        /// distance and a context for the hit object.
        /// </summary>
        public abstract bool DoPickingTest(GameToolsDotNet.Rendering.DirectX.RenderManager manager, SharpDX.Ray pickingRay, object context, out float distance, out object pickedObjectContext);
        public abstract bool HandleInput(GameToolsDotNet.Rendering.DirectX.RenderManager manager, object context);

        /// <summary>
        /// The reinitialize flag tells an override whether to rebuild state after clearing it. The
        /// base does nothing.
        /// </summary>
        public virtual void Reset(PrometheusUIRenderer renderer, bool reinitialize)
        {

        }
    }
}
