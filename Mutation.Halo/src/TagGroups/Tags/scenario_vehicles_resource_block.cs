/*
 * Declares a tag group class, deriving from TagInstance, that bundles the vehicle entries of a
 * scenario. It stores a read-only ID salt and six nested lists: names, an unnamed read-only list,
 * structure references, palette, objects and editor folders. Every list is created at declaration,
 * so none is null on a new instance.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    /// <summary>
    /// The first four arguments match between the group and block attributes.
    /// </summary>
    [TagGroupDefinition(52, 52, 76, 0, "*ehi", "", "scenario_vehicles_resource")]
    [TagBlockDefinition(52, 52, 76, 0, 4, 1)]
    public class scenario_vehicles_resource_block : TagInstance
    {
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "next object id salt", "", "", "")]
        public int next_object_id_salt;
        
        [EditorMarkUp(EditorMarkUpFlags.None, "names", "", "", "")]
        public tag_block<scenario_object_names_block> names = new tag_block<scenario_object_names_block>();
        
        /// <summary>
        /// The editor label is empty, so this list is shown without a name and cannot be edited
        /// there.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "", "", "", "")]
        public tag_block<dont_use_me_scenario_environment_object_block> _noNameField0 = new tag_block<dont_use_me_scenario_environment_object_block>();
        
        [EditorMarkUp(EditorMarkUpFlags.None, "structure references", "", "", "")]
        public tag_block<scenario_structure_bsp_reference_block> structure_references = new tag_block<scenario_structure_bsp_reference_block>();
        
        /// <summary>
        /// Palette and objects are the only lists with vehicle-specific element types. The other
        /// lists use the same element types as the weapons resource class.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "palette", "", "", "")]
        public tag_block<scenario_vehicle_palette_block> palette = new tag_block<scenario_vehicle_palette_block>();
        
        [EditorMarkUp(EditorMarkUpFlags.None, "objects", "", "", "")]
        public tag_block<scenario_vehicle_block> objects = new tag_block<scenario_vehicle_block>();
        
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "editor folders", "", "", "")]
        public tag_block<g_scenario_editor_folder_block> editor_folders = new tag_block<g_scenario_editor_folder_block>();
    }
}
