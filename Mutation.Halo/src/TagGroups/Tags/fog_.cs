/*
 * Describes the planar fog tag as two classes whose public fields, together with their attributes,
 * give each stored value along with its editor label, units and help text. planar_fog_block is the
 * tag's root. It is bound to the "fog " group and derives from TagInstance. It holds density,
 * distance, color and sound settings, a six-bit flag set, and a nested list of
 * planar_fog_patchy_fog_block entries. Padding byte arrays sit between groups of values. The
 * Explanation fields carry a heading and text and have no attributes.
 */
using System;

using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

using TagData                             = Mutation.Halo.TagGroups.FieldTypes.TagData;
using TagReference                        = Mutation.Halo.TagGroups.FieldTypes.TagReference;
using Explanation                         = Mutation.Halo.TagGroups.FieldTypes.Explanation;

namespace Mutation.Halo.TagGroups.Tags
{
	#region [[ BLOCKS ]] _______________________________________________________

	/// <summary>
	/// The first four arguments here match those of the TagBlockDefinition below, so change them
	/// together if either one changes.
	/// </summary>
	[TagGroupDefinition(96, 220, 132, 0, "fog ", "", "planar_fog")]
	[TagBlockDefinition(96, 220, 132, 0, 4, 1)]
	public class planar_fog_block : TagInstance
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "flags")]
		public b_flags flags = 0;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "priority")]
		public short priority = 0;
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum density", "[0,1]", "planar fog density is clamped to this value")]
		public float maximum_density = 0.0f;
		[EditorMarkUp(EditorMarkUpFlags.None, "opaque distance", "world units", "the fog becomes opaque (maximum density) at this distance from the viewer")]
		public float opaque_distance = 0.0f;
		[EditorMarkUp(EditorMarkUpFlags.None, "opaque depth", "world units", "the fog becomes opaque at this distance below fog plane")]
		public float opaque_depth = 0.0f;
		[EditorMarkUp(EditorMarkUpFlags.None, "atmospheric-planar depth", "world units", "distances above fog plane where atmospheric fog supercedes planar fog and visa-versa")]
		public RealBounds atmospheric_planar_depth;
		[EditorMarkUp(EditorMarkUpFlags.None, "eye offset scale", "[-1,1]", "negative numbers are bad, mmmkay?")]
		public float eye_offset_scale = 0.0f;
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "color")]
		public RealColorRgb color;
		[EditorMarkUp(EditorMarkUpFlags.None, "environment damping factor", "", "scales the surrounding background sound by this much")]
		public float environment_damping_factor = 0.0f;
		[EditorMarkUp(EditorMarkUpFlags.None, "background sound gain", "", "scale for fog background sound")]
		public float background_sound_gain = 0.0f;
		/// <summary>
		/// A heading with warning text for the planar fog settings. Unlike the stored fields around
		/// it, it has no EditorMarkUp or Padding attribute.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("PLANAR FOG", "Please don't use these flags unless you know what you're doing! Come talk to Dana first.");
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "global material name")]
		public string_id global_material_name = 0;
		/// <summary>
		/// Each padding array is allocated with exactly the byte count named in its attribute (2,
		/// 2, 72, 4, 4, 4, 32, 100 and 80 in this class). If one of the two changes, the other must
		/// change with it.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];
		[Padding(PaddingType.Useless, 72)]
		public byte[] _padding2 = new byte[72];
		public Explanation _explanationField1 = new Explanation("DENSITY", @"");
		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding3 = new byte[4];
		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding4 = new byte[4];
		[Padding(PaddingType.Useless, 4)]
		public byte[] _padding5 = new byte[4];
		public Explanation _explanationField2 = new Explanation("DENSITY (ADVANCED CONTROLS)", @"");
		[Padding(PaddingType.Useless, 32)]
		public byte[] _padding6 = new byte[32];
		public Explanation _explanationField3 = new Explanation("COLOR", @"");
		[Padding(PaddingType.Useless, 100)]
		public byte[] _padding7 = new byte[100];
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "patchy fog")]
		public tag_block<planar_fog_patchy_fog_block> patchy_fog = new tag_block<planar_fog_patchy_fog_block>();
		public Explanation _explanationField4 = new Explanation("SOUND", @"");
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "background sound")]
		[TagReference("lsnd")]
		public TagReference background_sound = new TagReference();
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "sound environment")]
		[TagReference("snde")]
		public TagReference sound_environment = new TagReference();
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "enter sound")]
		[TagReference("snd!")]
		public TagReference enter_sound = new TagReference();
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "exit sound")]
		[TagReference("snd!")]
		public TagReference exit_sound = new TagReference();
		[Padding(PaddingType.Useless, 80)]
		public byte[] _padding8 = new byte[80];

		/// <summary>
		/// Bit flags held in a 16-bit short, with members 1, 2, 4, 8, 16 and 32. For example,
		/// setting render_only_submerged_geometry and do_not_render gives 1 + 16 = 17. Bits above 1
		/// &lt;&lt; 5 have no named member.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "render only submerged geometry")] render_only_submerged_geometry = 1 << 0,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "extend infinitely while visible")] extend_infinitely_while_visible = 1 << 1,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "don't floodfill")] don_t_floodfill = 1 << 2,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "aggressive floodfill")] aggressive_floodfill = 1 << 3,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "do not render")] do_not_render = 1 << 4,
			[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "do not render unless submerged")] do_not_render_unless_submerged = 1 << 5,
		}
		#endregion
	}
	/// <summary>
	/// One entry of planar_fog_block.patchy_fog. It holds a color, density and distance ranges, a
	/// fade-in depth fraction and a reference to an fpch tag. Unlike the root, it does not derive
	/// from TagInstance.
	/// </summary>
	[TagBlockDefinition(52, 52, 60, 0, 4, 1)]
	public class planar_fog_patchy_fog_block
	{
		#region ** Data **

		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "color")]
		public RealColorRgb color;
		[EditorMarkUp(EditorMarkUpFlags.None, "density", "[0,1]")]
		public RealFractionBounds density;
		[EditorMarkUp(EditorMarkUpFlags.None, "distance", "world units")]
		public RealBounds distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "min depth fraction", "[0,1]", "in range (0,max_depth) world units, where patchy fog starts fading in")]
		public float min_depth_fraction = 0.0f;
		/// <summary>
		/// As in the root block, each array's length equals its attribute's byte count (12, 16,
		/// 12).
		/// </summary>
		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding0 = new byte[12];
		[Padding(PaddingType.Useless, 16)]
		public byte[] _padding1 = new byte[16];
		[Padding(PaddingType.Useless, 12)]
		public byte[] _padding2 = new byte[12];
		[EditorMarkUp(flags: EditorMarkUpFlags.None, name: "patchy fog")]
		[TagReference("fpch")]
		public TagReference patchy_fog = new TagReference();

		#endregion
	}
	#endregion
}
