/*
 * Describes a scenario scenery resource as a tag group. It holds two read-only salt counters and
 * then variable-length blocks for object names, structure BSP references, scenery and crate
 * palettes with their placed objects, and editor folders. Every block field starts as an empty
 * tag_block, so a new instance begins with empty blocks rather than nulls.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Declared both as a tag group, with its group code and name, and as a tag block. The two
	/// attributes repeat the same first four arguments.
	/// </summary>
	[TagGroupDefinition(0x48, 0x48, 0x68, 0x0, "*cen", "", "scenario_scenery_resource")]
	[TagBlockDefinition(0x48, 0x48, 0x68, 0x0, 0x4, 0x1)]
	public class scenario_scenery_resource_block : TagInstance
	{
		/// <summary>
		/// Both salt counters are read-only in the editor and start at 0.
		/// </summary>
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "next scenery object id salt")]
		public int next_scenery_object_id_salt;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "next block object id salt")]
		public int next_block_object_id_salt;
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "names")]
		public tag_block<scenario_object_names_block> names = new tag_block<scenario_object_names_block>();
		
		/// <summary>
		/// This block has no display label and is read-only, yet it keeps its place between names
		/// and structure references.
		/// </summary>
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly)]
		public tag_block<dont_use_me_scenario_environment_object_block> _noNameField0 = new tag_block<dont_use_me_scenario_environment_object_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "structure references")]
		public tag_block<scenario_structure_bsp_reference_block> structure_references = new tag_block<scenario_structure_bsp_reference_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "palette")]
		public tag_block<scenario_scenery_palette_block> palette = new tag_block<scenario_scenery_palette_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "objects")]
		public tag_block<scenario_scenery_block> objects = new tag_block<scenario_scenery_block>();
		
		/// <summary>
		/// The crate palette and crate objects reuse the labels palette and objects from the
		/// scenery pair above. Only the field names palette1 and objects1 tell them apart in code.
		/// </summary>
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "palette")]
		public tag_block<scenario_crate_palette_block> palette1 = new tag_block<scenario_crate_palette_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.None, "objects")]
		public tag_block<scenario_crate_block> objects1 = new tag_block<scenario_crate_block>();
		
		[EditorMarkUpAttribute(EditorMarkUpFlags.ReadOnly, "editor folders")]
		public tag_block<g_scenario_editor_folder_block> editor_folders = new tag_block<g_scenario_editor_folder_block>();
		
		public scenario_scenery_resource_block()
		{
		}
	}
}
