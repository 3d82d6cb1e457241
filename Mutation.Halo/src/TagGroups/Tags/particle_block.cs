/*
 * Defines the particle tag group, the block type that is both the group's root instance and a
 * reusable block. Its fields are declared in a fixed order: a bit-flag word, a billboard style,
 * and a sequence range. Shader settings, color, alpha, scale, rotation and frame-index property
 * structs follow. The last fields are spawned-effect references and nested blocks for locations,
 * attached systems and post-process shaders. Explanation fields are placed between the groups and
 * carry only editor headings and help text. Padding fields fill out the layout around the real
 * data.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(188, 188, 248, 0, "prt3", "", "particle")]
	[TagBlockDefinition(188, 188, 248, 0, 4, 1)]
	public class particle_block : TagInstance
	{
		/// <summary>
		/// Each flag holds its own power-of-two bit, so any set of flags can be combined with
		/// bitwise OR in one uint. For example, spins plus dies in air gives 0x1001.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "spins", "", "", "")]
			spins = 1u,
			[EditorMarkUp(EditorMarkUpFlags.None, "random u mirror", "", "", "")]
			random_u_mirror = 2u,
			[EditorMarkUp(EditorMarkUpFlags.None, "random v mirror", "", "", "")]
			random_v_mirror = 4u,
			[EditorMarkUp(EditorMarkUpFlags.None, "frame animation one shot", "", "", "")]
			frame_animation_one_shot = 8u,
			[EditorMarkUp(EditorMarkUpFlags.None, "select random sequence", "", "", "")]
			select_random_sequence = 0x10u,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable frame blending", "", "", "")]
			disable_frame_blending = 0x20u,
			[EditorMarkUp(EditorMarkUpFlags.None, "can animate backwards", "", "", "")]
			can_animate_backwards = 0x40u,
			[EditorMarkUp(EditorMarkUpFlags.None, "receive lightmap lighting", "", "", "")]
			receive_lightmap_lighting = 0x80u,
			[EditorMarkUp(EditorMarkUpFlags.None, "tint from diffuse texture", "", "", "")]
			tint_from_diffuse_texture = 0x100u,
			[EditorMarkUp(EditorMarkUpFlags.None, "dies at rest", "", "", "")]
			dies_at_rest = 0x200u,
			[EditorMarkUp(EditorMarkUpFlags.None, "dies on structure collision", "", "", "")]
			dies_on_structure_collision = 0x400u,
			[EditorMarkUp(EditorMarkUpFlags.None, "dies in media", "", "", "")]
			dies_in_media = 0x800u,
			[EditorMarkUp(EditorMarkUpFlags.None, "dies in air", "", "", "")]
			dies_in_air = 0x1000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "bitmap authored vertically", "", "", "")]
			bitmap_authored_vertically = 0x2000u,
			[EditorMarkUp(EditorMarkUpFlags.None, "has sweetener", "", "", "")]
			has_sweetener = 0x4000u
		}

		/// <summary>
		/// The members have no explicit values, so the short values run from screen facing = 0 to
		/// horizontal = 4. Reordering the members changes the number stored for each style.
		/// </summary>
		public enum e_particle_billboard_style : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "screen facing", "", "", "")]
			screen_facing,
			[EditorMarkUp(EditorMarkUpFlags.None, "parallel to direction", "", "", "")]
			parallel_to_direction,
			[EditorMarkUp(EditorMarkUpFlags.None, "perpendicular to direction", "", "", "")]
			perpendicular_to_direction,
			[EditorMarkUp(EditorMarkUpFlags.None, "vertical", "", "", "")]
			vertical,
			[EditorMarkUp(EditorMarkUpFlags.None, "horizontal", "", "", "")]
			horizontal
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		[EditorMarkUp(EditorMarkUpFlags.None, "particle billboard style", "", "", "")]
		public e_particle_billboard_style particle_billboard_style;

		/// <summary>
		/// The first sequence index and the sequence count are both shorts, so each can reach at
		/// most 32767.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "first sequence index", "", "", "")]
		public short first_sequence_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "sequence count", "", "", "")]
		public short sequence_count;

		/// <summary>
		/// As with every padding field in this class, the array length equals the size given in its
		/// Padding attribute. Both must change together.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		/// <summary>
		/// This is an editor heading with no stored data. It starts the group made of the shader
		/// template and the shader parameters.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Shader Parameters", "");

		/// <summary>
		/// The reference carries the group code "stem", so it names a tag of that group, not an
		/// arbitrary tag.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "shader template", "", "", "")]
		[TagReference("stem")]
		public TagReference shader_template = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "shader parameters", "", "", "")]
		public tag_block<global_shader_parameter_block> shader_parameters = new tag_block<global_shader_parameter_block>();

		public Explanation _explanationField1 = new Explanation("Color", "controls how the color of the particle changes as\na function of its input");

		/// <summary>
		/// Color is the only property struct here that uses "PRPC". Alpha, scale, rotation and
		/// frame index all use "PRPS" with the scalar struct type.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
		[TagStruct("PRPC")]
		public particle_property_color_struct_new_block color = new particle_property_color_struct_new_block();

		public Explanation _explanationField2 = new Explanation("Alpha", "seperate from color, controls how the particle fades\nas a function of its input");

		[EditorMarkUp(EditorMarkUpFlags.None, "alpha", "", "", "")]
		[TagStruct("PRPS")]
		public particle_property_scalar_struct_new_block alpha = new particle_property_scalar_struct_new_block();

		public Explanation _explanationField3 = new Explanation("Scale", "controls how the size of a particle changes as\na function of its input");

		[EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
		[TagStruct("PRPS")]
		public particle_property_scalar_struct_new_block scale = new particle_property_scalar_struct_new_block();

		/// <summary>
		/// The help text maps the input range 0 to 1 onto a full turn. So an output of 0.25 would
		/// mean 90 degrees, and 0.75 would mean 270 degrees.
		/// </summary>
		public Explanation _explanationField4 = new Explanation("Rotation", "controls how the particle rotates. 0= 0 degrees, .5= 180 degrees, 1.0= 360 degrees");

		[EditorMarkUp(EditorMarkUpFlags.None, "rotation", "", "", "")]
		[TagStruct("PRPS")]
		public particle_property_scalar_struct_new_block rotation = new particle_property_scalar_struct_new_block();

		public Explanation _explanationField5 = new Explanation("Frame index", "provides finer grain control over how the animation\nhappens.  a output of 0.25 means that when that input\nis fed in, the particle will be 25% of the way through\nits animation.");

		[EditorMarkUp(EditorMarkUpFlags.None, "frame index", "", "", "")]
		[TagStruct("PRPS")]
		public particle_property_scalar_struct_new_block frame_index = new particle_property_scalar_struct_new_block();

		public Explanation _explanationField6 = new Explanation("Spawned Effects", "collision occurs when particle physics has collision, death spawned when particle dies");

		/// <summary>
		/// This reference and the death effect carry "****" instead of a single group code. Their
		/// tooltips list effect, material effect or sound as the kinds of tag they point to.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "collision effect", "", "effect, material effect or sound spawned when this particle collides with something", "")]
		[TagReference("****")]
		public TagReference collision_effect = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "death effect", "", "effect, material effect or sound spawned when this particle dies", "")]
		[TagReference("****")]
		public TagReference death_effect = new TagReference();

		/// <summary>
		/// The help text describes three location values: up, gravity and NONE. Each one gives a
		/// direction for the particles that are shot from an attached system.
		/// </summary>
		public Explanation _explanationField7 = new Explanation("Attached Particle Systems", "Locations:\nup - particles shoot straight up\ngravity - particles shoot straight down\nNONE - opposite of particle direction");

		[EditorMarkUp(EditorMarkUpFlags.None, "locations", "", "", "")]
		public tag_block<effect_locations_block> locations = new tag_block<effect_locations_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "attached particle systems", "", "", "")]
		public tag_block<particle_system_definition_block_new> attached_particle_systems = new tag_block<particle_system_definition_block_new>();

		/// <summary>
		/// This block has no EditorMarkUp attribute, unlike the named blocks before it, so it has
		/// no editor label.
		/// </summary>
		public tag_block<shader_postprocess_definition_new_block> _noNameField2 = new tag_block<shader_postprocess_definition_new_block>();

		/// <summary>
		/// Three padding arrays of 8, 16 and 16 bytes close the block, and they hold no named data.
		/// </summary>
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding1 = new byte[8];

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding2 = new byte[16];

		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding3 = new byte[16];
	}
}
