/*
 * Represents one machine placed in a scenario, with its palette index, name index and three nested
 * data structs, and exposes its transform through properties that read and write the object data.
 * Bounds, drawing and picking each follow the same lookup chain: the machine palette entry at type
 * gives a definition tag, its model tag gives a render model or animation graph. A missing link
 * makes each method fall back without error. DrawFrame hands the model the instance-data handle
 * that InitializeGraphics allocates.
 */
using System;
using GameToolsDotNet.Rendering.Interfaces;
using SharpDX;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.Rendering;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(72, 72, 76, 3, 4, 400)]
	public class scenario_machine_block : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// Marked NonTagField so it is kept out of tag serialization; DrawFrame plays animation
        /// only when this is non-null.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public AnimationPlaybackData animationData = null;

        /// <summary>
        /// Full path of the machine's definition tag, filled in by InitializeGraphics; stays empty
        /// if the palette or tag lookup fails.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private string tagName = "";

        /// <summary>
        /// Index into the scenario's machine_palette; GetBoundingBox, InitializeGraphics and
        /// DrawFrame treat -1 as nothing to show.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        [BlockIndex("scenario_machine_palette_block", null, null)]
        public short type = -1;

        /// <summary>
        /// Index into the scenario's object names; defaults to -1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        [BlockIndex("scenario_object_names_block", null, null)]
        public short name = -1;

        [EditorMarkUp(EditorMarkUpFlags.None, "object data", "", "", "")]
        [TagStruct("sobj")]
        public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "device data", "", "", "")]
        [TagStruct("sdvt")]
        public scenario_device_struct_block device_data = new scenario_device_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "machine data", "", "", "")]
        [TagStruct("smht")]
        public scenario_machine_struct_v3_block machine_data = new scenario_machine_struct_v3_block();

        #region Properties
        /// <summary>
        /// These properties write straight through to object_data, so editing them changes the
        /// stored placement.
        /// </summary>
        public override Vector3 Position { get { return object_data.position.ToVector3(); } set { object_data.position = (RealPoint3d)value; } }
        public override Vector3 Rotation { get { return object_data.rotation.ToVector3(); } set { object_data.rotation = (RealEulerAngle3d)value; } }
        public override float Scale { get { return object_data.scale; } set { object_data.scale = value; } }
        #endregion

        /// <summary>
        /// Walks palette entry, device_machine tag, model, then render model, and returns an empty
        /// BoundingBox if type is -1 or any tag is missing.
        /// </summary>
        public override BoundingBox GetBoundingBox(scenario_block scenario)
        {
            if (this.type == -1)
                return new BoundingBox();
            var deviceDef = scenario.TagCacheOwner.GetTagInstance<device_machine_block>(scenario.machine_palette[this.type].name.Datum);
            if (deviceDef != null)
            {
                var modelDef = deviceDef.TagCacheOwner.GetTagInstance<model_block>(deviceDef.model.Datum);
                if (modelDef != null)
                {
                    var renderModelDef = modelDef.TagCacheOwner.GetTagInstance<render_model_block>(modelDef.render_model.Datum);
                    if (renderModelDef != null)
                    {
                        // Built from the first compression entry's position bounds in model space,
                        // with no position, rotation or scale applied; bounds x [-1,2], y [0,3], z
                        // [0,1] give min (-1,0,0) and max (2,3,1).
                        return new BoundingBox(new Vector3(
                            renderModelDef.compression_info[0].position_bounds_x.lower,
                            renderModelDef.compression_info[0].position_bounds_y.lower,
                            renderModelDef.compression_info[0].position_bounds_z.lower),
                            new Vector3(
                                renderModelDef.compression_info[0].position_bounds_x.upper,
                            renderModelDef.compression_info[0].position_bounds_y.upper,
                            renderModelDef.compression_info[0].position_bounds_z.upper));
                    }
                }
            }

            return new BoundingBox();
        }




        #region IRenderable

        /// <summary>
        /// Returns false only when the model's own graphics setup fails; missing tags return true.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            var context = (PrometheusRenderer)manager;
            // Runs before the type check, so every instance gets a table entry, even one with no
            // palette type; the entry is then given its own handle.
            this.InstanceDataDatum = context.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            context.ActiveScenario.ObjectInstanceDataTable[this.InstanceDataDatum].Datum = this.InstanceDataDatum;

            if (this.type == -1)
                return true;

            // Looked up as the general object_block here, while bounds and picking ask for
            // device_machine_block.
            var tagDef = context.ActiveScenario.TagCacheOwner.GetTagInstance<object_block>(context.ActiveScenario.machine_palette[this.type].name.Datum);
            if (tagDef == null)
                return true;

            // Recorded before the model lookup, so the path is kept even when the model tag is
            // missing.
            tagName = tagDef.GetFullTagPath();

            var modelDef = tagDef.TagCacheOwner.GetTagInstance<model_block>(tagDef.model.Datum);
            if (modelDef == null)
                return true;

            if (!modelDef.InitializeGraphics(manager))
                return false;

            var animDef = modelDef.TagCacheOwner.GetTagInstance<model_animation_graph_block>(modelDef.animation.Datum);
            if (animDef != null)
            {
                var renderModelDef = modelDef.TagCacheOwner.GetTagInstance<render_model_block>(modelDef.render_model.Datum);

                if (renderModelDef == null)
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Returns true for every skipped case; otherwise returns the result of the model's
        /// DoLogicUpdates.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            var context = (PrometheusRenderer)manager;
            // args[0] must hold a PrometheusRenderLayer; machines draw only in the None layer.
            var layer = (PrometheusRenderLayer)args[0];

            if (layer != PrometheusRenderLayer.None)
                return true;

            // An origin BSP of -1 draws with any BSP; otherwise the object shows only while its
            // BSP is the active one.
            if (this.object_data.object_id.origin_bsp_index != -1 && this.object_data.object_id.origin_bsp_index != context.ActiveScenario.ActiveBspIndex)
                return true;

            if (this.type == -1)
                return true;

            var tagDef = context.ActiveScenario.TagCacheOwner.GetTagInstance<object_block>(context.ActiveScenario.machine_palette[this.type].name.Datum);
            if (tagDef == null)
                return true;

            var modelDef = tagDef.TagCacheOwner.GetTagInstance<model_block>(tagDef.model.Datum);
            if (modelDef == null)
                return true;

            // Animation advances only when the scenario's PlayMachineAnimations flag is set and
            // animationData exists.
            if (context.ActiveScenario.PlayMachineAnimations && animationData != null)
            {
                var animDef = modelDef.TagCacheOwner.GetTagInstance<model_animation_graph_block>(modelDef.animation.Datum);
                if (animDef != null)
                {
                    animDef.DrawFrame(manager, animationData);
                }
            }

            //Send to Render.
            {
                // A scale of 0 is treated as 1 so an unset scale does not shrink the model to
                // nothing; 2.5 stays 2.5.
                var newscale = this.object_data.scale == 0.0f ? 1.0f : this.object_data.scale;
                // Yaw turns about Z, pitch is negated about Y, roll about X; DoPickingTest passes
                // the same negated pitch so picks line up with the drawn model.
                var transform = Matrix.RotationZ(this.object_data.rotation.yaw) * Matrix.RotationY(-this.object_data.rotation.pitch) * Matrix.RotationX(this.object_data.rotation.roll);
                // With SharpDX row vectors the leftmost factor applies first: scale, then
                // rotation, then translation to the stored position.
                var transform2 = Matrix.Scaling(newscale) * transform * Matrix.Translation(this.object_data.position.ToVector3());
                return modelDef.DoLogicUpdates(context, layer, transform2, "", this.InstanceDataDatum, animationData);
            }
        }

        public void CleanupGraphics(RenderManager manager, object context = null)
        {
        }

        /// <summary>
        /// Always returns true, so this test never culls the machine.
        /// </summary>
        public bool DoClippingTest(RenderManager manager, GameToolsDotNet.Rendering.DirectX.Misc.FastBoundingBox viewBox, object context = null)
        {
            return true;
        }
        #endregion

        #region Object

        /// <summary>
        /// context must be the scenario_block; the outputs start at float.MaxValue and null so
        /// every failed lookup reports no hit.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;

            var scenario = (scenario_block)context;

            var deviceDef = scenario.TagCacheOwner.GetTagInstance<device_machine_block>(scenario.machine_palette[this.type].name.Datum);
            if (deviceDef == null)
                return false;

            var modelDef = deviceDef.TagCacheOwner.GetTagInstance<model_block>(deviceDef.model.Datum);
            if (modelDef == null)
                return false;

            var renderModelDef = modelDef.TagCacheOwner.GetTagInstance<render_model_block>(modelDef.render_model.Datum);
            if (renderModelDef == null) 
                return false;

            // Hit testing runs against the render model with the object's position and rotation,
            // not its scale.
            return DoHitTestInternal(manager, pickingRay, renderModelDef, this.object_data.position.ToVector3(), this.object_data.rotation.yaw, -this.object_data.rotation.pitch, this.object_data.rotation.roll, out distance, out pickedObjectContext);
        }

        /// <summary>
        /// Selection does nothing, and deselection always succeeds.
        /// </summary>
        public override void SelectObject(RenderManager manager, object context) { }
        public override bool DeselectObject(RenderManager manager, object context) { return true; }
        /// <summary>
        /// Always returns false.
        /// </summary>
        public override bool HandleInput(RenderManager manager, object context)
        {
            return false;
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {

        }

        #endregion
    }
}
