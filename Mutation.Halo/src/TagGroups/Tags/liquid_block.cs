/*
 * Defines the liquid tag group, registered as tdtl, as a TagInstance whose root block holds a type
 * selector, falloff and cutoff distances from the camera in world units, an attachment marker name
 * and a list of arcs. An explanation entry and padding arrays of 2, 56 and 32 bytes sit between
 * those fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(112, 236, 116, 0x0, "tdtl", "", "liquid")]
    [TagBlockDefinition(112, 236, 116, 0x0, 4, 1)]
	public class liquid_block : TagInstance
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		public e_type type;

		[EditorMarkUp(EditorMarkUpFlags.None, "falloff distance from camera", "world units", "", "")]
		public float falloff_distance_from_camera;

		[EditorMarkUp(EditorMarkUpFlags.None, "cutoff distance from camera", "world units", "", "")]
		public float cutoff_distance_from_camera;

		public Explanation _explanationField0 = new Explanation("LIQUID", "");

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "attachment marker name", "", "", "")]
		public string_id attachment_marker_name = (string_id)0;

		[Padding(PaddingType.Padding, 56)]
		public byte[] _padding1 = new byte[56];

		[Padding(PaddingType.Padding, 32)]
		public byte[] _padding2 = new byte[32];

		[EditorMarkUp(EditorMarkUpFlags.None, "arcs", "", "", "")]
		public tag_block<liquid_arc_block> arcs = new tag_block<liquid_arc_block>();

        public liquid_block() { }

        /// <summary>
        /// Backed by short, so the members take the values 0 for standard, 1 for weapon to
        /// projectile and 2 for projectile from weapon.
        /// </summary>
        public enum e_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "standard", "", "", "")]
			standard,
			[EditorMarkUp(EditorMarkUpFlags.None, "weapon to projectile", "", "", "")]
			weapon_to_projectile,
			[EditorMarkUp(EditorMarkUpFlags.None, "projectile from weapon", "", "", "")]
			projectile_from_weapon,
		}
    }
}
