/*
 * Declares the data members of scenario_block, in two groups. The first group, each marked
 * TagFieldFlags.NonTagField, holds per-instance editing state: an active BSP index, fixed-length
 * arrays of draw toggles, AI draw switches, selection index lists, two DatumTable instances and
 * two private collections. The second group starts at don_t_use and lists the scenario's tag
 * blocks, tag references, raw TagData buffers, Explanation entries and a padding array. Attributes
 * describe each field in that group with an editor label and flags, an allowed tag group, a size
 * bound or a byte count. Every field gets a fresh object or value at construction, so none of them
 * is null unless code later reassigns it.
 */
using System.Collections.Generic;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Collections;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    public partial class scenario_block : TagInstance, IRenderable, IPickableObject
    {
        /// <summary>
        /// Starts at 0 and is a plain int. Nothing in these declarations checks it against any
        /// block's count, so code that indexes with it has to keep it in range itself.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public int ActiveBspIndex = 0;

        /// <summary>
        /// Fifteen toggles, all false at start because bool array elements default to false. The
        /// length is fixed when the array is created, so valid indices are 0 to 14. Index 15 throws
        /// IndexOutOfRangeException; it does not grow the array.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool[] DrawScenarioPaletteSpawnFlags = new bool[15];
        /// <summary>
        /// Nine toggles, indices 0 to 8, all false until set. Like the other Draw arrays, its size
        /// is set here and changes only if the field is replaced with a new array.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool[] DrawPlayerStartingLocations = new bool[9];
        /// <summary>
        /// Eight toggles, indices 0 to 7. The private netgameHills array below also uses a count of
        /// eight.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool[] DrawNetgameFlags = new bool[8];
        /// <summary>
        /// Ten toggles, indices 0 to 9, false by default.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool[] DrawNetgameEquipment = new bool[10];
        /// <summary>
        /// All three AI draw switches start false, unlike PlayMachineAnimations further down.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool DrawAiSpawns = false;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool DrawAiSquads = false;
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool DrawAiZones = false;
        /// <summary>
        /// Starts empty. A List&lt;int&gt; keeps insertion order and accepts duplicates and any
        /// integer, including negative ones. Nothing here guarantees that each entry is distinct or
        /// a valid index.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public List<int> SelectedAiSquadIndices = new List<int>();
        /// <summary>
        /// Same rules as SelectedAiSquadIndices: empty at start, insertion order kept, and
        /// duplicates and out-of-range values accepted by the list itself.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public List<int> SelectedAiZoneIndices = new List<int>();
        /// <summary>
        /// Of the standalone bool fields in this group, this is the only one that defaults to true.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public bool PlayMachineAnimations = true;

        /// <summary>
        /// Built once per scenario_block with the constant 57718. Nothing in these declarations
        /// resets it, so code that needs an empty table has to clear or replace this one.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public DatumTable<ScenarioSpawn> SpawnInstanceTable = new DatumTable<ScenarioSpawn>(57718);

        /// <summary>
        /// Holds ObjectInstanceData entries. It is built the same way as SpawnInstanceTable but
        /// with 57717 as its constructor argument, so the two tables are not created identically.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        public DatumTable<ObjectInstanceData> ObjectInstanceDataTable = new DatumTable<ObjectInstanceData>(57717);

        /// <summary>
        /// Private and fixed at eight slots. Each slot holds the default value of
        /// ScenarioNetgameHill until code assigns it, and any index outside 0 to 7 throws.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private ScenarioNetgameHill[] netgameHills = new ScenarioNetgameHill[8];

        /// <summary>
        /// Private list of four-part tuples: a NotificationTagBlock, an object, a
        /// TagBlockNotification and an object array. It starts empty. The tuple items have no
        /// names, so readers reach them as Item1 to Item4 and must keep that order.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.NonTagField)]
        private List<(NotificationTagBlock, object, TagBlockNotification, object[])> tagBlockNotifications = new List<(NotificationTagBlock, object, TagBlockNotification, object[])>();

        /// <summary>
        /// First field that uses EditorMarkUp. The TagReference attribute limits it to the "sbsp"
        /// group, and it carries the Advanced flag and the label "DON'T USE".
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "DON'T USE", "", "", "")]
        [TagReference("sbsp")]
        public TagReference don_t_use = new TagReference();
        /// <summary>
        /// Each tag_block here is created with new rather than left null, so code can enumerate a
        /// block such as skies without first checking it for null.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "skies", "", "", "")]
        public tag_block<scenario_sky_reference_block> skies = new tag_block<scenario_sky_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "@child scenarios", "", "", "")]
        public tag_block<scenario_child_scenario_block> _child_scenarios = new tag_block<scenario_child_scenario_block>();
        /// <summary>
        /// ReadOnly and Advanced are flag values combined with a bitwise OR, so both apply to this
        /// field at once. The same pairing recurs on several later fields.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "predicted resources", "", "", "")]
        public tag_block<predicted_resource_block> predicted_resources = new tag_block<predicted_resource_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "functions", "", "", "")]
        public tag_block<scenario_function_block> functions = new tag_block<scenario_function_block>();
        /// <summary>
        /// The TagData bound 0x10000 is 65,536, and the string argument names the same limit. The
        /// second argument, 4, also appears on the two script TagData fields further down.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "editor scenario data", "", "", "")]
        [TagData(0x10000, 4, "MAXIMUM_EDITOR_SCENARIO_DATA_SIZE")]
        public TagData editor_scenario_data = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.None, "comments", "", "", "")]
        public tag_block<editor_comment_block> comments = new tag_block<editor_comment_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "environment objects", "", "", "")]
        public tag_block<dont_use_me_scenario_environment_object_block> environment_objects = new tag_block<dont_use_me_scenario_environment_object_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "object names", "", "", "")]
        public tag_block<scenario_object_names_block> object_names = new tag_block<scenario_object_names_block>();
        /// <summary>
        /// From here, object categories mostly come in pairs: the instance block first and its
        /// palette block right after. This runs from scenery through light_volumes_palette, with
        /// device_groups sitting unpaired between the weapon and machine pairs. Decals, creatures
        /// and crates follow the same pairing later.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "scenery", "", "", "")]
        public tag_block<scenario_scenery_block> scenery = new tag_block<scenario_scenery_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "scenery palette", "", "", "")]
        public tag_block<scenario_scenery_palette_block> scenery_palette = new tag_block<scenario_scenery_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "bipeds", "", "", "")]
        public tag_block<scenario_biped_block> bipeds = new tag_block<scenario_biped_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "biped palette", "", "", "")]
        public tag_block<scenario_biped_palette_block> biped_palette = new tag_block<scenario_biped_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicles", "", "", "")]
        public tag_block<scenario_vehicle_block> vehicles = new tag_block<scenario_vehicle_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle palette", "", "", "")]
        public tag_block<scenario_vehicle_palette_block> vehicle_palette = new tag_block<scenario_vehicle_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "equipment", "", "", "")]
        public tag_block<scenario_equipment_block> equipment = new tag_block<scenario_equipment_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "equipment palette", "", "", "")]
        public tag_block<scenario_equipment_palette_block> equipment_palette = new tag_block<scenario_equipment_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "weapons", "", "", "")]
        public tag_block<scenario_weapon_block> weapons = new tag_block<scenario_weapon_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "weapon palette", "", "", "")]
        public tag_block<scenario_weapon_palette_block> weapon_palette = new tag_block<scenario_weapon_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "device groups", "", "", "")]
        public tag_block<device_group_block> device_groups = new tag_block<device_group_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "machines", "", "", "")]
        public tag_block<scenario_machine_block> machines = new tag_block<scenario_machine_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "machine palette", "", "", "")]
        public tag_block<scenario_machine_palette_block> machine_palette = new tag_block<scenario_machine_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "controls", "", "", "")]
        public tag_block<scenario_control_block> controls = new tag_block<scenario_control_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "control palette", "", "", "")]
        public tag_block<scenario_control_palette_block> control_palette = new tag_block<scenario_control_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "light fixtures", "", "", "")]
        public tag_block<scenario_light_fixture_block> light_fixtures = new tag_block<scenario_light_fixture_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "light fixtures palette", "", "", "")]
        public tag_block<scenario_light_fixture_palette_block> light_fixtures_palette = new tag_block<scenario_light_fixture_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "sound scenery", "", "", "")]
        public tag_block<scenario_sound_scenery_block> sound_scenery = new tag_block<scenario_sound_scenery_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "sound scenery palette", "", "", "")]
        public tag_block<scenario_sound_scenery_palette_block> sound_scenery_palette = new tag_block<scenario_sound_scenery_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "light volumes", "", "", "")]
        public tag_block<scenario_light_block> light_volumes = new tag_block<scenario_light_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "light volumes palette", "", "", "")]
        public tag_block<scenario_light_palette_block> light_volumes_palette = new tag_block<scenario_light_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "player starting profile", "", "", "")]
        public tag_block<scenario_profiles_block> player_starting_profile = new tag_block<scenario_profiles_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "player starting locations", "", "", "")]
        public tag_block<scenario_players_block> player_starting_locations = new tag_block<scenario_players_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "trigger volumes", "", "", "")]
        public tag_block<scenario_trigger_volume_block> trigger_volumes = new tag_block<scenario_trigger_volume_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "recorded animations", "", "", "")]
        public tag_block<recorded_animation_block> recorded_animations = new tag_block<recorded_animation_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "netgame flags", "", "", "")]
        public tag_block<scenario_netpoints_block> netgame_flags = new tag_block<scenario_netpoints_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "netgame equipment", "", "", "")]
        public tag_block<scenario_netgame_equipment_block> netgame_equipment = new tag_block<scenario_netgame_equipment_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "starting equipment", "", "", "")]
        public tag_block<scenario_starting_equipment_block> starting_equipment = new tag_block<scenario_starting_equipment_block>();
        /// <summary>
        /// Also ReadOnly together with Advanced, so both flags apply.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "bsp switch trigger volumes", "", "", "")]
        public tag_block<scenario_bsp_switch_trigger_volume_block> bsp_switch_trigger_volumes = new tag_block<scenario_bsp_switch_trigger_volume_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "decals", "", "", "")]
        public tag_block<scenario_decals_block> decals = new tag_block<scenario_decals_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "decal palette", "", "", "")]
        public tag_block<scenario_decal_palette_block> decal_palette = new tag_block<scenario_decal_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "detail object collection palette", "", "", "")]
        public tag_block<scenario_detail_object_collection_palette_block> detail_object_collection_palette = new tag_block<scenario_detail_object_collection_palette_block>();
        /// <summary>
        /// The field name and label keep the spelling "pallette". Any code or markup that refers to
        /// this field must use that spelling.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "style pallette", "", "", "")]
        public tag_block<style_palette_block> style_pallette = new tag_block<style_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "squad groups", "", "", "")]
        public tag_block<squad_groups_block> squad_groups = new tag_block<squad_groups_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "squads", "", "", "")]
        public tag_block<squads_block> squads = new tag_block<squads_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "zones", "", "", "")]
        public tag_block<zone_block> zones = new tag_block<zone_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "mission scenes", "", "", "")]
        public tag_block<ai_scene_block> mission_scenes = new tag_block<ai_scene_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "character palette", "", "", "")]
        public tag_block<character_palette_block> character_palette = new tag_block<character_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "ai pathfinding data", "", "", "")]
        public tag_block<pathfinding_data_block> ai_pathfinding_data = new tag_block<pathfinding_data_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "ai animation references", "", "", "")]
        public tag_block<ai_animation_reference_block> ai_animation_references = new tag_block<ai_animation_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "ai script references", "", "", "")]
        public tag_block<ai_script_reference_block> ai_script_references = new tag_block<ai_script_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "ai recording references", "", "", "")]
        public tag_block<ai_recording_reference_block> ai_recording_references = new tag_block<ai_recording_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "ai conversations", "", "", "")]
        public tag_block<ai_conversation_block> ai_conversations = new tag_block<ai_conversation_block>();
        /// <summary>
        /// 0xB404C is 737,356. The expression string records how that number was derived, but the
        /// number is a literal: it must be updated by hand if either term in the expression
        /// changes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "script syntax data", "", "", "")]
        [TagData(0xB404C, 0x4, "(sizeof(s_data_array)+k_maximum_hs_syntax_nodes_per_scenario*sizeof(struct hs_syntax_node))")]
        public TagData script_syntax_data = new TagData();
        /// <summary>
        /// 0x96000 is 614,400, the per-scenario string data maximum named in the string argument.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "script string data", "", "", "")]
        [TagData(0x96000, 0x4, "k_maximum_hs_string_data_per_scenario")]
        public TagData script_string_data = new TagData();
        /// <summary>
        /// scripts, globals and references all carry both ReadOnly and Advanced.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "scripts", "", "", "")]
        public tag_block<hs_scripts_block> scripts = new tag_block<hs_scripts_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "globals", "", "", "")]
        public tag_block<hs_globals_block> globals = new tag_block<hs_globals_block>();
        /// <summary>
        /// Uses hs_references_block, the same element type as shared_references near the end. The
        /// two fields are created as separate block instances, so adding to one does not add to the
        /// other.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "references", "", "", "")]
        public tag_block<hs_references_block> references = new tag_block<hs_references_block>();
        /// <summary>
        /// The only field with StripOnCompile. That flag sits in its own TagFieldFlags attribute,
        /// next to the ReadOnly editor markup.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "source files", "", "", "")]
        [TagFieldFlags(TagFieldFlags.StripOnCompile)]
        public tag_block<hs_source_files_block> source_files = new tag_block<hs_source_files_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "scripting data", "", "", "")]
        public tag_block<cs_script_data_block> scripting_data = new tag_block<cs_script_data_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "cutscene flags", "", "", "")]
        public tag_block<scenario_cutscene_flag_block> cutscene_flags = new tag_block<scenario_cutscene_flag_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "cutscene camera points", "", "", "")]
        public tag_block<scenario_cutscene_camera_point_block> cutscene_camera_points = new tag_block<scenario_cutscene_camera_point_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "cutscene titles", "", "", "")]
        public tag_block<scenario_cutscene_title_block> cutscene_titles = new tag_block<scenario_cutscene_title_block>();
        /// <summary>
        /// One of five references limited to the "unic" group. The others are chapter_title_text,
        /// subtitles, game_engine_strings and objectives.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "custom object names", "", "", "")]
        [TagReference("unic")]
        public TagReference custom_object_names = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "chapter title text", "", "", "")]
        [TagReference("unic")]
        public TagReference chapter_title_text = new TagReference();
        /// <summary>
        /// "hmt " ends with a space, so the group string stays four characters long like "sbsp",
        /// "unic", "gldf" and "sfx+". Trimming the space would change the group name passed to the
        /// attribute.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "hud messages", "", "", "")]
        [TagReference("hmt ")]
        public TagReference hud_messages = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "structure bsps", "", "", "")]
        public tag_block<scenario_structure_bsp_reference_block> structure_bsps = new tag_block<scenario_structure_bsp_reference_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "scenario resources", "", "", "")]
        public tag_block<scenario_resources_block> scenario_resources = new tag_block<scenario_resources_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "OLD structure physics", "", "", "")]
        public tag_block<old_unused_strucure_physics_block> old_structure_physics = new tag_block<old_unused_strucure_physics_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "hs unit seats", "", "", "")]
        public tag_block<hs_unit_seat_block> hs_unit_seats = new tag_block<hs_unit_seat_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "scenario kill triggers", "", "", "")]
        public tag_block<scenario_kill_trigger_volumes_block> scenario_kill_triggers = new tag_block<scenario_kill_trigger_volumes_block>();
        /// <summary>
        /// Another ReadOnly and Advanced block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "hs syntax datums", "", "", "")]
        public tag_block<syntax_datum_block> hs_syntax_datums = new tag_block<syntax_datum_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "Orders", "", "", "")]
        public tag_block<orders_block> orders = new tag_block<orders_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "Triggers", "", "", "")]
        public tag_block<triggers_block> triggers = new tag_block<triggers_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "background sound palette", "", "", "")]
        public tag_block<structure_bsp_background_sound_palette_block> background_sound_palette = new tag_block<structure_bsp_background_sound_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "sound environment palette", "", "", "")]
        public tag_block<structure_bsp_sound_environment_palette_block> sound_environment_palette = new tag_block<structure_bsp_sound_environment_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "weather palette", "", "", "")]
        public tag_block<structure_bsp_weather_palette_block> weather_palette = new tag_block<structure_bsp_weather_palette_block>();
        /// <summary>
        /// Five g_null_block fields with generated names and no EditorMarkUp attribute, so nothing
        /// here gives them an editor label. They sit in sequence between weather_palette and
        /// scenario_cluster_data.
        /// </summary>
        public tag_block<g_null_block> _noNameField0 = new tag_block<g_null_block>();
        public tag_block<g_null_block> _noNameField1 = new tag_block<g_null_block>();
        public tag_block<g_null_block> _noNameField2 = new tag_block<g_null_block>();
        public tag_block<g_null_block> _noNameField3 = new tag_block<g_null_block>();
        public tag_block<g_null_block> _noNameField4 = new tag_block<g_null_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "scenario cluster data", "", "", "")]
        public tag_block<scenario_cluster_data_block> scenario_cluster_data = new tag_block<scenario_cluster_data_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "spawn data", "", "", "")]
        public tag_block<scenario_spawn_data_block> spawn_data = new tag_block<scenario_spawn_data_block>();
        /// <summary>
        /// The "sfx+" group string includes the plus sign as its fourth character.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "sound effect collection", "", "", "")]
        [TagReference("sfx+")]
        public TagReference sound_effect_collection = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "crates", "", "", "")]
        public tag_block<scenario_crate_block> crates = new tag_block<scenario_crate_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "crate palette", "", "", "")]
        public tag_block<scenario_crate_palette_block> crate_palette = new tag_block<scenario_crate_palette_block>();
        /// <summary>
        /// Explanation entries are plain fields with no attributes. This one has a title and an
        /// empty body and sits directly before global_lighting.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Global lighting override", "");
        [EditorMarkUp(EditorMarkUpFlags.None, "global lighting", "", "", "")]
        [TagReference("gldf")]
        public TagReference global_lighting = new TagReference();
        /// <summary>
        /// Sits just before atmospheric_fog_palette and planar_fog_palette, the two blocks its
        /// warning text concerns.
        /// </summary>
        public Explanation _explanationField1 = new Explanation("WARNING", "Editing fog palette data will not behave as expected with split scenarios");
        /// <summary>
        /// Both fog palette blocks are created empty, like the other tag_block fields.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "atmospheric fog palette", "", "", "")]
        public tag_block<scenario_atmospheric_fog_palette> atmospheric_fog_palette = new tag_block<scenario_atmospheric_fog_palette>();
        [EditorMarkUp(EditorMarkUpFlags.None, "planar fog palette", "", "", "")]
        public tag_block<scenario_planar_fog_palette> planar_fog_palette = new tag_block<scenario_planar_fog_palette>();
        [EditorMarkUp(EditorMarkUpFlags.None, "flocks", "", "", "")]
        public tag_block<flock_definition_block> flocks = new tag_block<flock_definition_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "subtitles", "", "", "")]
        [TagReference("unic")]
        public TagReference subtitles = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "decorators", "", "", "")]
        public tag_block<decorator_placement_definition_block> decorators = new tag_block<decorator_placement_definition_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "creatures", "", "", "")]
        public tag_block<scenario_creature_block> creatures = new tag_block<scenario_creature_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "creature palette", "", "", "")]
        public tag_block<scenario_creature_palette_block> creature_palette = new tag_block<scenario_creature_palette_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "decorator palette", "", "", "")]
        public tag_block<scenario_decorator_set_palette_entry_block> decorator_palette = new tag_block<scenario_decorator_set_palette_entry_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "bsp transition volumes", "", "", "")]
        public tag_block<scenario_bsp_switch_transition_volume_block> bsp_transition_volumes = new tag_block<scenario_bsp_switch_transition_volume_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "structure bsp lighting", "", "", "")]
        public tag_block<scenario_structure_bsp_spherical_harmonic_lighting_block> structure_bsp_lighting = new tag_block<scenario_structure_bsp_spherical_harmonic_lighting_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "editor folders", "", "", "")]
        public tag_block<g_scenario_editor_folder_block> editor_folders = new tag_block<g_scenario_editor_folder_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "level data", "", "", "")]
        public tag_block<scenario_level_data_block> level_data = new tag_block<scenario_level_data_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "game engine strings", "", "", "")]
        [TagReference("unic")]
        public TagReference game_engine_strings = new TagReference();
        /// <summary>
        /// Eight bytes of padding between game_engine_strings and mission_dialogue. The array
        /// length matches the count given to the Padding attribute, and the two numbers need to
        /// stay equal.
        /// </summary>
        [Padding(PaddingType.Padding, 8)]
        public byte[] _padding0 = new byte[8];
        [EditorMarkUp(EditorMarkUpFlags.None, "mission dialogue", "", "", "")]
        public tag_block<ai_scenario_mission_dialogue_block> mission_dialogue = new tag_block<ai_scenario_mission_dialogue_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "objectives", "", "", "")]
        [TagReference("unic")]
        public TagReference objectives = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "interpolators", "", "", "")]
        public tag_block<scenario_interpolator_block> interpolators = new tag_block<scenario_interpolator_block>();
        /// <summary>
        /// Same hs_references_block element type as references, but labelled without any ReadOnly
        /// or Advanced flag.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "shared references", "", "", "")]
        public tag_block<hs_references_block> shared_references = new tag_block<hs_references_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "screen effect references", "", "", "")]
        public tag_block<scenario_screen_effect_reference_block> screen_effect_references = new tag_block<scenario_screen_effect_reference_block>();
        /// <summary>
        /// Last field in the declared sequence. It is marked Advanced only, not ReadOnly.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "simulation definition table", "", "", "")]
        public tag_block<scenario_simulation_definition_table_block> simulation_definition_table = new tag_block<scenario_simulation_definition_table_block>();
    }
}
