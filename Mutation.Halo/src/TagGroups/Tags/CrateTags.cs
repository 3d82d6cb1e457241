/*
 * Defines three scenario placement blocks, for controls, crates and equipment, that each pick a
 * definition through a palette index and place it using the position, rotation and scale in their
 * object data. Bounds, picking, setup and drawing all follow the same chain: palette entry, then
 * the definition tag, then its model tag, then that model's render model, each fetched through the
 * owning tag cache. A missing link ends the work early. InitializeGraphics must run before
 * DrawFrame, because it reserves the slot in the active scenario's object instance table whose
 * handle DrawFrame passes to the model. Only crates let a single placement override the model
 * variant.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using SharpDX;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Placement of a control device in a scenario; its definition is a device_control_block named
    /// by an entry in the scenario's control palette.
    /// </summary>
    [TagBlockDefinition(0x44, 0x44, 0x44, 2, 4, 100)]
    public class scenario_control_block : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// Index into the scenario's control palette, where -1 means no entry; GetBoundingBox,
        /// InitializeGraphics and DrawFrame test for -1 before indexing.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type")]
        [BlockIndex("scenario_control_palette_block")]
        public short type = -1;

        /// <summary>
        /// Index into the scenario's object names block; -1 leaves the placement without one.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        [BlockIndex("scenario_object_names_block")]
        public short name = -1;

        /// <summary>
        /// Holds the placement transform and origin BSP that the transform properties, picking and
        /// DrawFrame all read.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "object data")]
        [TagStruct("sobj")]
        public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "device data")]
        [TagStruct("sdvt")]
        public scenario_device_struct_block device_data = new scenario_device_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "control data")]
        [TagStruct("sctt")]
        public scenario_control_struct_block control_data = new scenario_control_struct_block();

        /// <summary>
        /// The transform properties read and write object_data directly, so an edit made through
        /// them moves the same values that picking and drawing use.
        /// </summary>
        override public Vector3 Position { get => object_data.position.ToVector3(); set => object_data.position = value; }
        override public Vector3 Rotation { get => object_data.rotation.ToVector3(); set => object_data.rotation = value; }
        override public float Scale { get => object_data.scale; set => object_data.scale = value; }

        /// <summary>
        /// Returns the render model's model-space bounds taken from its first compression entry, or
        /// a default box when type is -1 or any tag in the chain cannot be found.
        /// </summary>
        override public BoundingBox GetBoundingBox(scenario_block scenario)
        {
            if (type == -1) // no spawn def to reference
                return default(BoundingBox);

            // The palette entry's name reference points to the definition tag, which is fetched
            // through the scenario's tag cache.
            device_control_block controlDefinition = scenario.TagCacheOwner.GetTagInstance<device_control_block>(scenario.control_palette[type].name.Datum);
            if (controlDefinition != null)
            {
                // Each later tag is fetched through the cache that owns the previous one, not
                // through the scenario's cache.
                model_block modelTag = controlDefinition.TagCacheOwner.GetTagInstance<model_block>(controlDefinition.model.Datum);
                if (modelTag != null)
                {
                    render_model_block block = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
                    if (block != null)
                    {
                        // Example: x bounds -1..1, y -0.5..0.5 and z 0..2 give a box from
                        // (-1,-0.5,0) to (1,0.5,2), with no placement position, rotation or scale
                        // applied.
                        return new BoundingBox(
                            new Vector3(block.compression_info[0].position_bounds_x.lower, block.compression_info[0].position_bounds_y.lower, block.compression_info[0].position_bounds_z.lower),
                            new Vector3(block.compression_info[0].position_bounds_x.upper, block.compression_info[0].position_bounds_y.upper, block.compression_info[0].position_bounds_z.upper));
                    }
                }
            }

            return default(BoundingBox);
        }

        /// <summary>
        /// Resolves the render model the same way as GetBoundingBox and hands it to the base hit
        /// test together with the placement transform; context must be the scenario_block.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            // The out values are set first, so every early false return reports a miss at
            // float.MaxValue distance with no picked context.
            distance = float.MaxValue;
            pickedObjectContext = null;

            scenario_block scenario = (scenario_block)context;

            device_control_block controlDefinition = scenario.TagCacheOwner.GetTagInstance<device_control_block>(scenario.control_palette[type].name.Datum);
            if (controlDefinition == null) return false;

            model_block modelTag = controlDefinition.TagCacheOwner.GetTagInstance<model_block>(controlDefinition.model.Datum);
            if (modelTag == null) return false;

            render_model_block render_model = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
            if (render_model == null) return false;

            // Pitch is negated here just as in DrawFrame, so the tested shape lines up with the
            // drawn one.
            return base.DoHitTestInternal(manager, pickingRay, render_model, object_data.position.ToVector3(), object_data.rotation.yaw, -object_data.rotation.pitch, object_data.rotation.roll,
                out distance, out pickedObjectContext);
        }

        public override void SelectObject(RenderManager manager, object context)
        {
            // Nothing
        }

        /// <summary>
        /// Selection keeps no state in this class, so deselecting always reports success.
        /// </summary>
        public override bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }

        public override bool HandleInput(RenderManager manager, object context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reserves this placement's per-instance slot and prepares the model's graphics; it
        /// returns false only when the model's own initialization fails.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            PrometheusRenderer Prometheus = (PrometheusRenderer)manager;
            // The slot is added before any palette check, so every placement gets a handle even
            // when it has nothing to draw. The new handle is then written into the slot so the
            // data carries its own datum.
            InstanceDataDatum = Prometheus.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            Prometheus.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

            // Missing references are not errors: the placement counts as initialized but has
            // nothing to draw.
            if (type == -1) // no spawn defs at all
                return true;

            device_control_block controlDefinition = Prometheus.ActiveScenario.TagCacheOwner.
                GetTagInstance<device_control_block>(Prometheus.ActiveScenario.control_palette[type].name.Datum);

            if (controlDefinition == null) // invalid spawn def
                return true;

            model_block asModel = controlDefinition.TagCacheOwner.GetTagInstance<model_block>(controlDefinition.model.Datum);
            if (asModel == null)
                return true;

            // A model that is found but fails to set up its graphics is the one case that fails
            // initialization.
            if (!asModel.InitializeGraphics(manager))
                return false;

            return true;
        }

        /// <summary>
        /// Draws the placed model for one render layer; args[0] must be a PrometheusRenderLayer.
        /// Skipped cases return true so the caller does not count them as failures.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer Prometheus = (PrometheusRenderer)manager;
            PrometheusRenderLayer layer = (PrometheusRenderLayer)args[0];

            #region Early Returns

            // Only the solid layer draws these objects; every other layer passes straight through.
            if (layer != PrometheusRenderLayer.Solid)
                return true;

            // An origin BSP of -1 shows the object in every BSP; otherwise it draws only while
            // that BSP is active, so origin 2 with active BSP 0 is skipped.
            if (object_data.object_id.origin_bsp_index != -1 && object_data.object_id.origin_bsp_index != Prometheus.ActiveScenario.ActiveBspIndex)
                return true;

            if (type == -1) // no spawn def to reference
                return true;

            #endregion

            // The chain is resolved again on every frame instead of being kept from
            // InitializeGraphics.
            device_control_block controlDefinition = Prometheus.ActiveScenario.TagCacheOwner.GetTagInstance<device_control_block>(Prometheus.ActiveScenario.control_palette[type].name.Datum);
            if (controlDefinition == null)
                return true;

            model_block asModel = controlDefinition.TagCacheOwner.GetTagInstance<model_block>(controlDefinition.model.Datum);
            if (asModel == null)
                return true;

            // A stored scale of 0 is treated as 1 so the model is not collapsed to a point; a
            // scale of 2.5 is kept as 2.5.
            float scale = (object_data.scale == 0) ? 1 : object_data.scale;

            // Yaw turns about Z, negated pitch about Y and roll about X, in the same order the hit
            // test receives them.
            Matrix rotation = (Matrix.RotationZ(object_data.rotation.yaw) * Matrix.RotationY(-object_data.rotation.pitch) * Matrix.RotationX(object_data.rotation.roll));
            // SharpDX multiplies row vectors, so each vertex is scaled first, then rotated, then
            // moved to the placement position.
            Matrix world = Matrix.Scaling(scale) * rotation * Matrix.Translation(object_data.position.ToVector3());

            // Controls always use the definition's default variant, looked up in the definition's
            // own string id cache.
            string VariantName = controlDefinition.StringIdCache[controlDefinition.default_model_variant];

            // Passes the world matrix, variant and the instance handle from InitializeGraphics to
            // the model, which does the per-frame work; a failure there is passed back to the
            // caller.
            if (!asModel.DoLogicUpdates(Prometheus, layer, world, VariantName, InstanceDataDatum, null))
                return false;

            return true;
        }

        #region Unused
        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            throw new NotImplementedException();
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            throw new NotImplementedException();
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Placement of a crate. It follows the same lookups as the control placement but adds
    /// permutation data that can choose a model variant.
    /// </summary>
    [TagBlockDefinition(0x4C, 0xC8, 0x4C, 0, 4, 1024)]
    public class scenario_crate_block : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// Index into the scenario's crate palette, where -1 means no entry; the bounds, setup and
        /// draw paths test for -1 before indexing.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type")]
        [BlockIndex("scenario_crate_palette_block")]
        public short type = -1;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        [BlockIndex("scenario_object_names_block")]
        public short name = -1;

        [EditorMarkUp(EditorMarkUpFlags.None, "object data")]
        [TagStruct("sobj")]
        public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();

        /// <summary>
        /// Carries the per-placement variant override that DrawFrame reads.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "permutation data")]
        [TagStruct("sper")]
        public scenario_object_permutation_struct_block permutation_data = new scenario_object_permutation_struct_block();

        override public Vector3 Position { get => object_data.position.ToVector3(); set => object_data.position = value; }
        override public Vector3 Rotation { get => object_data.rotation.ToVector3(); set => object_data.rotation = value; }
        override public float Scale { get => object_data.scale; set => object_data.scale = value; }

        /// <summary>
        /// Same bounds rule as the control placement, but resolved through a crate_block
        /// definition.
        /// </summary>
        override public BoundingBox GetBoundingBox(scenario_block scenario)
        {
            if (type == -1) // no spawn def to reference
                return default(BoundingBox);

            // Crate definitions come from the scenario's crate palette; the rest of the chain
            // matches the control placement.
            crate_block spawnDefinition = scenario.TagCacheOwner.GetTagInstance<crate_block>(scenario.crate_palette[type].name.Datum);
            if (spawnDefinition != null)
            {
                model_block modelTag = spawnDefinition.TagCacheOwner.GetTagInstance<model_block>(spawnDefinition.model.Datum);
                if (modelTag != null)
                {
                    render_model_block block = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
                    if (block != null)
                    {
                        return new BoundingBox(
                            new Vector3(block.compression_info[0].position_bounds_x.lower, block.compression_info[0].position_bounds_y.lower, block.compression_info[0].position_bounds_z.lower),
                            new Vector3(block.compression_info[0].position_bounds_x.upper, block.compression_info[0].position_bounds_y.upper, block.compression_info[0].position_bounds_z.upper));
                    }
                }
            }

            return default(BoundingBox);
        }

        /// <summary>
        /// Picks against the crate's render model; context must be the scenario_block that owns the
        /// crate palette.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;

            scenario_block scenario = (scenario_block)context;

            crate_block spawnDefinition = scenario.TagCacheOwner.GetTagInstance<crate_block>(scenario.crate_palette[type].name.Datum);
            if (spawnDefinition == null) return false;

            model_block modelTag = spawnDefinition.TagCacheOwner.GetTagInstance<model_block>(spawnDefinition.model.Datum);
            if (modelTag == null) return false;

            render_model_block render_model = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
            if (render_model == null) return false;

            // Same negated pitch as DrawFrame, so hits line up with the drawn crate.
            return base.DoHitTestInternal(manager, pickingRay, render_model, object_data.position.ToVector3(), object_data.rotation.yaw, -object_data.rotation.pitch, object_data.rotation.roll,
                out distance, out pickedObjectContext);
        }

        public override void SelectObject(RenderManager manager, object context)
        {
            // Nothing
        }

        public override bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }

        public override bool HandleInput(RenderManager manager, object context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reserves the per-instance slot, then prepares the crate model's graphics if the chain
        /// resolves.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            PrometheusRenderer Prometheus = (PrometheusRenderer)manager;
            // The handle is stored before the palette check, so DrawFrame always has one to pass
            // on.
            InstanceDataDatum = Prometheus.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            Prometheus.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

            // An empty type or an unresolved tag leaves the crate initialized with nothing to
            // draw.
            if (type == -1) // no spawn defs at all
                return true;

            crate_block spawnDefinition = Prometheus.ActiveScenario.TagCacheOwner.GetTagInstance<crate_block>(Prometheus.ActiveScenario.crate_palette[type].name.Datum);
            if (spawnDefinition == null) // invalid spawn def
                return true;

            model_block asModel = spawnDefinition.TagCacheOwner.GetTagInstance<model_block>(spawnDefinition.model.Datum);
            if (asModel == null)
                return true;

            if (!asModel.InitializeGraphics(manager))
                return false;

            return true;
        }

        /// <summary>
        /// Draws the crate on the solid layer when its origin BSP is -1 or active; skipped cases
        /// return true.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer Prometheus = (PrometheusRenderer)manager;
            PrometheusRenderLayer layer = (PrometheusRenderLayer)args[0];

            #region Early Returns

            if (layer != PrometheusRenderLayer.Solid)
                return true;

            // Example: origin BSP -1 draws in any active BSP, while origin 1 draws only while BSP
            // 1 is active.
            if (object_data.object_id.origin_bsp_index != -1 && object_data.object_id.origin_bsp_index != Prometheus.ActiveScenario.ActiveBspIndex)
                return true;

            if (type == -1) // no spawn def to reference
                return true;

            #endregion

            crate_block spawnDefinition = Prometheus.ActiveScenario.TagCacheOwner.GetTagInstance<crate_block>(Prometheus.ActiveScenario.crate_palette[type].name.Datum);
            if (spawnDefinition == null)
                return true;

            model_block asModel = spawnDefinition.TagCacheOwner.GetTagInstance<model_block>(spawnDefinition.model.Datum);
            if (asModel == null)
                return true;

            // The variant starts as the definition's default; a nonzero variant_name replaces it
            // and is resolved through the active scenario's string id cache rather than the
            // definition's. A zero id keeps the default.
            string VariantName = spawnDefinition.StringIdCache[spawnDefinition.default_model_variant];
            if (permutation_data.variant_name != 0)
                VariantName = Prometheus.ActiveScenario.StringIdCache[permutation_data.variant_name];


            // Scale 0 is read as 1, so a crate with scale 0 draws at full size.
            float scale = (object_data.scale == 0) ? 1 : object_data.scale;

            Matrix rotation = (Matrix.RotationZ(object_data.rotation.yaw) * Matrix.RotationY(-object_data.rotation.pitch) * Matrix.RotationX(object_data.rotation.roll));
            // Vertices are scaled, then rotated by yaw, negated pitch and roll, then translated.
            Matrix world = Matrix.Scaling(scale) * rotation * Matrix.Translation(object_data.position.ToVector3());

            // The chosen variant and the instance handle from InitializeGraphics go to the model,
            // whose result is returned.
            if (!asModel.DoLogicUpdates(Prometheus, layer, world, VariantName, InstanceDataDatum, null))
                return false;

            return true;
        }

        #region Unused
        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            throw new NotImplementedException();
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            throw new NotImplementedException();
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            throw new NotImplementedException();
        }

        #endregion
    }


    /// <summary>
    /// Placement of equipment in a scenario, with an equipment_block definition taken from the
    /// scenario's equipment palette.
    /// </summary>
    [TagBlockDefinition(0x38, 0x38, 0x38, 2, 4, 0x100)]
    public class scenario_equipment_block : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// Index into the equipment palette, where -1 means no entry; checked before indexing in
        /// bounds, setup and drawing.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type")]
        [BlockIndex("scenario_equipment_palette_block")]
        public short type = -1;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        [BlockIndex("scenario_object_names_block")]
        public short name = -1;

        [EditorMarkUp(EditorMarkUpFlags.None, "object data")]
        [TagStruct("sobj")]
        public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "equipment data")]
        [TagStruct("seqt")]
        public scenario_equipment_datum_struct_block equipment_data = new scenario_equipment_datum_struct_block();

        override public Vector3 Position { get => object_data.position.ToVector3(); set => object_data.position = value; }
        override public Vector3 Rotation { get => object_data.rotation.ToVector3(); set => object_data.rotation = value; }
        override public float Scale { get => object_data.scale; set => object_data.scale = value; }

        /// <summary>
        /// Returns the first compression entry's bounds for the equipment's render model, or a
        /// default box when the chain breaks.
        /// </summary>
        override public BoundingBox GetBoundingBox(scenario_block scenario)
        {
            if (type == -1) // no spawn def to reference
                return default(BoundingBox);

            // The equipment palette entry names the definition, whose model and render model are
            // then fetched through each owning tag cache.
            equipment_block spawnDefinition = scenario.TagCacheOwner.GetTagInstance<equipment_block>(scenario.equipment_palette[type].name.Datum);
            if (spawnDefinition != null)
            {
                model_block modelTag = spawnDefinition.TagCacheOwner.GetTagInstance<model_block>(spawnDefinition.model.Datum);
                if (modelTag != null)
                {
                    render_model_block block = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
                    if (block != null)
                    {
                        return new BoundingBox(
                            new Vector3(block.compression_info[0].position_bounds_x.lower, block.compression_info[0].position_bounds_y.lower, block.compression_info[0].position_bounds_z.lower),
                            new Vector3(block.compression_info[0].position_bounds_x.upper, block.compression_info[0].position_bounds_y.upper, block.compression_info[0].position_bounds_z.upper));
                    }
                }
            }

            return default(BoundingBox);
        }

        /// <summary>
        /// Picks against the equipment's render model; context must be the scenario_block.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;

            scenario_block scenario = (scenario_block)context;

            equipment_block spawnDefinition = scenario.TagCacheOwner.GetTagInstance<equipment_block>(scenario.equipment_palette[type].name.Datum);
            if (spawnDefinition == null) return false;

            model_block modelTag = spawnDefinition.TagCacheOwner.GetTagInstance<model_block>(spawnDefinition.model.Datum);
            if (modelTag == null) return false;

            render_model_block render_model = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
            if (render_model == null) return false;

            // Pitch is negated to match the rotation DrawFrame builds.
            return base.DoHitTestInternal(manager, pickingRay, render_model, object_data.position.ToVector3(), object_data.rotation.yaw, -object_data.rotation.pitch, object_data.rotation.roll,
                out distance, out pickedObjectContext);
        }

        public override void SelectObject(RenderManager manager, object context)
        {
            // Nothing
        }

        public override bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }
        public override bool HandleInput(RenderManager manager, object context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reserves the per-instance slot, then prepares the equipment model's graphics when the
        /// chain resolves.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            PrometheusRenderer Prometheus = (PrometheusRenderer)manager;
            // The handle is added and written back before the palette check, so it exists even
            // when type is -1.
            InstanceDataDatum = Prometheus.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            Prometheus.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

            if (type == -1) // no spawn defs at all
                return true;

            equipment_block spawnDefinition = Prometheus.ActiveScenario.TagCacheOwner.GetTagInstance<equipment_block>
                (Prometheus.ActiveScenario.equipment_palette[type].name.Datum);

            // A broken reference is not a failure; the placement simply has nothing to draw.
            if (spawnDefinition == null) // invalid spawn def
                return true;

            model_block asModel = spawnDefinition.TagCacheOwner.GetTagInstance<model_block>(spawnDefinition.model.Datum);
            if (asModel == null)
                return true;

            if (!asModel.InitializeGraphics(manager))
                return false;

            return true;
        }

        /// <summary>
        /// Draws the equipment model on the solid layer only, using the same BSP and type checks as
        /// the other placements.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer Prometheus = (PrometheusRenderer)manager;
            PrometheusRenderLayer layer = (PrometheusRenderLayer)args[0];

            #region Early Returns

            if (layer != PrometheusRenderLayer.Solid)
                return true;

            // Equipment whose origin BSP is neither -1 nor the active BSP is skipped without
            // error.
            if (object_data.object_id.origin_bsp_index != -1 && object_data.object_id.origin_bsp_index != Prometheus.ActiveScenario.ActiveBspIndex)
                return true;

            if (type == -1) // no spawn def to reference
                return true;

            #endregion

            equipment_block spawnDefinition = Prometheus.ActiveScenario.TagCacheOwner.GetTagInstance<equipment_block>(Prometheus.ActiveScenario.equipment_palette[type].name.Datum);
            if (spawnDefinition == null)
                return true;

            model_block asModel = spawnDefinition.TagCacheOwner.GetTagInstance<model_block>(spawnDefinition.model.Datum);
            if (asModel == null)
                return true;

            // A stored scale of 0 becomes 1; any other value is used as it is.
            float scale = (object_data.scale == 0) ? 1 : object_data.scale;

            Matrix rotation = (Matrix.RotationZ(object_data.rotation.yaw) * Matrix.RotationY(-object_data.rotation.pitch) * Matrix.RotationX(object_data.rotation.roll));
            // Scale, then rotation, then translation to the placement position under SharpDX's
            // row-vector order.
            Matrix world = Matrix.Scaling(scale) * rotation * Matrix.Translation(object_data.position.ToVector3());

            // Equipment always uses the definition's default variant, resolved in the definition's
            // string id cache.
            string VariantName = spawnDefinition.StringIdCache[spawnDefinition.default_model_variant];

            // The model performs the frame update with the instance handle reserved in
            // InitializeGraphics, and its failure is returned.
            if (!asModel.DoLogicUpdates(Prometheus, layer, world, VariantName, InstanceDataDatum, null))
                return false;

            return true;
        }
        #region Unused
        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            throw new NotImplementedException();
        }

        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            throw new NotImplementedException();
        }

        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
