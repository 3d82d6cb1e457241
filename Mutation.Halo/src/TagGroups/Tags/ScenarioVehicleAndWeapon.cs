/*
 * Vehicle and weapon placements in a scenario are defined as tag blocks and are made drawable and
 * pickable in the renderer. Both classes follow the same chain: the palette entry at index type
 * gives a vehicle or weapon tag, its model reference gives a model tag, and that model's render
 * model supplies bounds and hit-test geometry. The placement transform lives in object_data, which
 * the Position, Rotation and Scale overrides read and write. InitializeGraphics must run before
 * DrawFrame, because it creates the per-instance slot that DrawFrame passes to the model.
 */
using System;

using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.Rendering;

using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.Interfaces;

using SharpDX.Mathematics;
using DirectX = GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The fields are read and written in declaration order, after those of the ScenarioSpawn base;
	/// properties and methods are not serialized.
	/// </summary>
	[TagBlockDefinition(84, 0xD0, 84, 0x2, 0x4, 0x100)]
    public class scenario_vehicle_block : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// This is an index into the scenario's vehicle_palette, and -1 by default. GetBoundingBox,
        /// InitializeGraphics and DrawFrame return early on -1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, @"type", @"", @"", @"")]
        [BlockIndex(@"scenario_vehicle_palette_block", null, null)]
        public short type = -1;

        /// <summary>
        /// This is an index into the scenario's object names block, and -1 by default.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, @"name", @"", @"", @"")]
        [BlockIndex(@"scenario_object_names_block", null, null)]
        public short name = -1;

        /// <summary>
        /// The three tag structs are created by their initializers, so TagGroups.InitializeTagBlock
        /// can recurse into them without meeting null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, @"object data", @"", @"", @"")]
        [TagStruct(@"sobj")]
        public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, @"permutation data", @"", @"", @"")]
        [TagStruct(@"sper")]
        public scenario_object_permutation_struct_block permutation_data = new scenario_object_permutation_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, @"unit data", @"", @"", @"")]
        [TagStruct(@"sunt")]
        public scenario_unit_struct_block unit_data = new scenario_unit_struct_block();

        

        /// <summary>
        /// A write goes straight into object_data.position through its conversion from Vector3, so
        /// moving the spawn changes what gets serialized.
        /// </summary>
        public override SharpDX.Vector3 Position
        {
            get
            {
                return object_data.position.ToVector3();
            }
            set
            {
                object_data.position = value;
            }
        }
        /// <summary>
        /// DrawFrame and DoPickingTest do not use this vector; they read yaw, pitch and roll from
        /// object_data.rotation directly, with pitch negated.
        /// </summary>
        public override SharpDX.Vector3 Rotation
        {
            get
            {
                return object_data.rotation.ToVector3();
            }
            set
            {
                object_data.rotation = value;
            }
        }
        /// <summary>
        /// The stored value is returned as it is, even 0, which DrawFrame draws as 1.
        /// </summary>
        public override float Scale
        {
            get
            {
                return object_data.scale;
            }
            set
            {
                object_data.scale = value;
            }
        }

        /// <summary>
        /// The box runs from the lower to the upper position bounds in the render model's first
        /// compression_info entry. An empty box is returned when type is -1 or any tag in the chain
        /// is missing. Example: x bounds -1..2, y 0..1 and z 0..3 give min (-1,0,0) and max
        /// (2,1,3). The index type must be in range for vehicle_palette, and compression_info must
        /// hold an entry.
        /// </summary>
        public override SharpDX.BoundingBox GetBoundingBox(scenario_block scenario)
        {
            if (type == -1)
                return new SharpDX.BoundingBox();

            vehicle_block vehicleTag = scenario.TagCacheOwner.GetTagInstance<vehicle_block>(scenario.vehicle_palette[type].name.Datum);
            if(vehicleTag != null)
            {
                model_block modelTag = vehicleTag.TagCacheOwner.GetTagInstance<model_block>(vehicleTag.model.Datum);
                if(modelTag != null)
                {
                    render_model_block renderModelTag = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
                    if(renderModelTag != null)
                    {
                        return new SharpDX.BoundingBox(new SharpDX.Vector3(renderModelTag.compression_info[0].position_bounds_x.lower, renderModelTag.compression_info[0].position_bounds_y.lower, renderModelTag.compression_info[0].position_bounds_z.lower),
                            new SharpDX.Vector3(renderModelTag.compression_info[0].position_bounds_x.upper, renderModelTag.compression_info[0].position_bounds_y.upper, renderModelTag.compression_info[0].position_bounds_z.upper));
                    }
                }
            }
            return new SharpDX.BoundingBox();
        }
        /// <summary>
        /// context must be the scenario_block. The outputs are set first, so every early false
        /// leaves them defined as float.MaxValue and null. The hit test gets the same angles
        /// DrawFrame uses: yaw, negated pitch and roll.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, SharpDX.Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;
            scenario_block scenario = (scenario_block)context;

            vehicle_block vehicleTag = scenario.TagCacheOwner.GetTagInstance<vehicle_block>(scenario.vehicle_palette[type].name.Datum);
            if (vehicleTag == null)
                return false;
            model_block modelTag = vehicleTag.TagCacheOwner.GetTagInstance<model_block>(vehicleTag.model.Datum);
            if (modelTag == null)
                return false;
            render_model_block renderModelTag = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
            if (renderModelTag == null)
                return false;

            return DoHitTestInternal(manager, pickingRay, renderModelTag, object_data.position.ToVector3(), 
                object_data.rotation.yaw, -object_data.rotation.pitch, object_data.rotation.roll, 
                out distance, out pickedObjectContext);
        }

        /// <summary>
        /// Selecting keeps no per-object state, and deselecting always reports success.
        /// </summary>
        public override void SelectObject(RenderManager manager, object context)
        {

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
        /// The instance slot is added before any early return, so each call creates one even when
        /// type is -1 or a tag is missing. The slot's Datum is set to its own index. Missing tags
        /// count as success; only a failing model InitializeGraphics returns false.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;

            InstanceDataDatum = renderer.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            renderer.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

            if (type == -1)
                return true;

            vehicle_block vehicleTag = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<vehicle_block>(renderer.ActiveScenario.vehicle_palette[type].name.Datum);
            if (vehicleTag == null)
                return true;
            model_block modelTag = vehicleTag.TagCacheOwner.GetTagInstance<model_block>(vehicleTag.model.Datum);
            if (modelTag == null)
                return true;

            if (!modelTag.InitializeGraphics(manager))
                return false;

            return true;
        }

        /// <summary>
        /// args[0] must be a PrometheusRenderLayer, and only the Main layer draws. An
        /// origin_bsp_index of -1 draws in every BSP, while any other value draws only when it
        /// equals ActiveBspIndex.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;
            PrometheusRenderLayer layer = (PrometheusRenderLayer)args[0];

            if (layer != PrometheusRenderLayer.Main)
                return true;

            if ((object_data.object_id.origin_bsp_index != -1) && (object_data.object_id.origin_bsp_index != renderer.ActiveScenario.ActiveBspIndex))
                return true;

            if (type == -1)
                return true;

            // Pull vehicle tag
            vehicle_block vehicleTag = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<vehicle_block>(renderer.ActiveScenario.vehicle_palette[type].name.Datum);
            if (vehicleTag == null)
                return true;

            {
                // Pull model tag
                model_block modelTag = vehicleTag.TagCacheOwner.GetTagInstance<model_block>(vehicleTag.model.Datum);
                if (modelTag == null)
                    return true;

                // The default variant is looked up in the vehicle tag's own string cache. A
                // nonzero variant_name is stored in the scenario placement, so it is looked up in
                // the scenario's cache.
                string variantName = vehicleTag.StringIdCache[vehicleTag.default_model_variant];
                if (permutation_data.variant_name != 0)
                    variantName = renderer.ActiveScenario.StringIdCache[permutation_data.variant_name];

                // The world matrix applies scale, then rotation (yaw about Z, negated pitch about
                // Y, roll about X), then translation, in SharpDX row-vector order. Example: scale
                // 0, zero angles and position (1,2,3) give an unscaled object moved by (1,2,3).
                float scale = object_data.scale == 0 ? 1 : object_data.scale;
                SharpDX.Matrix rotation = (SharpDX.Matrix.RotationZ(object_data.rotation.yaw) * SharpDX.Matrix.RotationY(-object_data.rotation.pitch)) * SharpDX.Matrix.RotationX(object_data.rotation.roll);
                SharpDX.Matrix transformMatrix = (SharpDX.Matrix.Scaling(scale) * rotation) * SharpDX.Matrix.Translation(object_data.position.ToVector3());

                // The model draws with the chosen variant and this placement's slot from
                // InitializeGraphics, and its result becomes DrawFrame's result.
                return modelTag.DoLogicUpdates(renderer, layer, transformMatrix, variantName, InstanceDataDatum);
            }
        }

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
    }
    
    /// <summary>
    /// The layout and drawing are the same as scenario_vehicle_block, but with weapon_palette,
    /// weapon_block and a trailing weapon_data struct; the local named vehicleTag holds the weapon
    /// tag.
    /// </summary>
    [TagBlockDefinition(84, 0xD0, 84, 0x2, 0x4, 0x80)]
    public class scenario_weapon_block : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// This is an index into the scenario's weapon_palette, and -1 by default; GetBoundingBox,
        /// InitializeGraphics and DrawFrame return early on -1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, @"type", @"", @"", @"")]
        [BlockIndex(@"scenario_weapon_palette_block", null, null)]
        public short type = -1;

        [EditorMarkUp(EditorMarkUpFlags.BlockName, @"name", @"", @"", @"")]
        [BlockIndex(@"scenario_object_names_block", null, null)]
        public short name = -1;

        [EditorMarkUp(EditorMarkUpFlags.None, @"object data", @"", @"", @"")]
        [TagStruct(@"sobj")]
        public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, @"permutation data", @"", @"", @"")]
        [TagStruct(@"sper")]
        public scenario_object_permutation_struct_block permutation_data = new scenario_object_permutation_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, @"weapon data", @"", @"", @"")]
        [TagStruct(@"swpt")]
        public scenario_weapon_datum_struct_block weapon_data = new scenario_weapon_datum_struct_block();

        public override SharpDX.Vector3 Position
        {
            get
            {
                return object_data.position.ToVector3();
            }
            set
            {
                object_data.position = value;
            }
        }
        public override SharpDX.Vector3 Rotation
        {
            get
            {
                return object_data.rotation.ToVector3();
            }
            set
            {
                object_data.rotation = value;
            }
        }
        public override float Scale
        {
            get
            {
                return object_data.scale;
            }
            set
            {
                object_data.scale = value;
            }
        }

        /// <summary>
        /// The bounds come from the weapon's render model, first compression_info entry, lower to
        /// upper corner. An empty box is returned when type is -1 or a tag in the chain is missing.
        /// </summary>
        public override SharpDX.BoundingBox GetBoundingBox(scenario_block scenario)
        {
            if (type == -1)
                return new SharpDX.BoundingBox();

            weapon_block vehicleTag = scenario.TagCacheOwner.GetTagInstance<weapon_block>(scenario.weapon_palette[type].name.Datum);
            if (vehicleTag != null)
            {
                model_block modelTag = vehicleTag.TagCacheOwner.GetTagInstance<model_block>(vehicleTag.model.Datum);
                if (modelTag != null)
                {
                    render_model_block renderModelTag = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
                    if (renderModelTag != null)
                    {
                        return new SharpDX.BoundingBox(new SharpDX.Vector3(renderModelTag.compression_info[0].position_bounds_x.lower, renderModelTag.compression_info[0].position_bounds_y.lower, renderModelTag.compression_info[0].position_bounds_z.lower),
                            new SharpDX.Vector3(renderModelTag.compression_info[0].position_bounds_x.upper, renderModelTag.compression_info[0].position_bounds_y.upper, renderModelTag.compression_info[0].position_bounds_z.upper));
                    }
                }
            }
            return new SharpDX.BoundingBox();
        }
        /// <summary>
        /// context must be the scenario_block. The outputs are defined before any early false, and
        /// the angles match DrawFrame, with pitch negated.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, SharpDX.Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;
            scenario_block scenario = (scenario_block)context;

            weapon_block vehicleTag = scenario.TagCacheOwner.GetTagInstance<weapon_block>(scenario.weapon_palette[type].name.Datum);
            if (vehicleTag == null)
                return false;
            model_block modelTag = vehicleTag.TagCacheOwner.GetTagInstance<model_block>(vehicleTag.model.Datum);
            if (modelTag == null)
                return false;
            render_model_block renderModelTag = modelTag.TagCacheOwner.GetTagInstance<render_model_block>(modelTag.render_model.Datum);
            if (renderModelTag == null)
                return false;

            return DoHitTestInternal(manager, pickingRay, renderModelTag, object_data.position.ToVector3(),
                object_data.rotation.yaw, -object_data.rotation.pitch, object_data.rotation.roll,
                out distance, out pickedObjectContext);
        }

        public override void SelectObject(RenderManager manager, object context)
        {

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
        /// The instance slot is created before the early returns. Missing tags return true; only a
        /// failing model InitializeGraphics returns false.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;

            InstanceDataDatum = renderer.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            renderer.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

            if (type == -1)
                return true;

            weapon_block vehicleTag = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<weapon_block>(renderer.ActiveScenario.weapon_palette[type].name.Datum);
            if (vehicleTag == null)
                return true;
            model_block modelTag = vehicleTag.TagCacheOwner.GetTagInstance<model_block>(vehicleTag.model.Datum);

            if (modelTag == null)
                return true;

            if (!modelTag.InitializeGraphics(manager))
                return false;


            return true;
        }

        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;
            PrometheusRenderLayer layer = (PrometheusRenderLayer)args[0];

            if (layer != PrometheusRenderLayer.Main)
                return true;

            // As for vehicles, -1 draws in every BSP, and any other index must equal
            // ActiveBspIndex.
            if ((object_data.object_id.origin_bsp_index != -1) && (object_data.object_id.origin_bsp_index != renderer.ActiveScenario.ActiveBspIndex))
                return true;

            if (type == -1)
                return true;

            // Pull weapon tag
            weapon_block vehicleTag = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<weapon_block>(renderer.ActiveScenario.weapon_palette[type].name.Datum);
            if (vehicleTag == null)
                return true;

            {
                // Pull model tag
                model_block modelTag = vehicleTag.TagCacheOwner.GetTagInstance<model_block>(vehicleTag.model.Datum);
                if (modelTag == null)
                    return true;

                // The matrix is scale (0 drawn as 1), then rotation Z-yaw, Y-negated-pitch,
                // X-roll, then translation to the stored position.
                float scale = object_data.scale == 0 ? 1 : object_data.scale;
                SharpDX.Matrix rotation = (SharpDX.Matrix.RotationZ(object_data.rotation.yaw) * SharpDX.Matrix.RotationY(-object_data.rotation.pitch)) * SharpDX.Matrix.RotationX(object_data.rotation.roll);
                SharpDX.Matrix transformMatrix = (SharpDX.Matrix.Scaling(scale) * rotation) * SharpDX.Matrix.Translation(object_data.position.ToVector3());

                // The weapon tag's default variant is resolved through the weapon's own string
                // cache, and a nonzero variant_name is resolved through the scenario's.
                string variantName = vehicleTag.StringIdCache[vehicleTag.default_model_variant];
                if (permutation_data.variant_name != 0)
                    variantName = renderer.ActiveScenario.StringIdCache[permutation_data.variant_name];

                return modelTag.DoLogicUpdates(renderer, layer, transformMatrix, variantName, InstanceDataDatum);
            }
        }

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
    }
}
