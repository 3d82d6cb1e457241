/*
 * Lays out one phantom type entry as fields described for the editor: a 32-bit flag set, a size
 * range, spring and acceleration tuning for linear and angular motion toward markers, two marker
 * names, reserved padding and two help-text blocks. Linear tuning comes as acceleration and
 * maximum-velocity pairs for center, axis and direction, and angular tuning as the same pair for
 * alignment. The padding fields imply a fixed binary layout, so inserting, removing or resizing a
 * field shifts every value after it.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(104, 352, 104, 1, 4, 16)]
	public class phantom_types_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		/// <summary>
		/// Minimum and maximum both use e_minimum_size, so the two bounds share one 0 to 6 scale
		/// from default through extra huge. Nothing here checks that the minimum does not exceed
		/// the maximum.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "minimum size", "", "", "")]
		public e_minimum_size minimum_size;
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum size", "", "", "")]
		public e_minimum_size maximum_size;
		/// <summary>
		/// Spring constant for linear motion. The alignment spring further down is set on its own,
		/// with the same guidance.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "hookes law e", "", "0 if you don't want this to behave like spring.  1 is a good starting point if you do.", "")]
		public float hookes_law_e;
		[EditorMarkUp(EditorMarkUpFlags.None, "linear dead radius", "", "radius from linear motion origin in which acceleration is dead.", "")]
		public float linear_dead_radius;
		/// <summary>
		/// center, axis and direction each pair an acceleration with a velocity cap, one pair for
		/// each linear mode named in the Linear Motion explanation.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "center acc", "", "", "")]
		public float center_acc;
		[EditorMarkUp(EditorMarkUpFlags.None, "center max vel", "", "", "")]
		public float center_max_vel;
		[EditorMarkUp(EditorMarkUpFlags.None, "axis acc", "", "", "")]
		public float axis_acc;
		[EditorMarkUp(EditorMarkUpFlags.None, "axis max vel", "", "", "")]
		public float axis_max_vel;
		[EditorMarkUp(EditorMarkUpFlags.None, "direction acc", "", "", "")]
		public float direction_acc;
		[EditorMarkUp(EditorMarkUpFlags.None, "direction max vel", "", "", "")]
		public float direction_max_vel;
		/// <summary>
		/// Angular counterpart of hookes_law_e. It works together with alignment_acc and
		/// alignment_max_vel for the alignment mode.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "alignment hookes law e", "", "0 if you don't want this to behave like spring.  1 is a good starting point if you do.", "")]
		public float alignment_hookes_law_e;
		[EditorMarkUp(EditorMarkUpFlags.None, "alignment acc", "", "", "")]
		public float alignment_acc;
		[EditorMarkUp(EditorMarkUpFlags.None, "alignment max vel", "", "", "")]
		public float alignment_max_vel;
		/// <summary>
		/// Two reserved bytes. The array length must stay equal to the attribute's count, and the
		/// same holds for every padding field in this block.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		[EditorMarkUp(EditorMarkUpFlags.None, "marker name", "", "you don't need this if you're just generating effects.  If empty it defaults to the up of the object", "")]
		public string_id marker_name = (string_id)0;
		[EditorMarkUp(EditorMarkUpFlags.None, "alignment marker name", "", "you don't need this if you're just generating effects.  If empty it defaults to \"marker name\"", "")]
		public string_id alignment_marker_name = (string_id)0;
		/// <summary>
		/// Explanation fields carry no markup or padding attribute. Each one pairs a heading with
		/// help text, and this one covers the linear motion settings.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Linear Motion", "0 - means do nothing\nCENTER: motion towards marker position \nAXIS: motion towards marker axis, such that object is on the axis\nDIRECTION: motion along marker direction");
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding1 = new byte[8];
		/// <summary>
		/// The 8-byte and 28-byte runs are kept as two separate fields. Merging them would keep the
		/// byte count the same but change how many fields the block exposes.
		/// </summary>
		[Padding(PaddingType.Padding, 28)]
		public byte[] _padding2 = new byte[28];
		/// <summary>
		/// Second heading with its help text, covering the angular motion settings.
		/// </summary>
		public Explanation _explanationField1 = new Explanation("Angular Motion", "0 - means do nothing\nALIGNMENT: algin objects in the phantom with the marker\nSPIN: spin the object about the marker axis");
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding3 = new byte[8];

		/// <summary>
		/// Stored as a uint. Bits 0 to 17 hold the effect, force, gravity and per-category ignore
		/// switches, bits 18 to 23 have no names, and bits 24 to 27 cover physics, damping and
		/// dead-biped handling.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "generates effects", "", "", "")]
			generates_effects = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "use acc as force", "", "", "")]
			use_acc_as_force = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "negates gravity", "", "", "")]
			negates_gravity = 1 << 2,
			/// <summary>
			/// Bits 3 to 17 each name one object category to ignore.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores players", "", "", "")]
			ignores_players = 1 << 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores nonplayers", "", "", "")]
			ignores_nonplayers = 1 << 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores bipeds", "", "", "")]
			ignores_bipeds = 1 << 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores vehicles", "", "", "")]
			ignores_vehicles = 1 << 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores weapons", "", "", "")]
			ignores_weapons = 1 << 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores equipment", "", "", "")]
			ignores_equipment = 1 << 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores garbage", "", "", "")]
			ignores_garbage = 1 << 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores projectiles", "", "", "")]
			ignores_projectiles = 1 << 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores scenery", "", "", "")]
			ignores_scenery = 1 << 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores machines", "", "", "")]
			ignores_machines = 1 << 12,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores controls", "", "", "")]
			ignores_controls = 1 << 13,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores light fixtures", "", "", "")]
			ignores_light_fixtures = 1 << 14,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores sound scenery", "", "", "")]
			ignores_sound_scenery = 1 << 15,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores crates", "", "", "")]
			ignores_crates = 1 << 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores creatures", "", "", "")]
			ignores_creatures = 1 << 17,
			[EditorMarkUp(EditorMarkUpFlags.None, "localizes physics", "", "", "")]
			localizes_physics = 1 << 24,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable linear damping", "", "", "")]
			disable_linear_damping = 1 << 25,
			[EditorMarkUp(EditorMarkUpFlags.None, "disable angular damping", "", "", "")]
			disable_angular_damping = 1 << 26,
			/// <summary>
			/// Kept apart from ignores_bipeds at bit 5, so dead bipeds have a switch of their own.
			/// </summary>
			[EditorMarkUp(EditorMarkUpFlags.None, "ignores dead bipeds", "", "", "")]
			ignores_dead_bipeds = 1 << 27,
		}
		/// <summary>
		/// Byte-sized size classes numbered 0 to 6. Both size fields above use this type.
		/// </summary>
		public enum e_minimum_size : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
			@default = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "tiny", "", "", "")]
			tiny = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "small", "", "", "")]
			small = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "medium", "", "", "")]
			medium = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "large", "", "", "")]
			large = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "huge", "", "", "")]
			huge = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "extra huge", "", "", "")]
			extra_huge = 6,
		}
	}
}
