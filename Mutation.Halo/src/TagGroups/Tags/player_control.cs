/*
 * Declares two tag block layouts for player control settings. The first holds aim magnetism,
 * crosshair placement, sprint timing, look rates and acceleration, autolevelling, vehicle flipping
 * and action hold time. The second holds a single float. Each data field carries an EditorMarkUp
 * attribute giving a display name, optional units and help text. The first block nests a tag_block
 * of the second as its look function.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(128, 128, 132, 0, 4, 1)]
	public class player_control_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "magnetism friction", "", "how much the crosshair slows over enemies", "")]
		public float magnetism_friction;
		[EditorMarkUp(EditorMarkUpFlags.None, "magnetism adhesion", "", "how much the crosshair sticks to enemies", "")]
		public float magnetism_adhesion;
		[EditorMarkUp(EditorMarkUpFlags.None, "inconsequential target scale", "", "scales magnetism level for inconsequential targets like infection forms", "")]
		public float inconsequential_target_scale;
		/// <summary>
		/// Each axis spans -1 to 1, so (0, 0) places the crosshair at the centre of the screen.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "crosshair location", "", "-1..1, 0 is middle of the screen", "")]
		public RealPoint2d crosshair_location;
		[EditorMarkUp(EditorMarkUpFlags.None, "seconds to start", "", "how long you must be pegged before you start sprinting", "")]
		public float seconds_to_start;
		[EditorMarkUp(EditorMarkUpFlags.None, "seconds to full speed", "", "how long you must sprint before you reach top speed", "")]
		public float seconds_to_full_speed;
		/// <summary>
		/// Measured in seconds per second: with a decay rate of 2, one second unpegged removes two
		/// seconds from the sprint timer.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "decay rate", "", "how fast being unpegged decays the timer (seconds per second)", "")]
		public float decay_rate;
		[EditorMarkUp(EditorMarkUpFlags.None, "full speed multiplier", "", "how much faster we actually go when at full sprint", "")]
		public float full_speed_multiplier;
		[EditorMarkUp(EditorMarkUpFlags.None, "pegged magnitude", "", "how far the stick needs to be pressed before being considered pegged", "")]
		public float pegged_magnitude;
		/// <summary>
		/// Measured in degrees from straight up, so with 30 a stick pushed 20 degrees off vertical
		/// still counts as pegged.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "pegged angular threshold", "", "how far off straight up (in degrees) we consider pegged", "")]
		public float pegged_angular_threshold;
		[EditorMarkUp(EditorMarkUpFlags.None, "look default pitch rate", "degrees", "", "")]
		public float look_default_pitch_rate;
		[EditorMarkUp(EditorMarkUpFlags.None, "look default yaw rate", "degrees", "", "")]
		public float look_default_yaw_rate;
		[EditorMarkUp(EditorMarkUpFlags.None, "look peg threshold [0,1]", "", "magnitude of yaw for pegged acceleration to kick in", "")]
		public float look_peg_threshold__0_1;
		[EditorMarkUp(EditorMarkUpFlags.None, "look yaw acceleration time", "seconds", "time for a pegged look to reach maximum effect", "")]
		public float look_yaw_acceleration_time;
		/// <summary>
		/// Multiplies the final entry of look_function, not every entry.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "look yaw acceleration scale", "", "maximum effect of a pegged look (scales last value in the look function below)", "")]
		public float look_yaw_acceleration_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "look pitch acceleration time", "seconds", "time for a pegged look to reach maximum effect", "")]
		public float look_pitch_acceleration_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "look pitch acceleration scale", "", "maximum effect of a pegged look (scales last value in the look function below)", "")]
		public float look_pitch_acceleration_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "look autolevelling scale", "", "1 is fast, 0 is none, >1 will probably be really fast", "")]
		public float look_autolevelling_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "gravity_scale", "", "", "")]
		public float gravity_scale;
		/// <summary>
		/// Declared as short and counted in ticks, unlike the surrounding settings, which are
		/// floats in seconds or degrees.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "minimum autolevelling ticks", "", "amount of time player needs to move and not look up or down for autolevelling to kick in", "")]
		public short minimum_autolevelling_ticks;
		[EditorMarkUp(EditorMarkUpFlags.None, "minimum angle for vehicle flipping", "degrees", "0 means the vehicle's up vector is along the ground, 90 means the up vector is pointing straight up", "")]
		public float minimum_angle_for_vehicle_flipping;
		[EditorMarkUp(EditorMarkUpFlags.None, "minimum action hold time", "seconds", "time that player needs to press ACTION to register as a HOLD", "")]
		public float minimum_action_hold_time;
		/// <summary>
		/// The byte count in the Padding attribute matches the array length, so change both
		/// together.
		/// </summary>
		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding0 = new byte[12];
		/// <summary>
		/// These Explanation fields carry only a heading and an empty body; they add no numeric
		/// data.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("crosshair", "");
		public Explanation _explanationField1 = new Explanation("sprinting", "");
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding1 = new byte[8];
		public Explanation _explanationField2 = new Explanation("looking", "");
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding2 = new byte[8];
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding3 = new byte[2];
		/// <summary>
		/// Starts as an empty block rather than null, so code can read or append scale entries
		/// without a null check.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "look function", "", "", "")]
		public tag_block<look_function_block> look_function = new tag_block<look_function_block>();
	}

	/// <summary>
	/// Each entry holds one float, so look_function is an ordered list of scale values.
	/// </summary>
	[TagBlockDefinition(4, 4, 4, 0, 4, 16)]
	public class look_function_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
		public float scale;
	}
}
