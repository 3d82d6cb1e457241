/*
 * Keeps a table of scenario spawn categories and maps each one to its spawn type, palette, tag
 * group filter, block class and field path. A category packs its spawn type and palette into a
 * single 16-bit datum. The static helpers use that datum to reach the matching block list or
 * palette inside a scenario_block, and they can find a category from a block's runtime type, from
 * a datum or from a palette. The biped spawn block follows its palette entry through the tag
 * cache, from biped to model to render model, to get bounds, answer picks, set up instance data
 * and draw. The abstract base class holds the runtime datums and a shared ray-versus-box hit test
 * that the concrete spawns call.
 */
using System;

using System.Windows.Forms;
using Newtonsoft.Json;

using System.Drawing.Design;



using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Rendering.UI.Utilities;
using Mutation.Halo.TagGroups.Attributes;


using GameToolsDotNet.Rendering.Interfaces;
using SharpDX;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using SharpDX.Direct3D11;

using GameToolsDotNet.Bitmaps;
using SharpDX.DXGI;


using GameToolsDotNet;

using SharpDX.Mathematics.Interop;
using Ionic.Zlib;
using SharpDX.D3DCompiler;
using System.Runtime.CompilerServices;

#pragma warning disable 1591
namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Describes one spawn category and is immutable after construction. SpawnTypeDatum is derived
    /// from SpawnType and PaletteType, so the two can never disagree.
    /// </summary>
    public class ScenarioSpawnCategoryInfo
    {
        public string Name { get; private set; }
        public string Id { get; private set; }
        public ScenarioSpawnType SpawnType { get; private set; }
        public ScenarioSpawnPalette PaletteType { get; private set; }
        /// <summary>
        /// TagGroup filter for the palette's tag references. The non-palette categories pass
        /// TagClass.None.
        /// </summary>
        public GroupTag TagTypeFilter { get; private set; }
        public Type BlockType { get; private set; }
        /// <summary>
        /// Path from the scenario root to one element of this category. "[?]" stands for any index,
        /// and "-&gt;" descends into a nested block.
        /// </summary>
        public FieldScopeTrail FieldTrail { get; private set; }
        public ushort SpawnTypeDatum { get; private set; }

        public ScenarioSpawnCategoryInfo(string name, string id, ScenarioSpawnType spawnType, ScenarioSpawnPalette paletteType, GroupTag filter, Type blockType, FieldScopeTrail fieldTrail)
        {
            Name = name;
            Id = id;
            SpawnType = spawnType;
            PaletteType = paletteType;
            TagTypeFilter = filter;
            BlockType = blockType;
            FieldTrail = fieldTrail;

            // Calls a pure static helper on ScenarioSpawnInfo. This is safe even while
            // ScenarioSpawnInfo's own static fields are being built by these constructors.
            SpawnTypeDatum = ScenarioSpawnInfo.GetSpawnCategoryDatum(spawnType, paletteType);
        }
    }

    public class ScenarioSpawnInfo
    {
        public readonly static ScenarioSpawnCategoryInfo BipedsSpawnInfo = new ScenarioSpawnCategoryInfo("Bipeds", "bipeds", ScenarioSpawnType.Palette, ScenarioSpawnPalette.biped, TagClass.bipd, typeof(scenario_biped_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "bipeds[?]"));
        public readonly static ScenarioSpawnCategoryInfo ControlsSpawnInfo = new ScenarioSpawnCategoryInfo("Controls", "controls", ScenarioSpawnType.Palette, ScenarioSpawnPalette.control, TagClass.ctrl, typeof(scenario_control_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "controls[?]"));
        public readonly static ScenarioSpawnCategoryInfo CratesSpawnInfo= new ScenarioSpawnCategoryInfo("Crates", "crates", ScenarioSpawnType.Palette, ScenarioSpawnPalette.crate, TagClass.bloc, typeof(scenario_crate_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "crates[?]"));
        public readonly static ScenarioSpawnCategoryInfo CreaturesSpawnInfo = new ScenarioSpawnCategoryInfo("Creatures", "creatures", ScenarioSpawnType.Palette, ScenarioSpawnPalette.creature, TagClass.crea, typeof(scenario_creature_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "creatures[?]"));
        public readonly static ScenarioSpawnCategoryInfo EquipmentSpawnInfo = new ScenarioSpawnCategoryInfo("Equipment", "equipment", ScenarioSpawnType.Palette, ScenarioSpawnPalette.equipment, TagClass.eqip, typeof(scenario_equipment_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "equipment[?]"));
        public readonly static ScenarioSpawnCategoryInfo LightFixturesSpawnInfo = new ScenarioSpawnCategoryInfo("Light Fixtures", "light_fixtures", ScenarioSpawnType.Palette, ScenarioSpawnPalette.light_fixture, TagClass.lifi, typeof(scenario_light_fixture_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "light_fixtures[?]"));
        public readonly static ScenarioSpawnCategoryInfo LightVolumesSpawnInfo = new ScenarioSpawnCategoryInfo("Light Volumes", "light_volumes", ScenarioSpawnType.Palette, ScenarioSpawnPalette.light_volume, TagClass.ligh, typeof(scenario_light_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "light_volumes[?]"));
        public readonly static ScenarioSpawnCategoryInfo MachinesSpawnInfo = new ScenarioSpawnCategoryInfo("Machines", "machines", ScenarioSpawnType.Palette, ScenarioSpawnPalette.machine, TagClass.mach, typeof(scenario_machine_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "machines[?]"));
        public readonly static ScenarioSpawnCategoryInfo ScenerySpawnInfo = new ScenarioSpawnCategoryInfo("Scenery", "scenery", ScenarioSpawnType.Palette, ScenarioSpawnPalette.scenery, TagClass.scen, typeof(scenario_scenery_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "scenery[?]"));
        public readonly static ScenarioSpawnCategoryInfo SoundScenerySpawnInfo = new ScenarioSpawnCategoryInfo("Sound Scenery", "sound_scenery", ScenarioSpawnType.Palette, ScenarioSpawnPalette.sound_scenery, TagClass.ssce, typeof(scenario_sound_scenery_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "sound_scenery[?]"));
        public readonly static ScenarioSpawnCategoryInfo VehiclesSpawnInfo = new ScenarioSpawnCategoryInfo("Vehicles", "vehicles", ScenarioSpawnType.Palette, ScenarioSpawnPalette.vehicle, TagClass.vehi, typeof(scenario_vehicle_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "vehicles[?]"));
        public readonly static ScenarioSpawnCategoryInfo WeaponsSpawnInfo = new ScenarioSpawnCategoryInfo("Weapons", "weapons", ScenarioSpawnType.Palette, ScenarioSpawnPalette.weapon, TagClass.weap, typeof(scenario_weapon_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "weapons[?]"));

        /// <summary>
        /// The four non-palette categories use ScenarioSpawnPalette.none, so the palette value in
        /// their datum's low byte is never used to pick a list.
        /// </summary>
        public readonly static ScenarioSpawnCategoryInfo NetgameEquipmentSpawnInfo = new ScenarioSpawnCategoryInfo("Netgame Equipment", "netgame_equip", ScenarioSpawnType.NetgameEquipment, ScenarioSpawnPalette.none, TagClass.None, typeof(scenario_netgame_equipment_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "netgame_equipment[?]"));
        public readonly static ScenarioSpawnCategoryInfo PlayerStartingLocationsSpawnInfo = new ScenarioSpawnCategoryInfo("Player Starting Locations", "player_starting_loc", ScenarioSpawnType.PlayerStartingLocation, ScenarioSpawnPalette.none, TagClass.None, typeof(scenario_players_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "player_starting_locations[?]"));
        /// <summary>
        /// The field trail points at the nested starting_locations, but GetScenarioSpawnBlock
        /// returns only the outer squads list for this category.
        /// </summary>
        public readonly static ScenarioSpawnCategoryInfo AiStartingLocationsSpawnInfo = new ScenarioSpawnCategoryInfo("Ai Starting Location", "ai_starting_loc", ScenarioSpawnType.AiStartingLocation, ScenarioSpawnPalette.none, TagClass.None, typeof(actor_starting_locations_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "squads[?]->starting_locations[?]"));
        public readonly static ScenarioSpawnCategoryInfo AiFiringPositionsSpawnInfo = new ScenarioSpawnCategoryInfo("Ai Firing Position", "ai_firing_pos", ScenarioSpawnType.AiFiringPosition, ScenarioSpawnPalette.none, TagClass.None, typeof(firing_positions_block), FieldScopeTrail.BuildFieldScopeTail(typeof(scenario_block), "zones[?]->firing_positions[?]"));

        /// <summary>
        /// Static initializers run in the order the code lists them, so the array must stay below
        /// the fields it references or it would hold nulls. It lists 12 of the 16 categories:
        /// creatures, light fixtures, light volumes and sound scenery are absent. As a result, the
        /// three lookup methods below return null for those four.
        /// </summary>
        public readonly static ScenarioSpawnCategoryInfo[] SpawnCategories =
        {
            BipedsSpawnInfo,
            ControlsSpawnInfo,
            CratesSpawnInfo,
            EquipmentSpawnInfo,
            MachinesSpawnInfo,
            ScenerySpawnInfo,
            VehiclesSpawnInfo,
            WeaponsSpawnInfo,
            NetgameEquipmentSpawnInfo,
            PlayerStartingLocationsSpawnInfo,
            AiStartingLocationsSpawnInfo,
            AiFiringPositionsSpawnInfo,
        };

        /// <summary>
        /// Puts the spawn type in the high byte and the palette in the low byte. For example, type
        /// value 1 with palette value 3 gives (1 &lt;&lt; 8) | 3 = 0x0103 = 259. Palette values
        /// above 255 lose their upper bits to the 0xFF mask, and the final ushort cast drops any
        /// type bits above bit 15.
        /// </summary>
        public static ushort GetSpawnCategoryDatum(ScenarioSpawnType spawnType, ScenarioSpawnPalette paletteType = ScenarioSpawnPalette.none)
        {
            return (ushort)(((ushort)spawnType << 8) | ((ushort)paletteType & 0xFF));
        }

        /// <summary>
        /// Reverses GetSpawnCategoryDatum. With 0x0103 it yields type 1 and palette 3. Palette bits
        /// that were masked away at packing time cannot be recovered.
        /// </summary>
        public static void GetSpawnCategoryInfo(ushort categoryDatum, out ScenarioSpawnType spawnType, out ScenarioSpawnPalette paletteType)
        {
            spawnType = (ScenarioSpawnType)(categoryDatum >> 8);
            paletteType = (ScenarioSpawnPalette)(categoryDatum & 0xFF);
        }

        /// <summary>
        /// Returns the scenario's element list for the category as dynamic, so callers index it
        /// without a shared static type. For the two AI categories it returns the outer squads or
        /// zones list, and the caller must descend to starting_locations or firing_positions
        /// itself. An unknown palette or type throws.
        /// </summary>
        public static dynamic GetScenarioSpawnBlock(scenario_block scenario, ushort categoryDatum)
        {
            ScenarioSpawnType spawnType = (ScenarioSpawnType)(categoryDatum >> 8);
            ScenarioSpawnPalette paletteType = (ScenarioSpawnPalette)(categoryDatum & 0xFF);

            switch (spawnType)
            {
                // A palette spawn is chosen by its low byte. The palette value is only read here,
                // under Palette.
                case ScenarioSpawnType.Palette:
                    switch (paletteType)
                    {
                        case ScenarioSpawnPalette.biped:
                            return scenario.bipeds;
                        case ScenarioSpawnPalette.control:
                            return scenario.controls;
                        case ScenarioSpawnPalette.crate:
                            return scenario.crates;
                        case ScenarioSpawnPalette.creature:
                            return scenario.creatures;
                        case ScenarioSpawnPalette.equipment:
                            return scenario.equipment;
                        case ScenarioSpawnPalette.light_fixture:
                            return scenario.light_fixtures;
                        case ScenarioSpawnPalette.light_volume:
                            return scenario.light_volumes;
                        case ScenarioSpawnPalette.machine:
                            return scenario.machines;
                        case ScenarioSpawnPalette.scenery:
                            return scenario.scenery;
                        case ScenarioSpawnPalette.sound_scenery:
                            return scenario.sound_scenery;
                        case ScenarioSpawnPalette.vehicle:
                            return scenario.vehicles;
                        case ScenarioSpawnPalette.weapon:
                            return scenario.weapons;
                        default:
                            throw new Exception("Scenario palette spawn is not a spawnable type");
                    }

                case ScenarioSpawnType.PlayerStartingLocation:
                    return scenario.player_starting_locations;
                case ScenarioSpawnType.NetgameEquipment:
                    return scenario.netgame_equipment;
                case ScenarioSpawnType.AiStartingLocation:
                    return scenario.squads;
                case ScenarioSpawnType.AiFiringPosition:
                    return scenario.zones;
                default:
                    throw new Exception($"Unsupported scenario spawn category '{spawnType}'");
            }
        }

        /// <summary>
        /// Only Palette categories have a palette block. Any other spawn type throws "Invalid spawn
        /// datum" instead of returning null.
        /// </summary>
        public static dynamic GetScenarioPaletteBlock(scenario_block scenario, ushort categoryDatum)
        {
            ScenarioSpawnType spawnType = (ScenarioSpawnType)(categoryDatum >> 8);
            ScenarioSpawnPalette paletteType = (ScenarioSpawnPalette)(categoryDatum & 0xFF);

            switch (spawnType)
            {
                case ScenarioSpawnType.Palette:
                    switch (paletteType)
                    {
                        case ScenarioSpawnPalette.biped:
                            return scenario.biped_palette;
                        case ScenarioSpawnPalette.control:
                            return scenario.control_palette;
                        case ScenarioSpawnPalette.crate:
                            return scenario.crate_palette;
                        case ScenarioSpawnPalette.creature:
                            return scenario.creature_palette;
                        case ScenarioSpawnPalette.equipment:
                            return scenario.equipment_palette;
                        case ScenarioSpawnPalette.light_fixture:
                            return scenario.light_fixtures_palette;
                        case ScenarioSpawnPalette.light_volume:
                            return scenario.light_volumes_palette;
                        case ScenarioSpawnPalette.machine:
                            return scenario.machine_palette;
                        case ScenarioSpawnPalette.scenery:
                            return scenario.scenery_palette;
                        case ScenarioSpawnPalette.sound_scenery:
                            return scenario.sound_scenery_palette;
                        case ScenarioSpawnPalette.vehicle:
                            return scenario.vehicle_palette;
                        case ScenarioSpawnPalette.weapon:
                            return scenario.weapon_palette;
                        default:
                            throw new Exception("Scenario palette spawn is not a spawnable type");
                    }
                default:
                    throw new Exception("Invalid spawn datum");
            }
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of a listed block type does not match. A
        /// null block throws on GetType. Types missing from SpawnCategories return null.
        /// </summary>
        public static ScenarioSpawnCategoryInfo GetScenarioSpawnCategory(object block)
        {
            Type blockType = block.GetType();
            for(int i = 0; i < SpawnCategories.Length; i++)
            {
                if (SpawnCategories[i].BlockType == blockType)
                    return SpawnCategories[i];
            }

            return null;
        }

        /// <summary>
        /// Compares the packed datum as a whole. The datum for a category left out of
        /// SpawnCategories, such as creatures, returns null even though GetScenarioSpawnBlock
        /// accepts it.
        /// </summary>
        public static ScenarioSpawnCategoryInfo GetScenarioSpawnCategory(ushort categoryDatum)
        {
            for (int i = 0; i < SpawnCategories.Length; i++)
            {
                if (SpawnCategories[i].SpawnTypeDatum == categoryDatum)
                    return SpawnCategories[i];
            }

            return null;
        }

        /// <summary>
        /// Returns the first Palette category with this palette, or null. It also returns null for
        /// ScenarioSpawnPalette.none, because only non-palette categories carry that value.
        /// </summary>
        public static ScenarioSpawnCategoryInfo GetScenarioPaletteInfo(ScenarioSpawnPalette paletteType)
        {
            for (int i = 0; i < SpawnCategories.Length; i++)
            {
                if (SpawnCategories[i].SpawnType == ScenarioSpawnType.Palette && SpawnCategories[i].PaletteType == paletteType)
                    return SpawnCategories[i];
            }

            return null;
        }
    }

    [TagBlockDefinition(84, 208, 84, 2, 4, 128)]
    public partial class scenario_biped_block : ScenarioSpawn, IRenderable
    {
        /// <summary>
        /// Forwards to object_data, so moving the spawn edits the serialized position directly.
        /// </summary>
        public override Vector3 Position
        {
            get => object_data.position.ToVector3();
            set
            {
                object_data.position = (RealPoint3d)value;
            }
        }
        /// <summary>
        /// Rotation is stored as an Euler-angle struct. GetRotationQuaternion reads X, Y and Z as
        /// yaw, pitch and roll.
        /// </summary>
        public override Vector3 Rotation
        {
            get => object_data.rotation.ToVector3();
            set
            {
                object_data.rotation = (RealEulerAngle3d)value;
            }
        }

        /// <summary>
        /// Returns the raw stored scale, which can be 0. DrawFrame treats 0 as 1, but this getter
        /// does not.
        /// </summary>
        public override float Scale
        {
            get => object_data.scale;
            set
            {
                object_data.scale = value;
            }
        }

        /// <summary>
        /// A type of -1 means there is no palette entry, and the result is the default all-zero
        /// box. The box comes from the render model's first compression entry in model space and is
        /// not moved to Position. Any missing link in the biped, model or render model chain also
        /// yields the default box.
        /// </summary>
        public override BoundingBox GetBoundingBox(scenario_block scenario)
        {
            if (type == -1)
                return default;

            biped_block biped = scenario.TagCacheOwner.GetTagInstance<biped_block>(scenario.biped_palette[type].name.Datum);
            if (biped != null)
            {
                model_block model = biped.TagCacheOwner.GetTagInstance<model_block>(biped.model.Datum);
                if (model != null)
                {
                    render_model_block render_model = model.TagCacheOwner.GetTagInstance<render_model_block>(model.render_model.Datum);

                    if (render_model != null)
                    {
                        return new BoundingBox(
                            new Vector3(render_model.compression_info[0].position_bounds_x.lower, render_model.compression_info[0].position_bounds_y.lower, render_model.compression_info[0].position_bounds_z.lower),
                            new Vector3(render_model.compression_info[0].position_bounds_x.upper, render_model.compression_info[0].position_bounds_y.upper, render_model.compression_info[0].position_bounds_z.upper));
                    }
                }
            }

            return default;
        }

        /// <summary>
        /// The context must be the owning scenario_block, because the cast throws for anything
        /// else. Pitch is negated before the call so that the hit-test rotation
        /// RotationZ(yaw)·RotationY(pitch)·RotationX(roll) matches the matrix DrawFrame builds.
        /// Scale is not applied, so the picked box is the unscaled model bounds.
        /// </summary>
        public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;

            scenario_block scenario = (scenario_block)context;

            biped_block biped = scenario.TagCacheOwner.GetTagInstance<biped_block>(scenario.biped_palette[type].name.Datum);
            if (biped == null)
                return false;

            model_block model = biped.TagCacheOwner.GetTagInstance<model_block>(biped.model.Datum);
            if (model == null)
                return false;

            render_model_block render_model = model.TagCacheOwner.GetTagInstance<render_model_block>(model.render_model.Datum);
            if (render_model == null)
                return false;

            return DoHitTestInternal(manager, pickingRay, render_model, object_data.position.ToVector3(), object_data.rotation.yaw, -object_data.rotation.pitch, object_data.rotation.roll, out distance, out pickedObjectContext);
        }

        /// <summary>
        /// Selection keeps no state on a biped spawn, so there is nothing to do here.
        /// </summary>
        public override void SelectObject(RenderManager manager, object context)
        {

        }

        /// <summary>
        /// Always reports success, so deselecting a biped is never refused.
        /// </summary>
        public override bool DeselectObject(RenderManager manager, object context)
        {
            return true;
        }

        /// <summary>
        /// Must run before DrawFrame, which hands InstanceDataDatum to the model. The instance slot
        /// is allocated before any early return, so every biped gets one, even without a palette
        /// entry or model. A missing biped or model counts as success. The method returns false
        /// only when the model's own graphics setup fails.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            PrometheusRenderer instanceDataManager = (PrometheusRenderer)manager;
            InstanceDataDatum = instanceDataManager.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
            // Writes the returned datum back into the slot, so the table entry knows its own
            // index.
            instanceDataManager.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

            if (type == -1)
                return true;

            biped_block biped = instanceDataManager.ActiveScenario.TagCacheOwner.GetTagInstance<biped_block>(instanceDataManager.ActiveScenario.biped_palette[type].name.Datum);
            if (biped == null)
                return true;

            model_block model = biped.TagCacheOwner.GetTagInstance<model_block>(biped.model.Datum);
            if (model == null)
                return true;

            if (!model.InitializeGraphics(manager))
                return false;

            return true;
        }

        /// <summary>
        /// args[0] must be a PrometheusRenderLayer, or the cast fails. Each skip below returns
        /// true, meaning "nothing to draw" and not an error.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            PrometheusRenderer renderer = (PrometheusRenderer)manager;
            PrometheusRenderLayer layer = (PrometheusRenderLayer)args[0];

            // Bipeds draw only in the Generic layer. Calls for other layers are no-ops.
            if (layer != PrometheusRenderLayer.Generic)
                return true;

            // An origin BSP index of -1 draws the biped in every BSP. Any other value draws it
            // only while that BSP is active.
            if (object_data.object_id.origin_bsp_index != -1 && object_data.object_id.origin_bsp_index != renderer.ActiveScenario.ActiveBspIndex)
                return true;

            if (type == -1)
                return true;

            biped_block biped = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<biped_block>(renderer.ActiveScenario.biped_palette[type].name.Datum);
            if (biped == null)
                return true;

            model_block model = biped.TagCacheOwner.GetTagInstance<model_block>(biped.model.Datum);
            if (model == null)
                return true;

            // The variant name starts as the biped tag's default. A non-zero permutation
            // variant_name overrides it and is looked up in the scenario's string-id cache, not
            // the biped's.
            string modelVariant = biped.StringIdCache[biped.default_model_variant];
            if (permutation_data.variant_name != 0)
                modelVariant = renderer.ActiveScenario.StringIdCache[permutation_data.variant_name];

            // A stored scale of 0 would collapse the model to a point, so 0 is drawn as 1.
            float scale = object_data.scale == 0 ? 1.0f : object_data.scale;

            // Yaw turns about Z, negated pitch about Y and roll about X. The same order and signs
            // appear in GetRotationQuaternion and, through DoPickingTest, in the hit test.
            Matrix rotMat = Matrix.RotationZ(object_data.rotation.yaw) * Matrix.RotationY(-object_data.rotation.pitch) * Matrix.RotationX(object_data.rotation.roll);
            // With SharpDX row vectors the transform applies scale, then rotation, then
            // translation. For example, scale 2, yaw π/2 and position (10,0,0) take the local
            // point (1,0,0) to (2,0,0), then to (0,2,0), then to (10,2,0).
            Matrix worldMatrix = Matrix.Scaling(scale) * rotMat * Matrix.Translation(object_data.position.ToVector3());
            return model.DoLogicUpdates(renderer, layer, worldMatrix, modelVariant, InstanceDataDatum);
        }

        /// <summary>
        /// Index into biped_palette. The value -1 means none, and GetBoundingBox,
        /// InitializeGraphics and DrawFrame check for it before indexing.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        [BlockIndex("scenario_biped_palette_block")]
        public Int16 type = -1;

        /// <summary>
        /// Index into the scenario's object names block. The value -1 means unnamed.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        [BlockIndex("scenario_object_names_block")]
        public Int16 name = -1;

        /// <summary>
        /// Holds the position, rotation, scale and object_id (origin BSP) that the members above
        /// read.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "object data", "", "", "")]
        [TagStruct("sobj")]public scenario_object_datum_struct_block object_data = new scenario_object_datum_struct_block();

        /// <summary>
        /// The variant_name field here selects the model variant in DrawFrame, where 0 keeps the
        /// biped's default.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "permutation data", "", "", "")]
        [TagStruct("sper")]public scenario_object_permutation_struct_block permutation_data = new scenario_object_permutation_struct_block();

        [EditorMarkUp(EditorMarkUpFlags.None, "unit data", "", "", "")]
        [TagStruct("sunt")]public scenario_unit_struct_block unit_data = new scenario_unit_struct_block();

    }

    public abstract class ScenarioSpawn : ISpawnInfo, IPickableObject
    {
        public const ushort SpawnInstanceSalt = 0xE176;

        /// <summary>
        /// Flagged as a non-tag field, like InstanceDataDatum. It starts as Null and is not
        /// assigned anywhere in this class.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public datum_index SpawnInstanceDatum = datum_index.Null;

        /// <summary>
        /// Set by InitializeGraphics to the spawn's slot in ObjectInstanceDataTable and passed to
        /// the model on every DrawFrame.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public datum_index InstanceDataDatum = datum_index.Null;

        public abstract Vector3 Position { get; set; }
        public abstract Vector3 Rotation { get; set; }
        public abstract float Scale { get; set; }
        public abstract bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext);
        /// <summary>
        /// A spawn takes no input of its own: the spawn tool moves it.
        /// </summary>
        public virtual bool HandleInput(RenderManager manager, object context) => false;
        public abstract void SelectObject(RenderManager manager, object context);
        public abstract bool DeselectObject(RenderManager manager, object context);
        public abstract BoundingBox GetBoundingBox(scenario_block scenario);

        /// <summary>
        /// Builds the same Z·Y·X matrix as DrawFrame, with Rotation.X as yaw, negated Rotation.Y as
        /// pitch and Rotation.Z as roll. The quaternion therefore matches the drawn orientation,
        /// ignoring scale and position.
        /// </summary>
        public Quaternion GetRotationQuaternion()
        {
            Matrix rotMat = Matrix.RotationZ(Rotation.X) * Matrix.RotationY(-Rotation.Y) * Matrix.RotationX(Rotation.Z);
            var quat = Quaternion.RotationMatrix(rotMat);
            return quat;
        }

        /// <summary>
        /// Tests the ray against the model-space bounds of the first compression entry. The ray is
        /// moved into model space, so the box itself is never rotated. Callers pass pitch already
        /// in the sign they want, because this method does not negate it.
        /// </summary>
        protected bool DoHitTestInternal(RenderManager manager, Ray pickingRay, render_model_block renderModel, Vector3 position, float yaw, float pitch, float roll, out float distance, out object pickedObjectContext)
        {
            distance = float.MaxValue;
            pickedObjectContext = null;

            Matrix rotMat = Matrix.RotationZ(yaw) * Matrix.RotationY(pitch) * Matrix.RotationX(roll);
            // Rotation followed by translation gives the model-to-world matrix. Inverting it gives
            // world-to-model.
            Matrix transformMat = rotMat * Matrix.Translation(position);
            transformMat.Invert();

            // The origin is transformed as a point, including the translation. The direction is
            // transformed as a normal, so only the rotation applies.
            var rayTf = new Ray(
                Vector3.TransformCoordinate(pickingRay.Position, transformMat),
                Vector3.TransformNormal(pickingRay.Direction, transformMat));
            // Normalizing keeps the intersection distance in model units along the ray. Because
            // the transform is rigid, this equals the world distance for a unit-length picking
            // ray.
            rayTf.Direction.Normalize();

            var boundingBox = new BoundingBox(
                new Vector3(renderModel.compression_info[0].position_bounds_x.lower, renderModel.compression_info[0].position_bounds_y.lower, renderModel.compression_info[0].position_bounds_z.lower),
                new Vector3(renderModel.compression_info[0].position_bounds_x.upper, renderModel.compression_info[0].position_bounds_y.upper, renderModel.compression_info[0].position_bounds_z.upper));

            if (rayTf.Intersects(ref boundingBox, out float groupDistance))
            {
                // SpawnCategory is left null, so the result carries only this instance and the hit
                // distance.
                ScenarioSpawnHitTestResult ctxt = new ScenarioSpawnHitTestResult
                {
                    SpawnCategory = null,
                    SpawnBlockInstance = this,
                    Distance = groupDistance
                };


                distance = groupDistance;
                pickedObjectContext = ctxt;

                return true;
            }

            return false;
        }
    }
}
