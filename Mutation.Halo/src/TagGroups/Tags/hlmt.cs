/*
 * Declares ten plain data classes, with no methods, that lay out entries for damage responses,
 * damage nodes, seat and constraint damage settings, aim targets with lock-on data, and regions
 * with their permutations. Each class is a set of public fields. Their attributes carry block
 * definition numbers, editor labels, read-only or block-name markers, padding sizes, tag reference
 * group codes and block index links. Nesting ties the classes together: a damage response holds
 * two single-field struct blocks, a target holds a lock-on struct, and a region holds a tag_block
 * list of permutations. Field initializers create every nested object, reference, padding array
 * and explanation up front, set string_id fields from 0 and set the two block index fields to -1,
 * so a new instance has all of them in place.
 */
namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// One damage response entry. It holds which damage the entry reacts to, the threshold, skip
	/// fraction and delay that gate it, the flag bits and new state it applies, and the effects,
	/// markers, constraint name and seat label it names. The numeric and enum fields are left
	/// uninitialized and start at C#'s default of zero. Every other field gets its own initializer,
	/// so a freshly constructed entry has no null reference fields.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(80, 948, 104, 0, 4, 16)]
	public class instantaneous_damage_repsonse_block
	{
		/// <summary>
		/// Stored as a uint. Each named value sits on its own bit, from 1 up to 16777216 (bit 24),
		/// which gives 25 members. Responses can therefore be combined with | and tested with
		/// &amp;. Bits 25 to 31 have no name here.
		/// </summary>
		[System.Flags]
		public enum b_flags : uint
		{
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "kills object", "", "", "")]
			kills_object = 1u,
			/// <summary>
			/// inhibits_melee_attack has no initializer, so C# gives it the previous value plus
			/// one: 1u + 1 = 2u. That keeps it on its own bit between kills_object (1) and
			/// inhibits_weapon_attack (4). Inserting or moving a member above it would silently
			/// change its value and could make it overlap another bit.
			/// </summary>
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "inhibits melee attack", "", "", "")]
			inhibits_melee_attack,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "inhibits weapon attack", "", "", "")]
			inhibits_weapon_attack = 4u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "inhibits walking", "", "", "")]
			inhibits_walking = 8u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "forces drop weapon", "", "", "")]
			forces_drop_weapon = 16u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "kills weapon primary trigger", "", "", "")]
			kills_weapon_primary_trigger = 32u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "kills weapon secondary trigger", "", "", "")]
			kills_weapon_secondary_trigger = 64u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "destroys object", "", "", "")]
			destroys_object = 128u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damages weapon primary trigger", "", "", "")]
			damages_weapon_primary_trigger = 256u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damages weapon secondary trigger", "", "", "")]
			damages_weapon_secondary_trigger = 512u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "light damage left turn", "", "", "")]
			light_damage_left_turn = 1024u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "major damage left turn", "", "", "")]
			major_damage_left_turn = 2048u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "light damage right turn", "", "", "")]
			light_damage_right_turn = 4096u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "major damage right turn", "", "", "")]
			major_damage_right_turn = 8192u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "light damage engine", "", "", "")]
			light_damage_engine = 16384u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "major damage engine", "", "", "")]
			major_damage_engine = 32768u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "kills object (no player solo)", "", "", "")]
			kills_object__no_player_solo = 65536u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "causes detonation", "", "", "")]
			causes_detonation = 131072u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "destroy all group constraints", "", "", "")]
			destroy_all_group_constraints = 262144u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "kills variant objects", "", "", "")]
			kills_variant_objects = 524288u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "force unattached effects", "", "", "")]
			force_unattached_effects = 1048576u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "fires under threshold", "", "", "")]
			fires_under_threshold = 2097152u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "triggers special death", "", "", "")]
			triggers_special_death = 4194304u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "only on special death", "", "", "")]
			only_on_special_death = 8388608u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "only NOT on special death", "", "", "")]
			only_not_on_special_death = 16777216u
		}
		/// <summary>
		/// Stored as a short. No member has an initializer, so the values follow declaration order
		/// from 0 (none) to 4 (loosen entire group). Inserting a member in the middle renumbers
		/// every member after it.
		/// </summary>
		public enum e_constraint_damage_type : short
		{
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "none", "", "", "")]
			none,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "destroy one of group", "", "", "")]
			destroy_one_of_group,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "destroy entire group", "", "", "")]
			destroy_entire_group,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "loosen one of group", "", "", "")]
			loosen_one_of_group,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "loosen entire group", "", "", "")]
			loosen_entire_group
		}
		public enum e_new_state : short
		{
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "default", "", "", "")]
			@default,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "minor damage", "", "", "")]
			minor_damage,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "medium damage", "", "", "")]
			medium_damage,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "major damage", "", "", "")]
			major_damage,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "destroyed", "", "", "")]
			destroyed
		}
		/// <summary>
		/// Three values, 0 to 2 in declaration order, with the same short underlying type as the
		/// other two plain enums of this block.
		/// </summary>
		public enum e_response_type : short
		{
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "receives all damage", "", "", "")]
			receives_all_damage,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "receives area effect damage", "", "", "")]
			receives_area_effect_damage,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "receives local damage", "", "", "")]
			receives_local_damage
		}
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "response type", "", "", "")]
		public instantaneous_damage_repsonse_block.e_response_type response_type;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "constraint damage type", "", "", "")]
		public instantaneous_damage_repsonse_block.e_constraint_damage_type constraint_damage_type;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "flags", "", "", "")]
		public instantaneous_damage_repsonse_block.b_flags flags;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damage threshold", "", "repsonse fires after crossing this threshold.  1=full health", "")]
		public float damage_threshold;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "new state", "", "", "")]
		public instantaneous_damage_repsonse_block.e_new_state new_state;
		/// <summary>
		/// Marked ReadOnly in the editor markup, unlike the fields around it. Nothing in this class
		/// assigns it, so a new entry holds 0.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "runtime region index", "", "", "")]
		public short runtime_region_index;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "response delay", "", "in seconds", "")]
		public float response_delay;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "skip fraction", "", "", "")]
		public float skip_fraction;
		/// <summary>
		/// Its explanation text is held by _explanationField7 at the end of the class, not next to
		/// this field.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "total damage threshold", "", "", "")]
		public float total_damage_threshold;
		/// <summary>
		/// The explanation objects carry only a title and a text. Because they are instance fields
		/// with initializers, each new entry constructs its own Explanation instances alongside its
		/// data.
		/// </summary>
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField0 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("Constraint damage type", "* if you specify a constraint group name (see lower section of this block)\n  you can specify a constraint damage\n* loosening a constraint takes it out of the rigid state - activates it\n* destroying a constraint sets the attached body free");
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField1 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("Damage response flags", "* kills object: when the response fires the object dies regardless of its current health\n* inhibits <x>: from halo 1 - disallows basic behaviors for a unit\n* forces drop weapon: from halo 1 - makes the unit drop its current weapon\n* kills weapon <x> trigger: destroys the <x> trigger on the unit's current weapon\n* destroys object: when the response fires the object is destroyed");
		/// <summary>
		/// Carries the same TagReference group code as delay_effect further down. damage_effect
		/// below wraps a reference with a different code.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.TagReference("effe")]
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "transition effect", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.TagReference transition_effect = new Mutation.Halo.TagGroups.FieldTypes.TagReference();
		/// <summary>
		/// A nested struct object, not a bare TagReference like transition_effect. Its reference is
		/// reached as damage_effect.transition_damage_effect, and the object is created here, so it
		/// is never null on a new entry.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damage effect", "", "", "")]
		[Mutation.Halo.TagGroups.Attributes.TagStruct("ires")]
		public instantaneous_response_damage_effect_struct_block damage_effect = new instantaneous_response_damage_effect_struct_block();
		/// <summary>
		/// Every string_id field in this file starts from the same initializer: an explicit cast
		/// from the integer 0.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "region", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id region = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "effect marker name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id effect_marker_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		/// <summary>
		/// Wraps one string_id in its own struct, read as
		/// damage_effect_marker.damage_effect_marker_name. That value is separate from the plain
		/// effect_marker_name field above, so setting one does not set the other.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damage effect marker", "", "", "")]
		[Mutation.Halo.TagGroups.Attributes.TagStruct("irem")]
		public instantaneous_response_damage_effect_marker_struct_block damage_effect_marker = new instantaneous_response_damage_effect_marker_struct_block();
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField2 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("Response delay", "If desired, you can specify a delay until the response fires.This delay is pre-empted if another timed response for the same section fires.The delay effect plays while the timer is counting down");
		[Mutation.Halo.TagGroups.Attributes.TagReference("effe")]
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "delay effect", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.TagReference delay_effect = new Mutation.Halo.TagGroups.FieldTypes.TagReference();
		/// <summary>
		/// Pairs with delay_effect just above; the two are independent fields and nothing here
		/// requires one when the other is set.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "delay effect marker name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id delay_effect_marker_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField3 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("Constraint destruction", "- a response can destroy a single constraint by naming it explicitly.\n- alternatively it can randomly destroy a single constraint from a specified group if the \"destroy one group constraint\" flag is set\n- also it can destroy all constraints in a specified group if the \"destroy all group constraints\" flag is set\n");
		/// <summary>
		/// A single name field that serves both readings described in the explanations around it:
		/// an explicitly named constraint or a group. Which reading applies comes from flags and
		/// constraint_damage_type, not from this field.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "constraint/group name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id constraint_group_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField4 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("seat ejaculation", "");
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "ejecting seat label", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id ejecting_seat_label = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		/// <summary>
		/// skip_fraction is a plain float declared much higher up. This class does not reject
		/// values outside the range the text describes.
		/// </summary>
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField5 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("skip fraction", "0.0 always fires, 1.0 never fires");
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField6 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("destroyed child object marker name", "when this response fires, any children objects created at the supplied marker name will be destroyed");
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "destroyed child object marker name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id destroyed_child_object_marker_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField7 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("total damage threshold", "scale on total damage section vitality");
	}
	/// <summary>
	/// Wraps one damage-effect reference. Each instantaneous_damage_repsonse_block creates one of
	/// these through its damage_effect initializer.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(8, 8, 16, 1, 4, 1)]
	public class instantaneous_response_damage_effect_struct_block
	{
		/// <summary>
		/// The TagReference group code here differs from the one on transition_effect and
		/// delay_effect in the response block.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "transition damage effect", "", "", "")]
		[Mutation.Halo.TagGroups.Attributes.TagReference("jpt!")]
		public Mutation.Halo.TagGroups.FieldTypes.TagReference transition_damage_effect = new Mutation.Halo.TagGroups.FieldTypes.TagReference();
	}
	/// <summary>
	/// Wraps a single marker-name string_id. The response block's damage_effect_marker initializer
	/// creates one per entry.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(4, 128, 4, 1, 4, 1)]
	public class instantaneous_response_damage_effect_marker_struct_block
	{
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damage effect marker name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id damage_effect_marker_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
	}
	/// <summary>
	/// Has no data fields at all, only three padding arrays of 2, 2 and 12 bytes, 16 bytes
	/// together. Each array length repeats the count in its Padding attribute, so the two must be
	/// changed together.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(16, 16, 16, 0, 4, 255)]
	public class global_damage_nodes_block
	{
		[Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 2)]
		public byte[] _padding1 = new byte[2];
		[Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 12)]
		public byte[] _padding2 = new byte[12];
	}
	/// <summary>
	/// Per-seat damage settings: a direct damage scale, a transfer fall-off radius and minimum and
	/// maximum transfer scales. They are tied to a seat through seat_label, the field marked with
	/// the BlockName flag.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(20, 144, 20, 0, 4, 16)]
	public class damage_seat_info_block
	{
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "direct damage scale", "", "0==no damage, 1==full damage", "")]
		public float direct_damage_scale;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damage transfer fall-off radius", "", "", "")]
		public float damage_transfer_fall_off_radius;
		/// <summary>
		/// The maximum and minimum transfer scales are independent floats, and nothing in this
		/// class keeps the minimum at or below the maximum.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "maximum transfer damage scale", "", "", "")]
		public float maximum_transfer_damage_scale;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "minimum transfer damage scale", "", "", "")]
		public float minimum_transfer_damage_scale;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.BlockName, "seat label", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id seat_label = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
	}
	/// <summary>
	/// Links a physics model constraint name to a damage constraint name and a damage constraint
	/// group name, with a probability scale. Four bytes of padding end the entry, and their array
	/// length must match the Padding attribute count.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(20, 392, 20, 0, 4, 16)]
	public class damage_constraint_info_block
	{
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "group probability scale", "", "", "")]
		public float group_probability_scale;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "physics model constraint name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id physics_model_constraint_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damage constraint name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id damage_constraint_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damage constraint group name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id damage_constraint_group_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		[Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];
	}
	/// <summary>
	/// An aim target entry: a sphere of radius size at a named marker, a viewing cone and a
	/// relevance weight. It also has optional index links to a damage section and a variant, plus
	/// its own lock-on struct.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(28, 152, 28, 0, 4, 32)]
	public class model_target_block
	{
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "size", "", "sphere radius", "")]
		public float size;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "cone angle", "", "the target is only visible when viewed within this angle of the marker's x axis", "")]
		public float cone_angle;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "targeting relevance", "", "higher relevances turn into stronger magnetisms", "")]
		public float targeting_relevance;
		/// <summary>
		/// Marked with the BlockName flag, so this string_id is the field that labels each target
		/// entry.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.BlockName, "marker name", "", "multiple markers become multiple spheres of the same radius", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id marker_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		/// <summary>
		/// Starts at -1 rather than 0, so a new target does not point at the first damage section.
		/// Index 0 is a valid first entry, so only negative values sit outside the range.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "damage section", "", "the target is associated with this damage section", "")]
		public short damage_section = -1;
		/// <summary>
		/// The BlockIndex attribute names model_variant_block, so this short is an index into that
		/// block. It also starts at -1, outside the valid 0-and-up range, so a new target picks no
		/// variant.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.BlockIndex("model_variant_block", null, null)]
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "variant", "", "the target will only appear with this variant", "")]
		public short variant = -1;
		/// <summary>
		/// Created per target by the initializer, so every target carries its own lock-on flags and
		/// distance.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.TagStruct("MTLO")]
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "lock-on data", "", "", "")]
		public model_target_lock_on_data_struct_block lock_on_data = new model_target_lock_on_data_struct_block();
	}
	/// <summary>
	/// Lock-on data: a uint flag set and a lock-on distance. The explanation field here has a title
	/// with empty text.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(8, 8, 8, 0, 4, 1)]
	public class model_target_lock_on_data_struct_block
	{
		/// <summary>
		/// Five distinct bits, 1, 2, 4, 8 and 16, so they combine freely with |. Every higher bit
		/// of the uint has no name.
		/// </summary>
		[System.Flags]
		public enum b_flags : uint
		{
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "locked by human tracking", "", "", "")]
			locked_by_human_tracking = 1u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "locked by plasma tracking", "", "", "")]
			locked_by_plasma_tracking = 2u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "headshot", "", "", "")]
			headshot = 4u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "vulnerable", "", "", "")]
			vulnerable = 8u,
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "alwas locked by plasma tracking", "", "", "")]
			alwas_locked_by_plasma_tracking = 16u
		}
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "flags", "", "", "")]
		public model_target_lock_on_data_struct_block.b_flags flags;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "lock on distance", "", "", "")]
		public float lock_on_distance;
		public Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField0 = new Mutation.Halo.TagGroups.FieldTypes.Explanation("lock-on fields", "");
	}
	/// <summary>
	/// A region entry: two read-only byte indices, a read-only name and 2 bytes of padding,
	/// followed by a tag_block list of model_permutation_block entries. Each region constructs its
	/// own tag_block, so permutation lists are not shared between regions.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(16, 140, 20, 0, 4, 16)]
	public class model_region_block
	{
		/// <summary>
		/// The byte type limits both region indices to 0 to 255. Widening them would change this
		/// entry's field types.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "collision region index", "", "", "")]
		public byte collision_region_index;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "physics region index", "", "", "")]
		public byte physics_region_index;
		/// <summary>
		/// Combines the ReadOnly and BlockName markup flags with |, so the name is both locked in
		/// the editor and used as the entry label.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly | Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		[Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		/// <summary>
		/// Also ReadOnly. Every field of this class except the padding carries the ReadOnly markup
		/// flag.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "permutations", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.tag_block<Mutation.Halo.TagGroups.Tags.model_permutation_block> permutations = new Mutation.Halo.TagGroups.FieldTypes.tag_block<Mutation.Halo.TagGroups.Tags.model_permutation_block>();
	}
	/// <summary>
	/// A permutation entry: a one-bit flag byte, a collision permutation index byte, a name and 2
	/// bytes of padding. As in the region block, every data field is marked ReadOnly.
	/// </summary>
	[Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(8, 132, 8, 0, 4, 32)]
	public class model_permutation_block
	{
		/// <summary>
		/// Underlying type byte with a single defined bit, 1; the other seven bits have no name.
		/// </summary>
		[System.Flags]
		public enum b_flags : byte
		{
			[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "cannot be chosen randomly", "", "", "")]
			cannot_be_chosen_randomly = 1
		}
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "flags", "", "", "")]
		public model_permutation_block.b_flags flags;
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "collision permutation index", "", "", "")]
		public byte collision_permutation_index;
		/// <summary>
		/// Same ReadOnly | BlockName combination as the region name, so permutations are labelled
		/// by this string_id.
		/// </summary>
		[Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly | Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public Mutation.Halo.TagGroups.FieldTypes.string_id name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;
		[Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
	}
}
