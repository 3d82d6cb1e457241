/*
 * Holds a scenario's creature placements as a standalone tag type. It contains a read-only salt
 * counter, the object name list, bsp references, a creature palette, the placed creatures and
 * editor folders. All six block fields are allocated at construction. The equipment and lights
 * resource types share this exact shape and differ only in palette and object element types and
 * group names.
 */
using System.ComponentModel;
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(52, 52, 76, 0, @"*rea", @"", @"scenario_creature_resource")]
	[TagBlockDefinition(52, 52, 76, 0, 4, 1)]
    public class scenario_creature_resource_block : TagInstance
    {
		/// <summary>
		/// Read-only in the editor, like the unnamed block and the editor folders. Names,
		/// references, palette and objects are flagged None.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, @"next object id salt", @"", @"", @"")]
		public int next_object_id_salt;
		[EditorMarkUp(EditorMarkUpFlags.None, @"names", @"", @"", @"")]
		public tag_block<scenario_object_names_block> names = new tag_block<scenario_object_names_block>();
		/// <summary>
		/// Carries an empty editor label together with the read-only flag.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, @"", @"", @"", @"")]
		public tag_block<dont_use_me_scenario_environment_object_block> _noNameField0 = new tag_block<dont_use_me_scenario_environment_object_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"structure references", @"", @"", @"")]
		public tag_block<scenario_structure_bsp_reference_block> structure_references = new tag_block<scenario_structure_bsp_reference_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"palette", @"", @"", @"")]
		public tag_block<scenario_creature_palette_block> palette = new tag_block<scenario_creature_palette_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"objects", @"", @"", @"")]
		public tag_block<scenario_creature_block> objects = new tag_block<scenario_creature_block>();
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, @"editor folders", @"", @"", @"")]
		public tag_block<g_scenario_editor_folder_block> editor_folders = new tag_block<g_scenario_editor_folder_block>();
    }
}
