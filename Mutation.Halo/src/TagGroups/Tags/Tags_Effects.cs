/*
 * Declares how an effect and the blocks nested in it are laid out, one field at a time. Attributes
 * give each field its editor label, units and help text, and give each byte array its padding
 * length. An effect holds a list of locations and a list of events, and each event holds lists of
 * parts, beams, accelerations and particle systems. Parts, beams, accelerations and the effect's
 * looping sound name a location by a short index into the owning effect's locations list. The
 * effect's loop start event indexes its events list in the same way. The padding arrays fill the
 * gaps between fields, so reordering or dropping a field shifts where every later field falls.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// One entry pairing a sound reference with a vocalization name and a flag.
	/// </summary>
	[TagBlockDefinition(16, 140, 24, 1, 4, 500)]
	public class sound_references_block
	{
		/// <summary>
		/// Flags enum on a 2-byte short, so bit values can be combined; only bit 1 is defined.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "new vocalization", "", "", "")]
			new_vocalization = 1,
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		/// <summary>
		/// The 2-byte flags plus these 2 bytes make 4 bytes before the vocalization; the array
		/// length must match the attribute's count.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		/// <summary>
		/// This is the only field here marked BlockName.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "vocalization", "", "", "")]
		public string_id vocalization = (string_id)0;
		/// <summary>
		/// The attribute restricts the reference with the group code given to it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sound", "", "", "")]
		[TagReference("snd!")]
		public TagReference sound = new TagReference();
	}
	
	/// <summary>
	/// The root effect. It is both a tag group and a tag block, and it inherits from TagInstance.
	/// </summary>
	[TagGroupDefinition(48, 48, 64, 0, "effe", "", "effect")]
	[TagBlockDefinition(48, 48, 64, 0, 4, 1)]
	public class effect_block : TagInstance
	{
		/// <summary>
		/// Flags enum on a 4-byte uint, twice the width of the sound block's flags.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "deleted when attachment deactivates", "", "", "")]
			deleted_when_attachment_deactivates = 1,
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "always play distance", "", "", "")]
		public float always_play_distance;
		[EditorMarkUp(EditorMarkUpFlags.None, "never play distance", "", "", "")]
		public float never_play_distance;
		/// <summary>
		/// Index into this effect's events list; -1 cannot be a valid index, so by default no event
		/// is chosen.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "loop start event", "", "", "")]
		[BlockIndex("effect_event_block", null, null)]
		public short loop_start_event = -1;
		/// <summary>
		/// The 2-byte index, the 2 skipped bytes and the 4 padding bytes together make 8 bytes
		/// before the locations list.
		/// </summary>
		[Padding(PaddingType.Skip, 2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];
		/// <summary>
		/// Locations defined here are the targets of every location index in the parts, beams and
		/// accelerations below.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "locations", "", "", "")]
		public tag_block<effect_locations_block> locations = new tag_block<effect_locations_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "events", "", "", "")]
		public tag_block<effect_event_block> events = new tag_block<effect_event_block>();
		/// <summary>
		/// The byte array stays 12 long to match the attribute, whatever the padding type.
		/// </summary>
		[Padding(PaddingType.Useless, 12)]
		public byte[] _padding2 = new byte[12];
		/// <summary>
		/// Heading text for the editor with no EditorMarkUp attribute; it groups the looping sound
		/// and location fields that follow.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Looping Sound", "");
		[EditorMarkUp(EditorMarkUpFlags.None, "looping sound", "", "", "")]
		[TagReference("lsnd")]
		public TagReference looping_sound = new TagReference();
		/// <summary>
		/// Index into the same locations list, with the same -1 default as the other indices.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "location", "", "", "")]
		[BlockIndex("effect_locations_block", null, null)]
		public short location = -1;
		/// <summary>
		/// The 2-byte index and these 2 bytes make a 4-byte slot at the end of the effect.
		/// </summary>
		[Padding(PaddingType.Skip, 2)]
		public byte[] _padding3 = new byte[2];
	}
	
	/// <summary>
	/// One timed step of an effect, owning its own lists of parts, beams, accelerations and
	/// particle systems.
	/// </summary>
	[TagBlockDefinition(56, 56, 72, 0, 4, 32)]
	public class effect_event_block
	{
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "disabled for debugging", "", "", "")]
			disabled_for_debugging = 1,
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "skip fraction", "", "chance that this event will be skipped entirely", "")]
		public float skip_fraction;
		/// <summary>
		/// The bounds hold a range in seconds, so the delay can vary between its two ends.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "delay bounds", "seconds", "delay before this event takes place", "")]
		public RealBounds delay_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "duration bounds", "seconds", "duration of this event", "")]
		public RealBounds duration_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "parts", "", "", "")]
		public tag_block<effect_part_block> parts = new tag_block<effect_part_block>();
		/// <summary>
		/// Sits between the parts and beams lists; its length must stay 12 to keep the beams list
		/// in place.
		/// </summary>
		[Padding(PaddingType.Useless, 12)]
		public byte[] _padding0 = new byte[12];
		[EditorMarkUp(EditorMarkUpFlags.None, "beams", "", "", "")]
		public tag_block<beam_block> beams = new tag_block<beam_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "accelerations", "", "", "")]
		public tag_block<effect_accelerations_block> accelerations = new tag_block<effect_accelerations_block>();
		/// <summary>
		/// Particle systems are the only child list whose element type is not declared in this
		/// file.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "particle systems", "", "", "")]
		public tag_block<particle_system_definition_block_new> particle_systems = new tag_block<particle_system_definition_block_new>();
	}
	
	/// <summary>
	/// One object created by an event at one of the effect's locations.
	/// </summary>
	[TagBlockDefinition(56, 56, 64, 0, 4, 32)]
	public class effect_part_block
	{
		/// <summary>
		/// Picks the environment the part is created in; the values run 0 to 3 and are not flags.
		/// </summary>
		public enum e_create_in : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "any environment", "", "", "")]
			any_environment = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "air only", "", "", "")]
			air_only = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "water only", "", "", "")]
			water_only = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "space only", "", "", "")]
			space_only = 3,
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "create in", "", "", "")]
		public e_create_in create_in;
		/// <summary>
		/// A second enum with the same "create in" label, so the editor shows two fields with that
		/// name; this one picks the mode, with values 0 to 2.
		/// </summary>
		public enum e_create_in1 : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "either mode", "", "", "")]
			either_mode = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "violent mode only", "", "", "")]
			violent_mode_only = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "nonviolent mode only", "", "", "")]
			nonviolent_mode_only = 2,
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "create in", "", "", "")]
		public e_create_in1 create_in1;
		/// <summary>
		/// Powers of two on a short, so any mix of the five options can be stored.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "face down regardless of location (decals)", "", "", "")]
			face_down_regardless_of_location__decals = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "offset origin away from geometry (lights)", "", "", "")]
			offset_origin_away_from_geometry__lights = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "never attached to object", "", "", "")]
			never_attached_to_object = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "disabled for debugging", "", "", "")]
			disabled_for_debugging = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "draw regardless of distance", "", "", "")]
			draw_regardless_of_distance = 16,
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		/// <summary>
		/// Refers into the owning effect's locations list, with -1 meaning none by default.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "location", "", "", "")]
		[BlockIndex("effect_locations_block", null, null)]
		public short location = -1;
		/// <summary>
		/// Four padding bytes follow the 2-byte location index before the type reference.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
		/// <summary>
		/// The "****" code does not tie the reference to a single group, and the BlockName flag
		/// marks this as the field that names the part.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "type", "", "", "")]
		[TagReference("****")]
		public TagReference type = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "velocity bounds", "world units per second", "initial velocity along the location's forward, for decals the distance at which decal is created (defaults to 0.5)", "")]
		public RealBounds velocity_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "velocity cone angle", "degrees", "initial velocity will be inside the cone defined by this angle.", "")]
		public float velocity_cone_angle;
		[EditorMarkUp(EditorMarkUpFlags.None, "angular velocity bounds", "degrees per second", "", "")]
		public AngleBounds angular_velocity_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "radius modifier bounds", "", "", "")]
		public RealBounds radius_modifier_bounds;
		/// <summary>
		/// Each bit selects one of the part's values, from velocity through type-specific scale;
		/// the bits run from 1 to 32.
		/// </summary>
		[Flags]
		public enum b_a_scales_values : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "velocity", "", "", "")]
			velocity = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "velocity delta", "", "", "")]
			velocity_delta = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "velocity cone angle", "", "", "")]
			velocity_cone_angle = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "angular velocity", "", "", "")]
			angular_velocity = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "angular velocity delta", "", "", "")]
			angular_velocity_delta = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "type-specific scale", "", "", "")]
			type_specific_scale = 32,
		}
		
		/// <summary>
		/// Uses the same enum as the B field below, so a value can be marked in A, in B, in both or
		/// in neither.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "A scales values", "", "", "")]
		public b_a_scales_values a_scales_values;
		[EditorMarkUp(EditorMarkUpFlags.None, "B scales values", "", "", "")]
		public b_a_scales_values b_scales_values;
		/// <summary>
		/// Placed last, after all the layout fields it would head.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("SCALE MODIFIERS", "");
	}
	
	/// <summary>
	/// A beam drawn from a location, with a shader and five function-driven values.
	/// </summary>
	[TagBlockDefinition(60, 60, 92, 0, 4, 1024)]
	public class beam_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "shader", "", "", "")]
		[TagReference("shad")]
		public TagReference shader = new TagReference();
		/// <summary>
		/// Index into the owning effect's locations list, defaulting to -1.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "location", "", "", "")]
		[BlockIndex("effect_locations_block", null, null)]
		public short location = -1;
		/// <summary>
		/// Pads the 2-byte index out to 4 bytes.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		/// <summary>
		/// Each Explanation here comes just before the function struct it describes, so each
		/// heading appears above its field in the editor.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("COLOR", @"tint color of the beam");
		[EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
		[TagStruct("CLFN")]
		public color_function_struct_block color = new color_function_struct_block();
		public Explanation _explanationField1 = new Explanation("ALPHA", @"how much to fade out beam");
		[EditorMarkUp(EditorMarkUpFlags.None, "alpha", "", "", "")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block alpha = new scalar_function_struct_block();
		public Explanation _explanationField2 = new Explanation("WIDTH", @"how wide in world units");
		[EditorMarkUp(EditorMarkUpFlags.None, "width", "", "", "")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block width = new scalar_function_struct_block();
		public Explanation _explanationField3 = new Explanation("LENGTH", @"how long in world units");
		[EditorMarkUp(EditorMarkUpFlags.None, "length", "", "", "")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block length = new scalar_function_struct_block();
		public Explanation _explanationField4 = new Explanation("YAW", @"rotate the marker");
		[EditorMarkUp(EditorMarkUpFlags.None, "yaw", "", "", "")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block yaw = new scalar_function_struct_block();
		public Explanation _explanationField5 = new Explanation("PITCH", @"rotate the marker");
		[EditorMarkUp(EditorMarkUpFlags.None, "pitch", "", "", "")]
		[TagStruct("SCFN")]
		public scalar_function_struct_block pitch = new scalar_function_struct_block();
	}
	
	/// <summary>
	/// A push applied at a location, limited by environment and mode like a part.
	/// </summary>
	[TagBlockDefinition(20, 20, 20, 0, 4, 32)]
	public class effect_accelerations_block
	{
		/// <summary>
		/// A separate copy of the part's environment enum with the same values 0 to 3, so changing
		/// one does not change the other.
		/// </summary>
		public enum e_create_in : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "any environment", "", "", "")]
			any_environment = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "air only", "", "", "")]
			air_only = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "water only", "", "", "")]
			water_only = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "space only", "", "", "")]
			space_only = 3,
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "create in", "", "", "")]
		public e_create_in create_in;
		public enum e_create_in1 : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "either mode", "", "", "")]
			either_mode = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "violent mode only", "", "", "")]
			violent_mode_only = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "nonviolent mode only", "", "", "")]
			nonviolent_mode_only = 2,
		}
		
		[EditorMarkUp(EditorMarkUpFlags.None, "create in", "", "", "")]
		public e_create_in1 create_in1;
		/// <summary>
		/// The unit is not stated, unlike the two cone angles in degrees that follow.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "acceleration", "", "", "")]
		public float acceleration;
		/// <summary>
		/// Inner and outer cone angles are stored as separate floats, so nothing keeps the inner
		/// angle below the outer one.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "inner cone angle", "degrees", "", "")]
		public float inner_cone_angle;
		[EditorMarkUp(EditorMarkUpFlags.None, "outer cone angle", "degrees", "", "")]
		public float outer_cone_angle;
		/// <summary>
		/// Index into the owning effect's locations list, defaulting to -1.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "location", "", "", "")]
		[BlockIndex("effect_locations_block", null, null)]
		public short location = -1;
		/// <summary>
		/// The fields add up to 20 bytes: two 2-byte enums, three 4-byte floats, the 2-byte index
		/// and these 2 bytes.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
}
