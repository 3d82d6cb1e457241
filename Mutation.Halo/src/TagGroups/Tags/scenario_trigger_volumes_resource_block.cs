/*
 * Declares a tag group class, deriving from TagInstance, that carries two nested lists: trigger
 * volumes and object names. Both lists are created at declaration, so neither is null on a new
 * instance.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    /// <summary>
    /// The group and block attributes repeat the same first four arguments.
    /// </summary>
    [TagGroupDefinition(16, 16, 24, 0, "trg*", "", "scenario_trigger_volumes_resource")]
    [TagBlockDefinition(16, 16, 24, 0, 4, 1)]
    public class scenario_trigger_volumes_resource_block : TagInstance
    {
        
        [EditorMarkUp(EditorMarkUpFlags.None, "trigger volumes", "", "", "")]
        public tag_block<scenario_trigger_volume_block> trigger_volumes = new tag_block<scenario_trigger_volume_block>();
        
        [EditorMarkUp(EditorMarkUpFlags.None, "object names", "", "", "")]
        public tag_block<scenario_object_names_block> object_names = new tag_block<scenario_object_names_block>();
    }
}
