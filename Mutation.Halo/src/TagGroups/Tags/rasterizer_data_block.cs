/*
 * Declares a tag block of rasterizer settings: a flag word, refraction and tint values for normal
 * and hyper-stealth modes, then groups of bitm references, a vertex shader list and a global
 * shader reference. Explanation fields placed among the data fields carry section headings and
 * notes and have no markup attribute. Many bitmap references are labeled UNUSED and flagged
 * Advanced. Three padding arrays of 16, 36 and 2 bytes sit between groups.
 */
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(264, 264, 428, 0, 4, 1)]
	public class rasterizer_data_block
	{
        /// <summary>
        /// This flag enum is stored as a short, and tint_edge_density is bit 0, so a flags value of
        /// 1 sets it and 0 clears it.
        /// </summary>
        [System.Flags]
		public enum b_flags : short
		{
            [EditorMarkUp(EditorMarkUpFlags.None, "tint edge density", "", "", "")]
			tint_edge_density = 1 << 0,
		}
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
        /// <summary>
        /// Its markup carries "pixels" as the third argument, and so does the hyper-stealth
        /// refraction below.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "refraction amount", "pixels", "", "")]
		public float refraction_amount;
        [EditorMarkUp(EditorMarkUpFlags.None, "distance falloff", "", "", "")]
		public float distance_falloff;
        /// <summary>
        /// The tint color is a RealColorRgb field declared without an initializer, unlike the
        /// reference fields.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "tint color", "", "", "")]
		public RealColorRgb tint_color;
        /// <summary>
        /// The hyper-stealth refraction, falloff and tint fields repeat the three preceding fields
        /// for the hyper-stealth case.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "hyper-stealth refraction", "pixels", "", "")]
		public float hyper_stealth_refraction;
        [EditorMarkUp(EditorMarkUpFlags.None, "hyper-stealth distance falloff", "", "", "")]
		public float hyper_stealth_distance_falloff;
        [EditorMarkUp(EditorMarkUpFlags.None, "hyper-stealth tint color", "", "", "")]
		public RealColorRgb hyper_stealth_tint_color;
		/// <summary>
		/// This Explanation is built with a heading and a note, carries no EditorMarkUp attribute,
		/// and introduces the function texture references that follow.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("function textures", "Used internally by the rasterizer. (Do not change unless you know what you're doing!)");
        [EditorMarkUp(EditorMarkUpFlags.None, "distance attenuation", "", "", "")]
		[TagReference("bitm")]
		public TagReference distance_attenuation = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "vector normalization", "", "", "")]
		[TagReference("bitm")]
		public TagReference vector_normalization = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "gradients", "", "", "")]
		[TagReference("bitm")]
		public TagReference gradients = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused1 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused2 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "glow", "", "", "")]
		[TagReference("bitm")]
		public TagReference glow = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused3 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused4 = new TagReference();
						[Padding(PaddingType.Padding, 16)]
		public byte[] _padding0 = new byte[16];
        /// <summary>
        /// This list holds vertex_shader_reference_block entries, and each entry has one vrtx
        /// reference.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "global vertex shaders", "", "", "")]
		public tag_block<vertex_shader_reference_block> global_vertex_shaders = new tag_block<vertex_shader_reference_block>();
		/// <summary>
		/// This heading covers the three default texture references below, and its note asks that
		/// they never be changed.
		/// </summary>
		public Explanation _explanationField1 = new Explanation("default textures", "Used internally by the rasterizer - additive, multiplicative, detail, vector. (Do not change ever, period.)");
        [EditorMarkUp(EditorMarkUpFlags.None, "default 2D", "", "", "")]
		[TagReference("bitm")]
		public TagReference default_2d = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "default 3D", "", "", "")]
		[TagReference("bitm")]
		public TagReference default_3d = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "default cube map", "", "", "")]
		[TagReference("bitm")]
		public TagReference default_cube_map = new TagReference();
		/// <summary>
		/// This heading covers the four UNUSED experimental bitmap references.
		/// </summary>
		public Explanation _explanationField2 = new Explanation("experimental textures", "Used internally by the rasterizer. (Used by Dana's experimental shaders.)");
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused5 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused6 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused7 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused8 = new TagReference();
		/// <summary>
		/// This heading covers the two UNUSED references that follow.
		/// </summary>
		public Explanation _explanationField3 = new Explanation("video effect textures!", "Used in cinematics.");
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused9 = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused10 = new TagReference();
						/// <summary>
						/// The 36-byte padding's attribute count and array length must stay equal.
						/// </summary>
						[Padding(PaddingType.Padding, 36)]
		public byte[] _padding1 = new byte[36];
		public Explanation _explanationField4 = new Explanation("global shader", "Used for layers that need to do something for other layers to work correctly if the layer is disabled, also used for active-camo, etc.");
        [EditorMarkUp(EditorMarkUpFlags.None, "global shader", "", "", "")]
		[TagReference("shad")]
		public TagReference global_shader = new TagReference();
		/// <summary>
		/// The active camouflage heading has an empty note and is followed only by 2 bytes of
		/// padding, with no data field of its own.
		/// </summary>
		public Explanation _explanationField5 = new Explanation("active camouflage", "");
						[Padding(PaddingType.Padding, 2)]
		public byte[] _padding2 = new byte[2];
		/// <summary>
		/// This heading covers the final UNUSED bitm reference, which is the last field in the
		/// block.
		/// </summary>
		public Explanation _explanationField6 = new Explanation("PC textures!", "The PC can't use 3D textures, so we use this instead.");
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
		[TagReference("bitm")]
		public TagReference unused11 = new TagReference();

	}
}
