/*
 * Declares the binary layouts of render model, PRT, BSP render leaf and scenario resource tag
 * blocks as classes whose public fields carry attributes for editor labels, flags, padding and tag
 * references. Nested lists are held as tag_block<T> fields, so a parent such as the scenario AI
 * resource links to many child block classes, some declared here and some elsewhere in the
 * namespace. The two classes that derive from TagInstance also carry a TagGroupDefinition with a
 * group tag and name, which marks them as whole tags rather than blocks stored inside another.
 * Every tag_block and TagReference field is created in its initializer, so a newly built instance
 * has no null block or reference fields.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The four one-byte node indices and three four-byte float weights add up to 4 + 12 = 16
    /// bytes, the same value that leads this TagBlockDefinition; adding, removing or retyping a
    /// field changes that total.
    /// </summary>
    [Attributes.TagBlockDefinition(16, 16, 16, 0, 4, 255)]
    public class render_model_compound_node_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node index", "", "", "")]
    public byte node_index;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node index", "", "", "")]
    public byte node_index1;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node index", "", "", "")]
    public byte node_index2;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node index", "", "", "")]
    public byte node_index3;
    /// <summary>
    /// Each weight is its own float field rather than an array element, so each weight is read and
    /// written on its own.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node weight", "", "", "")]
    public float node_weight;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node weight", "", "", "")]
    public float node_weight1;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node weight", "", "", "")]
    public float node_weight2;
}
    /// <summary>
    /// A single byte per entry, matching the 1 that leads its definition; because the field is a
    /// byte, a node index here can only run from 0 to 255.
    /// </summary>
    [Attributes.TagBlockDefinition(1, 1, 1, 0, 4, 640)]
    public class render_model_node_map_block_old
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node index", "", "", "")]
    public byte node_index;
}
    /// <summary>
    /// Groups markers under one string_id name, and its markers field nests
    /// render_model_marker_block entries, so each group owns its own list of markers.
    /// </summary>
    [Attributes.TagBlockDefinition(12, 136, 16, 0, 4, 4096)]
    public class render_model_marker_group_block
    {
    /// <summary>
    /// Flagged BlockName as well as ReadOnly, which makes this id the name field of each marker
    /// group entry.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly | Attributes.EditorMarkUpFlags.BlockName, "name", "", "", "")]
    public FieldTypes.string_id name;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "markers", "", "", "")]
    public FieldTypes.tag_block<render_model_marker_block> markers = new FieldTypes.tag_block<render_model_marker_block>();
}
    /// <summary>
    /// Three one-byte indices, one padding byte, then the translation point, rotation quaternion
    /// and scale together fill the 36 bytes stated in its definition.
    /// </summary>
    [Attributes.TagBlockDefinition(36, 36, 36, 0, 4, 256)]
    public class render_model_marker_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "region index", "", "", "")]
    public byte region_index;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "permutation index", "", "", "")]
    public byte permutation_index;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node index", "", "", "")]
    public byte node_index;

    /// <summary>
    /// Rounds the three index bytes up to four, so the translation that follows begins on a
    /// four-byte boundary; the array is allocated at the one byte its Padding attribute gives.
    /// </summary>
    [Attributes.Padding(Attributes.PaddingType.Padding, 1)]
    public byte[] _padding0 = new byte[1];
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "translation", "", "", "")]
    public FieldTypes.RealPoint3d translation;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "rotation", "", "", "")]
    public FieldTypes.RealQuaternion rotation;
    /// <summary>
    /// Unlike every other marker field, scale carries EditorMarkUpFlags.None instead of ReadOnly,
    /// so it is the only marker value left editable.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "scale", "", "", "")]
    public float scale;
}
    /// <summary>
    /// Each entry pairs one cluster offset with its own nested list of section info records.
    /// </summary>
    [Attributes.TagBlockDefinition(12, 12, 16, 0, 4, 6)]
    public class prt_lod_info_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "cluster offset", "", "", "")]
    public int cluster_offset;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "section info", "", "", "")]
    public FieldTypes.tag_block<prt_section_info_block> section_info = new FieldTypes.tag_block<prt_section_info_block>();
}
    /// <summary>
    /// Two four-byte ints make up the 8 bytes in the definition: a section index and the offset of
    /// that section's PCA data.
    /// </summary>
    [Attributes.TagBlockDefinition(8, 8, 8, 0, 4, 255)]
    public class prt_section_info_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "section index", "", "", "")]
    public int section_index;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "pca data offset", "", "", "")]
    public int pca_data_offset;
}
    /// <summary>
    /// One float per entry, matching the 4 in the definition, so the basis is stored as a flat list
    /// of single values.
    /// </summary>
    [Attributes.TagBlockDefinition(4, 4, 4, 0, 4, 34560)]
    public class prt_cluster_basis_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "basis data", "", "", "")]
    public float basis_data;
}
    /// <summary>
    /// Also one float per entry; like basis_data this value is flagged None rather than ReadOnly,
    /// so both PRT float lists stay editable while the other PRT fields do not.
    /// </summary>
    [Attributes.TagBlockDefinition(4, 4, 4, 0, 4, 150405120)]
    public class prt_raw_pca_data_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "raw pca data", "", "", "")]
    public float raw_pca_data;
}
    /// <summary>
    /// Wraps a single VertexBuffer value per entry, flagged ReadOnly.
    /// </summary>
    [Attributes.TagBlockDefinition(32, 32, 32, 0, 4, 255)]
    public class prt_vertex_buffers_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "vertex buffer", "", "", "")]
    public FieldTypes.VertexBuffer vertex_buffer;
}
    /// <summary>
    /// Starts a three-level nesting: a section holds node render leaves, and each node render leaf
    /// holds its own collision leaves and surface references.
    /// </summary>
    [Attributes.TagBlockDefinition(8, 8, 12, 0, 4, 255)]
    public class section_render_leaves_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "node render leaves", "", "", "")]
    public FieldTypes.tag_block<node_render_leaves_block> node_render_leaves = new FieldTypes.tag_block<node_render_leaves_block>();
}
    [Attributes.TagBlockDefinition(16, 16, 24, 0, 4, 64)]
    public class node_render_leaves_block
    {
    /// <summary>
    /// Reuses bsp_leaf_block for its collision leaves, the same block type used for BSP leaves,
    /// rather than a separate leaf layout.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "collision leaves", "", "", "")]
    public FieldTypes.tag_block<bsp_leaf_block> collision_leaves = new FieldTypes.tag_block<bsp_leaf_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "surface references", "", "", "")]
    public FieldTypes.tag_block<bsp_surface_reference_block> surface_references = new FieldTypes.tag_block<bsp_surface_reference_block>();
}
    /// <summary>
    /// Two shorts and one int make up the 8 bytes in the definition; as a short, cluster ranges
    /// from -32768 to 32767.
    /// </summary>
    [Attributes.TagBlockDefinition(8, 8, 8, 0, 4, 65536)]
    public class bsp_leaf_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "cluster", "", "", "")]
    public short cluster;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "surface reference count", "", "", "")]
    public short surface_reference_count;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "first surface reference index", "", "", "")]
    public int first_surface_reference_index;
}
    /// <summary>
    /// Same 2 + 2 + 4 byte shape as bsp_leaf_block: two short indices followed by a four-byte node
    /// index.
    /// </summary>
    [Attributes.TagBlockDefinition(8, 8, 8, 0, 4, 262144)]
    public class bsp_surface_reference_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "strip index", "", "", "")]
    public short strip_index;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "lightmap triangle index", "", "", "")]
    public short lightmap_triangle_index;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "bsp node index", "", "", "")]
    public int bsp_node_index;
}
    /// <summary>
    /// A whole tag, not just a block: it derives from TagInstance, and its TagGroupDefinition gives
    /// the group tag "ai**" and the name scenario_ai_resource, with the same three leading sizes
    /// repeated in its TagBlockDefinition. All nineteen of its fields are nested tag_block lists
    /// covering styles, squads, zones, characters, animation, script and recording references,
    /// conversations, orders, triggers, and the BSP, weapon and vehicle blocks they sit beside.
    /// </summary>
    [Attributes.TagGroupDefinition(152, 152, 228, 0, "ai**", "", "scenario_ai_resource")]
    [Attributes.TagBlockDefinition(152, 152, 228, 0, 4, 1)]
    public class scenario_ai_resource_block : TagInstance
    {
    /// <summary>
    /// The field name and its label are kept exactly as spelled; the label only changes the editor
    /// text, while the field name is what other code uses.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "style pallette", "", "", "")]
    public FieldTypes.tag_block<style_palette_block> style_pallette = new FieldTypes.tag_block<style_palette_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "squad groups", "", "", "")]
    public FieldTypes.tag_block<squad_groups_block> squad_groups = new FieldTypes.tag_block<squad_groups_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "squads", "", "", "")]
    public FieldTypes.tag_block<squads_block> squads = new FieldTypes.tag_block<squads_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "zones", "", "", "")]
    public FieldTypes.tag_block<zone_block> zones = new FieldTypes.tag_block<zone_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "character palette", "", "", "")]
    public FieldTypes.tag_block<character_palette_block> character_palette = new FieldTypes.tag_block<character_palette_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "ai animation references", "", "", "")]
    public FieldTypes.tag_block<ai_animation_reference_block> ai_animation_references = new FieldTypes.tag_block<ai_animation_reference_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "ai script references", "", "", "")]
    public FieldTypes.tag_block<ai_script_reference_block> ai_script_references = new FieldTypes.tag_block<ai_script_reference_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "ai recording references", "", "", "")]
    public FieldTypes.tag_block<ai_recording_reference_block> ai_recording_references = new FieldTypes.tag_block<ai_recording_reference_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "ai conversations", "", "", "")]
    public FieldTypes.tag_block<ai_conversation_block> ai_conversations = new FieldTypes.tag_block<ai_conversation_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "scripting data", "", "", "")]
    public FieldTypes.tag_block<cs_script_data_block> scripting_data = new FieldTypes.tag_block<cs_script_data_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "Orders", "", "", "")]
    public FieldTypes.tag_block<orders_block> orders = new FieldTypes.tag_block<orders_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "Triggers", "", "", "")]
    public FieldTypes.tag_block<triggers_block> triggers = new FieldTypes.tag_block<triggers_block>();
    /// <summary>
    /// Reuses scenario_structure_bsp_reference_block, the same block type the bipeds resource
    /// stores as structure_references.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "bsp references", "", "", "")]
    public FieldTypes.tag_block<scenario_structure_bsp_reference_block> bsp_references = new FieldTypes.tag_block<scenario_structure_bsp_reference_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "weapon references", "", "", "")]
    public FieldTypes.tag_block<scenario_weapon_palette_block> weapon_references = new FieldTypes.tag_block<scenario_weapon_palette_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "vehicle references", "", "", "")]
    public FieldTypes.tag_block<scenario_vehicle_palette_block> vehicle_references = new FieldTypes.tag_block<scenario_vehicle_palette_block>();
    /// <summary>
    /// Holds scenario_vehicle_block entries, a different block type from the
    /// scenario_vehicle_palette_block used by vehicle_references just above.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "vehicle datum references", "", "", "")]
    public FieldTypes.tag_block<scenario_vehicle_block> vehicle_datum_references = new FieldTypes.tag_block<scenario_vehicle_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "mission dialogue scenes", "", "", "")]
    public FieldTypes.tag_block<ai_scene_block> mission_dialogue_scenes = new FieldTypes.tag_block<ai_scene_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "flocks", "", "", "")]
    public FieldTypes.tag_block<flock_definition_block> flocks = new FieldTypes.tag_block<flock_definition_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "trigger volume references", "", "", "")]
    public FieldTypes.tag_block<scenario_trigger_volume_block> trigger_volume_references = new FieldTypes.tag_block<scenario_trigger_volume_block>();
}
    /// <summary>
    /// Also a whole tag, a TagInstance with group tag "*ipd", that bundles the biped palette and
    /// biped objects with object names, structure references and editor folders in one resource.
    /// </summary>
    [Attributes.TagGroupDefinition(52, 52, 76, 0, "*ipd", "", "scenario_bipeds_resource")]
    [Attributes.TagBlockDefinition(52, 52, 76, 0, 4, 1)]
    public class scenario_bipeds_resource_block : TagInstance
    {
    /// <summary>
    /// The one plain value in this tag, a ReadOnly int placed ahead of all six block fields.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "next object id salt", "", "", "")]
    public int next_object_id_salt;
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "names", "", "", "")]
    public FieldTypes.tag_block<scenario_object_names_block> names = new FieldTypes.tag_block<scenario_object_names_block>();
    /// <summary>
    /// Has an empty label and the ReadOnly flag, so the editor shows it without a name and does not
    /// allow edits; it still holds its place among the fields between names and structure
    /// references.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "", "", "", "")]
    public FieldTypes.tag_block<dont_use_me_scenario_environment_object_block> _noNameField0 = new FieldTypes.tag_block<dont_use_me_scenario_environment_object_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "structure references", "", "", "")]
    public FieldTypes.tag_block<scenario_structure_bsp_reference_block> structure_references = new FieldTypes.tag_block<scenario_structure_bsp_reference_block>();
    /// <summary>
    /// palette holds scenario_biped_palette_block entries and objects holds scenario_biped_block
    /// entries, two separate block types kept side by side.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "palette", "", "", "")]
    public FieldTypes.tag_block<scenario_biped_palette_block> palette = new FieldTypes.tag_block<scenario_biped_palette_block>();
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.None, "objects", "", "", "")]
    public FieldTypes.tag_block<scenario_biped_block> objects = new FieldTypes.tag_block<scenario_biped_block>();
    /// <summary>
    /// Editor folders are ReadOnly here, unlike the names, palette and objects lists, which are
    /// flagged None.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.ReadOnly, "editor folders", "", "", "")]
    public FieldTypes.tag_block<g_scenario_editor_folder_block> editor_folders = new FieldTypes.tag_block<g_scenario_editor_folder_block>();
}
    /// <summary>
    /// Each entry is one sky reference, flagged as the block name so the entry is named by the sky
    /// it points to.
    /// </summary>
    [Attributes.TagBlockDefinition(8, 8, 16, 0, 4, 32)]
    public class scenario_sky_reference_block
    {
    /// <summary>
    /// The group tag "sky " ends in a space, which keeps it four characters long like "scnr";
    /// trimming it gives a different string.
    /// </summary>
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.BlockName, "sky", "", "", "")]
    [Attributes.TagReference("sky ")]
    public FieldTypes.TagReference sky = new FieldTypes.TagReference();
}
    /// <summary>
    /// One reference to another scenario tag ("scnr"), followed by 16 padding bytes, within the 24
    /// bytes given in its definition.
    /// </summary>
    [Attributes.TagBlockDefinition(24, 24, 32, 0, 4, 16)]
    public class scenario_child_scenario_block
    {
    [Attributes.EditorMarkUp(Attributes.EditorMarkUpFlags.BlockName, "child scenario", "", "", "")]
    [Attributes.TagReference("scnr")]
    public FieldTypes.TagReference child_scenario = new FieldTypes.TagReference();

    [Attributes.Padding(Attributes.PaddingType.Padding, 16)]
    public byte[] _padding0 = new byte[16];
}
}
