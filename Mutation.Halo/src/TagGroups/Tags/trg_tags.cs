/*
 * Declares four data-only classes, each marked as a tag block definition. Their public fields hold
 * values that attributes describe: EditorMarkUp gives labels and tooltips, Padding reserves bytes,
 * BlockIndex and TagReference point at other data, and tag_block and TagStruct nest data. No
 * methods run here, so each class only holds state. Every reference-typed field is created in its
 * initializer, so a new instance has no null members. Child data hangs below its parent: an order
 * ending holds trigger_references entries, and a particle system definition holds its emitter
 * entries.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

/// <summary>
/// Holds one ending of an order: short-backed enums, a float delay, an index to the next order, two
/// padding arrays and a variable-length list of triggers.
/// </summary>
[TagBlockDefinition(20, 20, 24, 0, 4, 12)]
public class order_ending_block
{
	/// <summary>
	/// Backed by short with implicit values, so or is 0 and and is 1, and a new instance starts
	/// with or, the enum's zero value.
	/// </summary>
	public enum e_combination_rule : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "OR", "", "", "")]
		or,
		[EditorMarkUp(EditorMarkUpFlags.None, "AND", "", "", "")]
		and
	}

	/// <summary>
	/// Values count up from none = 0 in declaration order, so support is stored as 11. Inserting a
	/// member anywhere but at the end shifts every later stored value.
	/// </summary>
	public enum e_dialogue_type : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
		none,
		[EditorMarkUp(EditorMarkUpFlags.None, "advance", "", "", "")]
		advance,
		[EditorMarkUp(EditorMarkUpFlags.None, "charge", "", "", "")]
		charge,
		[EditorMarkUp(EditorMarkUpFlags.None, "fall_back", "", "", "")]
		fall_back,
		[EditorMarkUp(EditorMarkUpFlags.None, "retreat", "", "", "")]
		retreat,
		[EditorMarkUp(EditorMarkUpFlags.None, "moveone", "", "", "")]
		moveone,
		[EditorMarkUp(EditorMarkUpFlags.None, "arrival", "", "", "")]
		arrival,
		[EditorMarkUp(EditorMarkUpFlags.None, "enter_vehicle", "", "", "")]
		enter_vehicle,
		[EditorMarkUp(EditorMarkUpFlags.None, "exit_vehicle", "", "", "")]
		exit_vehicle,
		[EditorMarkUp(EditorMarkUpFlags.None, "follow_player", "", "", "")]
		follow_player,
		[EditorMarkUp(EditorMarkUpFlags.None, "leave_player", "", "", "")]
		leave_player,
		[EditorMarkUp(EditorMarkUpFlags.None, "support", "", "", "")]
		support
	}

	[EditorMarkUp(EditorMarkUpFlags.None, "combination rule", "", "", "")]
	public e_combination_rule combination_rule;

	[EditorMarkUp(EditorMarkUpFlags.None, "delay time", "", "", "")]
	public float delay_time;

	[EditorMarkUp(EditorMarkUpFlags.None, "dialogue type", "", "when this ending is triggered, launch a dialogue event of the given type", "")]
	public e_dialogue_type dialogue_type;

	/// <summary>
	/// An index into orders_block, held as a short. It starts at -1, which lies outside any valid
	/// index, so a new ending does not select the first order by default.
	/// </summary>
	[EditorMarkUp(EditorMarkUpFlags.BlockName, "next order", "", "", "")]
	[BlockIndex("orders_block", null, null)]
	public short next_order = -1;

	/// <summary>
	/// Each padding array is allocated to the byte count named in its Padding attribute (2 here, 16
	/// below), so the array length and the attribute agree.
	/// </summary>
	[Padding(PaddingType.Padding, 2)]
	public byte[] _padding0 = new byte[2];

	[Padding(PaddingType.Useless, 16)]
	public byte[] _padding1 = new byte[16];

	/// <summary>
	/// Created empty rather than left null, so triggers can be added to a new ending without
	/// allocating the block first.
	/// </summary>
	[EditorMarkUp(EditorMarkUpFlags.None, "triggers", "", "", "")]
	public tag_block<trigger_references> triggers = new tag_block<trigger_references>();
}

/// <summary>
/// Field for field the same as particle_property_scalar_struct_new_block below, including its
/// nested enums. Because the nested enums are distinct types, a value of one class's enum cannot go
/// into the other class's field without a cast.
/// </summary>
[TagBlockDefinition(16, 16, 20, 0, 4, 1)]
public class particle_property_color_struct_new_block
{
	/// <summary>
	/// Short-backed values from particle_age = 0 through location_random = 16. The input, range and
	/// output-modifier-input fields all use this one enum, so the same value list serves all three
	/// choices.
	/// </summary>
	public enum e_input_variable : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "particle age", "", "", "")]
		particle_age,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle emit time", "", "", "")]
		particle_emit_time,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle random 1", "", "", "")]
		particle_random_1,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle random 2", "", "", "")]
		particle_random_2,
		[EditorMarkUp(EditorMarkUpFlags.None, "emitter age", "", "", "")]
		emitter_age,
		[EditorMarkUp(EditorMarkUpFlags.None, "emitter random 1", "", "", "")]
		emitter_random_1,
		[EditorMarkUp(EditorMarkUpFlags.None, "emitter random 2", "", "", "")]
		emitter_random_2,
		[EditorMarkUp(EditorMarkUpFlags.None, "system lod", "", "", "")]
		system_lod,
		[EditorMarkUp(EditorMarkUpFlags.None, "game time", "", "", "")]
		game_time,
		[EditorMarkUp(EditorMarkUpFlags.None, "effect a scale", "", "", "")]
		effect_a_scale,
		[EditorMarkUp(EditorMarkUpFlags.None, "effect b scale", "", "", "")]
		effect_b_scale,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle rotation", "", "", "")]
		particle_rotation,
		[EditorMarkUp(EditorMarkUpFlags.None, "explosion animation", "", "", "")]
		explosion_animation,
		[EditorMarkUp(EditorMarkUpFlags.None, "explosion rotation", "", "", "")]
		explosion_rotation,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle random 3", "", "", "")]
		particle_random_3,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle random 4", "", "", "")]
		particle_random_4,
		[EditorMarkUp(EditorMarkUpFlags.None, "location random", "", "", "")]
		location_random
	}

	/// <summary>
	/// _unused is 0 and shows a blank label, so a new block has no modifier chosen. plus is 1 and
	/// times is 2.
	/// </summary>
	public enum e_output_modifier : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, " ", "", "", "")]
		_unused,
		[EditorMarkUp(EditorMarkUpFlags.None, "Plus", "", "", "")]
		plus,
		[EditorMarkUp(EditorMarkUpFlags.None, "Times", "", "", "")]
		times
	}

	[EditorMarkUp(EditorMarkUpFlags.None, "Input Variable", "", "", "")]
	public e_input_variable input_variable;

	[EditorMarkUp(EditorMarkUpFlags.None, "Range Variable", "", "", "")]
	public e_input_variable range_variable;

	[EditorMarkUp(EditorMarkUpFlags.None, "Output Modifier", "", "", "")]
	public e_output_modifier output_modifier;

	[EditorMarkUp(EditorMarkUpFlags.None, "Output Modifier Input", "", "", "")]
	public e_input_variable output_modifier_input;

	/// <summary>
	/// The mapping function is embedded as a struct marked by TagStruct, not reached through an
	/// index. It is created in the initializer, so it is not null on a new instance.
	/// </summary>
	[EditorMarkUp(EditorMarkUpFlags.None, "Mapping", "", "", "")]
	[TagStruct("MAPP")]
	public mapping_function_block mapping1 = new mapping_function_block();
}

/// <summary>
/// The scalar counterpart of the color block above, with the same attribute arguments and fields. A
/// change to one layout should be checked against the other.
/// </summary>
[TagBlockDefinition(16, 16, 20, 0, 4, 1)]
public class particle_property_scalar_struct_new_block
{
	public enum e_input_variable : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "particle age", "", "", "")]
		particle_age,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle emit time", "", "", "")]
		particle_emit_time,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle random 1", "", "", "")]
		particle_random_1,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle random 2", "", "", "")]
		particle_random_2,
		[EditorMarkUp(EditorMarkUpFlags.None, "emitter age", "", "", "")]
		emitter_age,
		[EditorMarkUp(EditorMarkUpFlags.None, "emitter random 1", "", "", "")]
		emitter_random_1,
		[EditorMarkUp(EditorMarkUpFlags.None, "emitter random 2", "", "", "")]
		emitter_random_2,
		[EditorMarkUp(EditorMarkUpFlags.None, "system lod", "", "", "")]
		system_lod,
		[EditorMarkUp(EditorMarkUpFlags.None, "game time", "", "", "")]
		game_time,
		[EditorMarkUp(EditorMarkUpFlags.None, "effect a scale", "", "", "")]
		effect_a_scale,
		[EditorMarkUp(EditorMarkUpFlags.None, "effect b scale", "", "", "")]
		effect_b_scale,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle rotation", "", "", "")]
		particle_rotation,
		[EditorMarkUp(EditorMarkUpFlags.None, "explosion animation", "", "", "")]
		explosion_animation,
		[EditorMarkUp(EditorMarkUpFlags.None, "explosion rotation", "", "", "")]
		explosion_rotation,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle random 3", "", "", "")]
		particle_random_3,
		[EditorMarkUp(EditorMarkUpFlags.None, "particle random 4", "", "", "")]
		particle_random_4,
		[EditorMarkUp(EditorMarkUpFlags.None, "location random", "", "", "")]
		location_random
	}

	public enum e_output_modifier : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, " ", "", "", "")]
		_unused,
		[EditorMarkUp(EditorMarkUpFlags.None, "Plus", "", "", "")]
		plus,
		[EditorMarkUp(EditorMarkUpFlags.None, "Times", "", "", "")]
		times
	}

	[EditorMarkUp(EditorMarkUpFlags.None, "Input Variable", "", "", "")]
	public e_input_variable input_variable;

	[EditorMarkUp(EditorMarkUpFlags.None, "Range Variable", "", "", "")]
	public e_input_variable range_variable;

	[EditorMarkUp(EditorMarkUpFlags.None, "Output Modifier", "", "", "")]
	public e_output_modifier output_modifier;

	[EditorMarkUp(EditorMarkUpFlags.None, "Output Modifier Input", "", "", "")]
	public e_input_variable output_modifier_input;

	[EditorMarkUp(EditorMarkUpFlags.None, "Mapping", "", "", "")]
	[TagStruct("MAPP")]
	public mapping_function_block mapping1 = new mapping_function_block();
}

/// <summary>
/// Describes one particle system: placement and visibility choices, a sort bias, bit flags, four
/// LOD distances and deltas, a particle tag reference, a location index and a list of emitters.
/// </summary>
[TagBlockDefinition(56, 56, 68, 1, 4, 32)]
public class particle_system_definition_block_new
{
	/// <summary>
	/// Marked [Flags], so each member is one bit and the bits combine. glow | looping_particle is
	/// stored as 1 + 4 = 5, and all ten bits set give 0x3FF, which fits in the short.
	/// </summary>
	[Flags]
	public enum b_flags : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "glow", "", "", "")]
		glow = 1,
		[EditorMarkUp(EditorMarkUpFlags.None, "cinematics", "", "", "")]
		cinematics = 2,
		[EditorMarkUp(EditorMarkUpFlags.None, "looping particle", "", "", "")]
		looping_particle = 4,
		[EditorMarkUp(EditorMarkUpFlags.None, "disabled for debugging", "", "", "")]
		disabled_for_debugging = 8,
		[EditorMarkUp(EditorMarkUpFlags.None, "inherit effect velocity", "", "", "")]
		inherit_effect_velocity = 0x10,
		[EditorMarkUp(EditorMarkUpFlags.None, "don't render system", "", "", "")]
		don_t_render_system = 0x20,
		[EditorMarkUp(EditorMarkUpFlags.None, "render when zoomed", "", "", "")]
		render_when_zoomed = 0x40,
		[EditorMarkUp(EditorMarkUpFlags.None, "spread between ticks", "", "", "")]
		spread_between_ticks = 0x80,
		[EditorMarkUp(EditorMarkUpFlags.None, "persistent particle", "", "", "")]
		persistent_particle = 0x100,
		[EditorMarkUp(EditorMarkUpFlags.None, "expensive visibility", "", "", "")]
		expensive_visibility = 0x200
	}

	/// <summary>
	/// Unlike b_flags, these enums are not flags. Each of camera mode, coordinate system,
	/// disposition and environment holds exactly one choice and defaults to its first member, value
	/// 0.
	/// </summary>
	public enum e_camera_mode : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "independent of camera mode", "", "", "")]
		independent_of_camera_mode,
		[EditorMarkUp(EditorMarkUpFlags.None, "only in first person", "", "", "")]
		only_in_first_person,
		[EditorMarkUp(EditorMarkUpFlags.None, "only in third person", "", "", "")]
		only_in_third_person,
		[EditorMarkUp(EditorMarkUpFlags.None, "both first and third", "", "", "")]
		both_first_and_third
	}

	public enum e_coordinate_system : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "world", "", "", "")]
		world,
		[EditorMarkUp(EditorMarkUpFlags.None, "local", "", "", "")]
		local,
		[EditorMarkUp(EditorMarkUpFlags.None, "parent", "", "", "")]
		parent
	}

	public enum e_disposition : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "either mode", "", "", "")]
		either_mode,
		[EditorMarkUp(EditorMarkUpFlags.None, "violent mode only", "", "", "")]
		violent_mode_only,
		[EditorMarkUp(EditorMarkUpFlags.None, "nonviolent mode only", "", "", "")]
		nonviolent_mode_only
	}

	public enum e_environment : short
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "any environment", "", "", "")]
		any_environment,
		[EditorMarkUp(EditorMarkUpFlags.None, "air only", "", "", "")]
		air_only,
		[EditorMarkUp(EditorMarkUpFlags.None, "water only", "", "", "")]
		water_only,
		[EditorMarkUp(EditorMarkUpFlags.None, "space only", "", "", "")]
		space_only
	}

	[EditorMarkUp(EditorMarkUpFlags.None, "coordinate system", "", "", "")]
	public e_coordinate_system coordinate_system;

	[EditorMarkUp(EditorMarkUpFlags.None, "environment", "", "", "")]
	public e_environment environment;

	[EditorMarkUp(EditorMarkUpFlags.None, "disposition", "", "", "")]
	public e_disposition disposition;

	[EditorMarkUp(EditorMarkUpFlags.None, "camera mode", "", "", "")]
	public e_camera_mode camera_mode;

	[EditorMarkUp(EditorMarkUpFlags.None, "sort bias", "", "use values between -10 and 10 to move closer and farther from camera (positive is closer)", "")]
	public short sort_bias;

	[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
	public b_flags flags;

	[EditorMarkUp(EditorMarkUpFlags.None, "LOD in distance", "", "defaults to 0.0", "")]
	public float lod_in_distance;

	[EditorMarkUp(EditorMarkUpFlags.None, "LOD feather in delta", "", "defaults to 0.0", "")]
	public float lod_feather_in_delta;

	[EditorMarkUp(EditorMarkUpFlags.None, "LOD out distance", "", "defaults to 30.0", "")]
	public float lod_out_distance;

	[EditorMarkUp(EditorMarkUpFlags.None, "LOD feather out delta", "", "defaults to 10.0", "")]
	public float lod_feather_out_delta;

	/// <summary>
	/// A reference to another tag, created in the initializer so that it is not null on a new
	/// instance.
	/// </summary>
	[EditorMarkUp(EditorMarkUpFlags.None, "particle", "", "", "")]
	[TagReference("****")]
	public TagReference particle = new TagReference();

	/// <summary>
	/// An index into effect_locations_block, stored as an int, while next_order in the ending block
	/// is a short. Its -1 start lies outside any valid index, so a new system selects no location.
	/// </summary>
	[EditorMarkUp(EditorMarkUpFlags.None, "location", "", "", "")]
	[BlockIndex("effect_locations_block", null, null)]
	public int location = -1;

	/// <summary>
	/// Two separate 4-byte Skip paddings are declared back to back instead of one 8-byte field.
	/// Each array length matches its own attribute.
	/// </summary>
	[Padding(PaddingType.Skip, 4)]
	public byte[] _padding0 = new byte[4];

	[Padding(PaddingType.Skip, 4)]
	public byte[] _padding1 = new byte[4];

	/// <summary>
	/// Emitters form a nested variable-length block, created empty so they can be appended to a new
	/// system directly.
	/// </summary>
	[EditorMarkUp(EditorMarkUpFlags.None, "emitters", "", "", "")]
	public tag_block<particle_system_emitter_definition_block> emitters = new tag_block<particle_system_emitter_definition_block>();
}
