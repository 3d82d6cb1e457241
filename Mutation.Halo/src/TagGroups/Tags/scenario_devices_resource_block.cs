/*
 * Holds a scenario's device placements in one tag type. It covers three kinds of device: machines,
 * controls and light fixtures. Each kind is stored as a placement block followed by its palette.
 * Shared names, bsp references, device groups and editor folders sit alongside them. Three
 * read-only salt counters are labelled one per device kind. All eleven block fields are allocated
 * at construction, so none starts out null.
 */
using System.ComponentModel;
using Mutation;
using Mutation.Halo;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(100, 100, 144, 0, @"dgr*", @"", @"scenario_devices_resource")]
	[TagBlockDefinition(100, 100, 144, 0, 4, 1)]
    public class scenario_devices_resource_block : TagInstance
    {
		/// <summary>
		/// Three 32-bit counters come first, labelled for machines, controls and light fixtures.
		/// That is the same order as the device blocks further down. All three are read-only in the
		/// editor.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, @"next machine id salt", @"", @"", @"")]
		public int next_machine_id_salt;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, @"next control id salt", @"", @"", @"")]
		public int next_control_id_salt;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, @"next light fixture id salt", @"", @"", @"")]
		public int next_light_fixture_id_salt;
		[EditorMarkUp(EditorMarkUpFlags.None, @"names", @"", @"", @"")]
		public tag_block<scenario_object_names_block> names = new tag_block<scenario_object_names_block>();
		/// <summary>
		/// This is the same empty-labelled, read-only block that the creature, equipment and lights
		/// resources carry right after names.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, @"", @"", @"", @"")]
		public tag_block<dont_use_me_scenario_environment_object_block> _noNameField0 = new tag_block<dont_use_me_scenario_environment_object_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"structure references", @"", @"", @"")]
		public tag_block<scenario_structure_bsp_reference_block> structure_references = new tag_block<scenario_structure_bsp_reference_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"device groups", @"", @"", @"")]
		public tag_block<device_group_block> device_groups = new tag_block<device_group_block>();
		/// <summary>
		/// Here each placement block comes before its palette. The creature, equipment and lights
		/// resources use the reverse order, with the palette first.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, @"machines", @"", @"", @"")]
		public tag_block<scenario_machine_block> machines = new tag_block<scenario_machine_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"machine palette", @"", @"", @"")]
		public tag_block<scenario_machine_palette_block> machine_palette = new tag_block<scenario_machine_palette_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"controls", @"", @"", @"")]
		public tag_block<scenario_control_block> controls = new tag_block<scenario_control_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"control palette", @"", @"", @"")]
		public tag_block<scenario_control_palette_block> control_palette = new tag_block<scenario_control_palette_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"light fixtures", @"", @"", @"")]
		public tag_block<scenario_light_fixture_block> light_fixtures = new tag_block<scenario_light_fixture_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, @"light fixture palette", @"", @"", @"")]
		public tag_block<scenario_light_fixture_palette_block> light_fixture_palette = new tag_block<scenario_light_fixture_palette_block>();
		/// <summary>
		/// Read-only in the editor, like the three salts and the unnamed block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, @"editor folders", @"", @"", @"")]
		public tag_block<g_scenario_editor_folder_block> editor_folders = new tag_block<g_scenario_editor_folder_block>();
    }
}
