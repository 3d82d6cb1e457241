/*
 * Declares a tag block made only of tag references, each bound by its TagReference attribute to
 * one group code such as bitm, colo, hudg or wgtz. Every field is initialized to a new
 * TagReference, so no member starts null. Six references carry the Advanced markup flag: the first
 * five fields and the unnamed one. All the others use None.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(152, 152, 304, 0, 4, 1)]
	public class interface_tag_references
	{
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "obsolete1", "", "", "")]
		[TagReference("bitm")]
		public TagReference obsolete1 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "obsolete2", "", "", "")]
		[TagReference("bitm")]
		public TagReference obsolete2 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "screen color table", "", "", "")]
		[TagReference("colo")]
		public TagReference screen_color_table = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "hud color table", "", "", "")]
		[TagReference("colo")]
		public TagReference hud_color_table = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "editor color table", "", "", "")]
		[TagReference("colo")]
		public TagReference editor_color_table = new TagReference();
        /// <summary>
        /// The dialog color table is the only colo reference marked None; the three color tables
        /// before it are Advanced.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "dialog color table", "", "", "")]
		[TagReference("colo")]
		public TagReference dialog_color_table = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "hud globals", "", "", "")]
		[TagReference("hudg")]
		public TagReference hud_globals = new TagReference();
        /// <summary>
        /// The sweep bitmap and its mask are separate bitm references, both shown with the None
        /// flag.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor sweep bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference motion_sensor_sweep_bitmap = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor sweep bitmap mask", "", "", "")]
		[TagReference("bitm")]
		public TagReference motion_sensor_sweep_bitmap_mask = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "multiplayer hud bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference multiplayer_hud_bitmap = new TagReference();
        /// <summary>
        /// This reference is unnamed and has an empty label, and its group code **** differs from
        /// every other reference in this block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "", "", "", "")]
		[TagReference("****")]
		public TagReference _noNameField0 = new TagReference();
        /// <summary>
        /// The group code hud# has four characters, the same length as every other code here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "hud digits definition", "", "", "")]
		[TagReference("hud#")]
		public TagReference hud_digits_definition = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "motion sensor blip bitmap", "", "", "")]
		[TagReference("bitm")]
		public TagReference motion_sensor_blip_bitmap = new TagReference();
        /// <summary>
        /// The three goo map references are numbered 1 to 3, and each is declared for the bitm
        /// group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "interface goo map1", "", "", "")]
		[TagReference("bitm")]
		public TagReference interface_goo_map1 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "interface goo map2", "", "", "")]
		[TagReference("bitm")]
		public TagReference interface_goo_map2 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "interface goo map3", "", "", "")]
		[TagReference("bitm")]
		public TagReference interface_goo_map3 = new TagReference();
        /// <summary>
        /// The main menu, single player and multiplayer UI globals references all share the wgtz
        /// group code.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "mainmenu ui globals", "", "", "")]
		[TagReference("wgtz")]
		public TagReference mainmenu_ui_globals = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "singleplayer ui globals", "", "", "")]
		[TagReference("wgtz")]
		public TagReference singleplayer_ui_globals = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "multiplayer ui globals", "", "", "")]
		[TagReference("wgtz")]
		public TagReference multiplayer_ui_globals = new TagReference();

	}
}
