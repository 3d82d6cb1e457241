/*
 * Defines two scenario spawn blocks, player starting points and scenery placements, whose
 * attributed fields describe their tag-block layout and which also act as renderable, pickable
 * objects in a scene. Each type's InitializeGraphics adds an entry to the active scenario's
 * ObjectInstanceDataTable and keeps its handle in InstanceDataDatum, which DrawFrame then reads,
 * so InitializeGraphics must run before DrawFrame. A player spawn finds its render model by a path
 * key chosen with campaign_player_type. A scenery spawn walks from its palette entry to the
 * scenery tag, then its model, then its render model, through the tag cache. Picking hands the
 * model and the spawn's transform to the shared DoHitTestInternal, and bounds come from the render
 * model's first compression_info entry.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
using SharpDX.Direct3D11;
using Mutation.Halo.Rendering;
using Mutation.Halo.Properties;
using Mutation.Halo.Debugging;
using Newtonsoft.Json;
using SharpDX;
using GameToolsDotNet.Rendering.DirectX;
using SharpDX.Mathematics.Interop;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(52, 300, 52, 0, 4, 256)]
    public class scenario_players_block
        : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// Starts as a unit cube around the origin (-0.5 to 0.5 on each axis). InitializeGraphics
        /// replaces it with the model's bounds once it finds the model, and GetBoundingBox returns
        /// whatever it holds at the time.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private BoundingBox boundingBox = new BoundingBox(new Vector3(-0.5f), new Vector3(0.5f));

        [EditorMarkUp(EditorMarkUpFlags.None, "position")]
        public RealPoint3d position;
        /// <summary>
        /// DrawFrame and DoPickingTest pass this value directly as the rotation about Z, and the
        /// Rotation property exposes it as the X component.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "facing", "degrees")]
        public float facing;
        /// <summary>
        /// DrawFrame casts this to short and uses it as an index into the team colour table, so
        /// green__delta (3) reads team_colors[3] and neutral (8) reads team_colors[8].
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "team designator")]
        public e_team_designator team_designator;
        public enum e_team_designator : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "Red (Alpha)")]
            red__alpha = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "Blue (Bravo)")]
            blue__bravo = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "Yellow (Charlie)")]
            yellow__charlie = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "Green (Delta)")]
            green__delta = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "Purple (Echo)")]
            purple__echo = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "Orange (Foxtrot)")]
            orange__foxtrot = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "Brown (Golf)")]
            brown__golf = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "Pink (Hotel)")]
            pink__hotel = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "Neutral")]
            neutral = 8,
        }
        /// <summary>
        /// Six padding bytes that keep the serialized field offsets in line. The array length
        /// matches the size given in the attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 6)]
        public byte[] _padding0 = new byte[6];
        /// <summary>
        /// DrawFrame draws this spawn only when the value equals the active BSP index. The default
        /// of -1 is therefore skipped whenever a real BSP index is active.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "bsp index")]
        [BlockIndex("scenario_structure_bsp_reference_block")]
        public short bsp_index = -1;
        /// <summary>
        /// The four game-type slots share one enum, so each slot can hold any single mode or one of
        /// the "all" groupings.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type 0")]
        public e_type_0 type_0;
        [EditorMarkUp(EditorMarkUpFlags.None, "type 1")]
        public e_type_0 type_1;
        [EditorMarkUp(EditorMarkUpFlags.None, "type 2")]
        public e_type_0 type_2;
        [EditorMarkUp(EditorMarkUpFlags.None, "type 3")]
        public e_type_0 type_3;
        public enum e_type_0 : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "ctf")]
            ctf = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "slayer")]
            slayer = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "oddball")]
            oddball = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "king of the hill")]
            king_of_the_hill = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "race")]
            race = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "headhunter")]
            headhunter = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "juggernaut")]
            juggernaut = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "territories")]
            territories = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "stub")]
            stub = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "ignored3")]
            ignored3 = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "ignored4")]
            ignored4 = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "all games")]
            all_games = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "all except ctf")]
            all_except_ctf = 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "all except race & ctf")]
            all_except_race___ctf = 14,
        }
        /// <summary>
        /// These four spawn-type slots share one enum, like the four game-type slots above.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "spawn type 0")]
        public e_spawn_type_0 spawn_type_0;
        [EditorMarkUp(EditorMarkUpFlags.None, "spawn type 1")]
        public e_spawn_type_0 spawn_type_1;
        [EditorMarkUp(EditorMarkUpFlags.None, "spawn type 2")]
        public e_spawn_type_0 spawn_type_2;
        [EditorMarkUp(EditorMarkUpFlags.None, "spawn type 3")]
        public e_spawn_type_0 spawn_type_3;
        public enum e_spawn_type_0 : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "both")]
            both = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "initial spawn only")]
            initial_spawn_only = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "respawn only")]
            respawn_only = 2,
        }
        /// <summary>
        /// Cast to short and used as an index into PlayerModels, which has four entries.
        /// masterchief (0) and chief_multiplayer (2) resolve to the masterchief model, and dervish
        /// (1) and elite_multiplayer (3) resolve to the elite model.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign player type")]
        public e_campaign_player_type campaign_player_type;
        public enum e_campaign_player_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "masterchief")]
            masterchief = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "dervish")]
            dervish = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "chief multiplayer")]
            chief_multiplayer = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "elite multiplayer")]
            elite_multiplayer = 3,
        }
        /// <summary>
        /// Two string_id fields without editor markup, initialised to zero.
        /// </summary>
        public string_id _noNameField1 = (string_id)0;
        public string_id _noNameField2 = (string_id)0;

        // IRENDERABLE

        static string[] PlayerModels = new string[]
        {
            @"objects\characters\masterchief\masterchief.render_model",
            @"objects\characters\elite\elite.render_model",
            @"objects\characters\masterchief\masterchief.render_model",
            @"objects\characters\elite\elite.render_model"
        };

        public override Vector3 Position { get => position.ToVector3(); set => position = value; }
        /// <summary>
        /// Only facing is stored. Setting Rotation keeps value.X and drops Y and Z, and reading it
        /// returns zero for both.
        /// </summary>
        public override Vector3 Rotation { get => new Vector3(facing, 0.0f, 0.0f); set => facing = value.X; }
        /// <summary>
        /// Player spawns have a fixed scale of 1, and assigning Scale throws NotSupportedException.
        /// </summary>
        public override float Scale { get => 1.0f; set => throw new NotSupportedException(); }

        /// <summary>
        /// Returns the cached box, which is the unit cube until InitializeGraphics has loaded the
        /// model and the model's bounds afterwards.
        /// </summary>
        public override BoundingBox GetBoundingBox(scenario_block scenario)
        {
            return boundingBox;
        }

        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            // These defaults are what a caller receives when the method returns false before any
            // hit test runs.
            distance = float.MaxValue;
            pickedObjectContext = null;

            // The context must be a scenario_block, or the cast throws InvalidCastException.
            var scenario = (scenario_block)context;

            // The model is looked up by its path key rather than through the tag cache. If it is
            // not available as a resource, the spawn cannot be picked.
            var model = manager.GetResourceFromKey<render_model_block>(PlayerModels[(short)campaign_player_type]);
            if (model == null)
                return false;

            // Only yaw comes from facing, and pitch and roll are passed as zero, which matches the
            // Z-only rotation used in DrawFrame.
            return DoHitTestInternal(manager, pickingRay, model, position.ToVector3(), facing, 0.0f, 0.0f, out distance, out pickedObjectContext);
        }

        public override void SelectObject(RenderManager manager, object context)
        {
            
        }

        public override bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }


        /// <summary>
        /// The manager must be a PrometheusRenderer. The instance-data slot is allocated before the
        /// model lookup, so the spawn gets a handle even when no model is found.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            var renderer = (PrometheusRenderer)manager;

            InstanceDataDatum = renderer.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            // Writes the new handle back into the entry so that the entry carries its own datum.
            renderer.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

            var instanceData = renderer.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum];
            // Fills the four change colours with fixed starting values. DrawFrame's logic-update
            // pass overwrites them when multiplayer globals are available.
            instanceData.LightingData.ObjectChangeColors[0] = new Vector3(0.4588235f, 0.5215687f, 0.3137255f);
            instanceData.LightingData.ObjectChangeColors[1] = new Vector3(0.3333333f, 0.3803922f, 0.2274510f);
            instanceData.LightingData.ObjectChangeColors[2] = new Vector3(0.3333333f, 0.3803922f, 0.2274510f);
            instanceData.LightingData.ObjectChangeColors[3] = new Vector3(0.3333333f, 0.3803922f, 0.2274510f);

            var model = manager.GetResourceFromKey<render_model_block>(PlayerModels[(short)campaign_player_type]);
            // A missing model is not treated as a failure. The spawn keeps the unit-cube bounds
            // and simply draws nothing.
            if (model == null)
                return true;

            // Only a failure inside the model's own graphics setup makes this method return false.
            if (!model.InitializeGraphics(manager))
                return false;

            model.SetLevelOfDetail(RenderModelPermutationLod.High);

            // Takes the lower and upper position bounds on x, y and z from compression_info[0].
            // These become the spawn's box for GetBoundingBox.
            boundingBox = new BoundingBox(
                new Vector3(model.compression_info[0].position_bounds_x.lower, model.compression_info[0].position_bounds_y.lower, model.compression_info[0].position_bounds_z.lower),
                new Vector3(model.compression_info[0].position_bounds_x.upper, model.compression_info[0].position_bounds_y.upper, model.compression_info[0].position_bounds_z.upper));

            return true;
        }

        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            var renderer = (PrometheusRenderer)manager;
            // args[0] must be a PrometheusRenderLayer value, and each call handles only that
            // single layer.
            var layout = (PrometheusRenderLayer)args[0];

            if (bsp_index != renderer.ActiveScenario.ActiveBspIndex)
                return true;

            // The logic-update layer only refreshes the team colour and never draws. Drawing
            // happens on the other layers.
            if (layout == PrometheusRenderLayer.logic_updates)
            {
                // Requires at least one universal entry and reads only the first one. With no
                // multiplayer globals, the starting colours from InitializeGraphics stay in place.
                if(renderer.MultiplayerGlobals != null && renderer.MultiplayerGlobals.universal.Count > 0)
                {
                    var instanceData = renderer.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum];
                    // Copies one team colour into all four change-colour slots, so the whole model
                    // takes that single colour.
                    instanceData.LightingData.ObjectChangeColors[0] = renderer.MultiplayerGlobals.universal[0].team_colors[(short)team_designator].color.ToVector3();
                    instanceData.LightingData.ObjectChangeColors[1] = instanceData.LightingData.ObjectChangeColors[0];
                    instanceData.LightingData.ObjectChangeColors[2] = instanceData.LightingData.ObjectChangeColors[0];
                    instanceData.LightingData.ObjectChangeColors[3] = instanceData.LightingData.ObjectChangeColors[0];
                }

                return true;
            }


            var model = manager.GetResourceFromKey<render_model_block>(PlayerModels[(short)campaign_player_type]);
            if (model == null)
                return true;

            // Multiplying by Identity leaves RotationZ unchanged. With SharpDX row-vector
            // matrices, the rotation is applied first and the translation second.
            var matrixScale = SharpDX.Matrix.Identity * SharpDX.Matrix.RotationZ(facing);
            var objectMatrix = matrixScale * SharpDX.Matrix.Translation(position.ToVector3());

            // Passing InstanceDataDatum lets the model draw with this spawn's change colours.
            return model.DrawFrame(manager, objectMatrix, layout, InstanceDataDatum);
        }
        // IRENDERABLE!
    }

    /// <summary>
    /// Scenery placement. The type field picks a palette entry, which leads to the scenery tag, its
    /// model and its render model for bounds, picking and drawing.
    /// </summary>
    [TagBlockDefinition(92, 216, 96, 4, 4, 2000)]
    public class scenario_scenery_block
        : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// Index into the scenery palette, where -1 means none. InitializeGraphics and DrawFrame
        /// reset an index that is at or beyond the palette count to -1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type")]
        [BlockIndex("scenario_scenery_palette_block")]
        public short type = -1;
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name")]
        [BlockIndex("scenario_object_names_block")]
        public short name = -1;
        /// <summary>
        /// Holds the position, rotation, scale and object id that the transform properties, picking
        /// and DrawFrame all read.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "object data")]
        [TagStruct("sobj")]
        public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();
        /// <summary>
        /// A non-zero variant_name here replaces the scenery's default model variant in DrawFrame.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "permutation data")]
        [TagStruct("sper")]
        public scenario_object_permutation_struct_block permutation_data = new scenario_object_permutation_struct_block();
        [EditorMarkUp(EditorMarkUpFlags.None, "scenery data")]
        [TagStruct("sct3")]
        public scenario_scenery_datum_struct_v4_block scenery_data = new scenario_scenery_datum_struct_v4_block();


        public override Vector3 Position { get => object_data.position.ToVector3(); set => object_data.position = value; }
        public override Vector3 Rotation { get => object_data.rotation.ToVector3(); set => object_data.rotation = value; }
        public override float Scale { get => object_data.scale; set => object_data.scale = value; }

        /// <summary>
        /// Every unresolved step returns an empty default box: no palette entry, a missing scenery
        /// tag, a missing model or a missing render model.
        /// </summary>
        public override BoundingBox GetBoundingBox(scenario_block scenario)
        {
            if (type == -1)
                return new BoundingBox();

            var scenery = scenario.TagCacheOwner.GetTagInstance<scenery_block>(scenario.scenery_palette[type].name.Datum);
            if (scenery != null)
            {
                var model = scenery.TagCacheOwner.GetTagInstance<model_block>(scenery.model.Datum);
                if (model != null)
                {
                    var render_model_block = model.TagCacheOwner.GetTagInstance<render_model_block>(model.render_model.Datum);
                    if (render_model_block != null)
                    {
                        return new BoundingBox(
                            new Vector3(render_model_block.compression_info[0].position_bounds_x.lower, render_model_block.compression_info[0].position_bounds_y.lower, render_model_block.compression_info[0].position_bounds_z.lower),
                            new Vector3(render_model_block.compression_info[0].position_bounds_x.upper, render_model_block.compression_info[0].position_bounds_y.upper, render_model_block.compression_info[0].position_bounds_z.upper));
                    }
                }
            }
            return new BoundingBox();
        }
        /// <summary>
        /// Resolves the same chain as GetBoundingBox. Any tag that does not resolve makes the spawn
        /// unpickable, with distance left at float.MaxValue.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;

            var scenario = (scenario_block)context;

            var scenery = scenario.TagCacheOwner.GetTagInstance<scenery_block>(scenario.scenery_palette[type].name.Datum);
            if (scenery == null)
                return false;

            var model = scenery.TagCacheOwner.GetTagInstance<model_block>(scenery.model.Datum);
            if (model == null)
                return false;

            var render_model_block = model.TagCacheOwner.GetTagInstance<render_model_block>(model.render_model.Datum);
            if (render_model_block == null)
                return false;

            // Pitch is negated, matching the RotationY(-pitch) in DrawFrame, so the picked shape
            // lines up with the drawn one.
            return DoHitTestInternal(manager, pickingRay, render_model_block, object_data.position.ToVector3(), object_data.rotation.yaw, -object_data.rotation.pitch, object_data.rotation.roll, out distance, out pickedObjectContext);
        }

        public override void SelectObject(RenderManager manager, object context)
        {

        }

        public override bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }


        /// <summary>
        /// Allocates the instance-data slot before checking type, so even a spawn with no palette
        /// entry holds a valid InstanceDataDatum.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            var renderer = (PrometheusRenderer)manager;

            InstanceDataDatum = renderer.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            renderer.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

            if (type == -1)
                return true;

            // An out-of-range palette index is logged and the field is set to -1 permanently.
            // Later calls then take the type == -1 early return.
            if (type >= renderer.ActiveScenario.scenery_palette.Count)
            {
                DebugLog.WriteLine(DebugLogLevel.Error, "scenario scenery spawn has invalid palette index, resetting to NONE");
                type = -1;
                return true;
            }

            var scenery = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<object_block>(renderer.ActiveScenario.scenery_palette[type].name.Datum);
            if (scenery == null)
                return true;

            var model = scenery.TagCacheOwner.GetTagInstance<model_block>(scenery.model.Datum);
            if (model == null)
                return true;

            // Only a failure in the model's own setup is reported as false. Missing tags leave the
            // spawn initialised but not drawn.
            if(!model.InitializeGraphics(manager))
                return false;

            return true;
        }

        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            var renderer = (PrometheusRenderer)manager;
            var layout = (PrometheusRenderLayer)args[0];

            // Scenery does all its rendering work on the logic-update layer, the opposite of
            // player spawns, and returns at once for every other layer.
            if (layout != PrometheusRenderLayer.logic_updates)
                return true;

            // An origin_bsp_index of -1 shows the scenery under every BSP. Any other value must
            // match the active BSP index.
            if (object_data.object_id.origin_bsp_index != -1 && object_data.object_id.origin_bsp_index != renderer.ActiveScenario.ActiveBspIndex)
                return true;

            if (type == -1)
                return true;

            if (type >= renderer.ActiveScenario.scenery_palette.Count)
            {
                DebugLog.WriteLine(DebugLogLevel.Error, "scenario scenery spawn has invalid palette index, resetting to NONE");
                type = -1;
                return true;
            }

            var scenery = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<object_block>(renderer.ActiveScenario.scenery_palette[type].name.Datum);
            if (scenery == null)
                return true;

            var model = scenery.TagCacheOwner.GetTagInstance<model_block>(scenery.model.Datum);
            if (model == null)
                return true;

            // The variant name defaults to the scenery tag's own variant, resolved through that
            // tag's string cache. A non-zero permutation variant is resolved through the
            // scenario's string cache instead.
            var defaultModelVariant = scenery.StringIdCache[scenery.default_model_variant];
            if(permutation_data.variant_name != (string_id)0)
                defaultModelVariant = renderer.ActiveScenario.StringIdCache[permutation_data.variant_name];


            // A stored scale of zero is drawn as 1. For example, an unset 0.0 draws at full size
            // and 2.0 draws at double size.
            float scale = object_data.scale == 0.0f ? 1.0f : object_data.scale;

            // With SharpDX row vectors, yaw about Z is applied first, then the negated pitch about
            // Y, then roll about X.
            var matrixRotate = Matrix.RotationZ(object_data.rotation.yaw) * Matrix.RotationY(-object_data.rotation.pitch) * Matrix.RotationX(object_data.rotation.roll);
            // Scaling comes before the rotation and translation is applied last, so the scale acts
            // around the object's own origin.
            var matrixScale = Matrix.Scaling(scale) * matrixRotate;
            var objectMatrix = matrixScale * Matrix.Translation(object_data.position.ToVector3());


            // The object matrix, chosen variant and instance handle go to the model's logic-update
            // path, with null as the final argument.
            return model.DoLogicUpdates(renderer, layout, objectMatrix, defaultModelVariant, InstanceDataDatum, null);
        }
        // IRENDERABLE!
    }

}
