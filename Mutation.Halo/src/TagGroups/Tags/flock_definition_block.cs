/*
 * Defines one flock: a creature reference, steering weights and radii for its boids, Perlin-noise
 * timing, and index links into the scenario's bsp and trigger-volume blocks. Nested lists of
 * sources and sinks give where boids appear and where they head. Explanation fields carry
 * recommended starting values, and padding arrays fill fixed gaps between the data fields.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(132, 256, 148, 0, 4, 20)]
    public class flock_definition_block
	{
        #region Types
        /// <summary>
        /// The two bits combine, so 0x3 means both hard volume boundaries and an initially stopped
        /// flock.
        /// </summary>
        [Flags]
        public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "hard boundaries on volume", "", "", "")]
			hard_boundaries_on_volume = 0x1,
			[EditorMarkUp(EditorMarkUpFlags.None, "flock initially stopped", "", "", "")]
			flock_initially_stopped = 0x2,
		}
		#endregion

        #region Fields
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "ecology margin", "wus", "distance from ecology boundary that creature begins to be repulsed", "")]
		public float ecology_margin;
		/// <summary>
		/// Its description says production is limited by the max boid count, so once the upper
		/// bound of boid_count is reached a higher frequency adds no more boids.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "production frequency", "boids/sec", "How frequently boids are produced at one of the sources (limited by the max boid count)", "")]
		public float production_frequency;
		[EditorMarkUp(EditorMarkUpFlags.None, "scale", "", "", "")]
		public RealBounds scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "boid count", "", "", "")]
		public ShortBounds boid_count;
		/// <summary>
		/// The second explanation states that a radius of 0 turns off boid-to-boid interaction and
		/// that avoidance, alignment, position and perception angle settings are then ignored; the
		/// recommended value for a sentinel-sized unit is 6.0, against 3 for avoidance_radius.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "neighborhood radius", "world units", "distance within which one boid is affected by another", "")]
		public float neighborhood_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "avoidance radius", "world units", "distance that a boid tries to maintain from another", "")]
		public float avoidance_radius;
		/// <summary>
		/// The scale fields marked [0..1] are weights; the recommended set gives forward and
		/// alignment 0.5 each and avoidance 1.0, so avoidance counts twice as much as either.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "forward scale", "[0..1]", "weight given to boid's desire to fly straight ahead", "")]
		public float forward_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "alignment scale", "[0..1]", "weight given to boid's desire to align itself with neighboring boids", "")]
		public float alignment_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "avoidance scale", "[0..1]", "weight given to boid's desire to avoid collisions with other boids, when within the avoidance radius", "")]
		public float avoidance_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "leveling force scale", "[0..1]", "weight given to boids desire to fly level", "")]
		public float leveling_force_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "sink scale", "[0..1]", "weight given to boid's desire to fly towards its sinks", "")]
		public float sink_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "perception angle", "degrees", "angle-from-forward within which one boid can perceive and react to another", "")]
		public float perception_angle;
		[EditorMarkUp(EditorMarkUpFlags.None, "average throttle", "[0..1]", "throttle at which boids will naturally fly", "")]
		public float average_throttle;
		[EditorMarkUp(EditorMarkUpFlags.None, "maximum throttle", "[0..1]", "maximum throttle applicable", "")]
		public float maximum_throttle;
		[EditorMarkUp(EditorMarkUpFlags.None, "position scale", "[0..1]", "weight given to boid's desire to be near flock center", "")]
		public float position_scale;
		/// <summary>
		/// Min and max radius bound a band around the flock center: with the recommended 3 and 9,
		/// no pull applies within 3 units and the pull reaches its maximum at 9.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "position min radius", "wus", "distance to flock center beyond which an attracting force is applied", "")]
		public float position_min_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "position max radius", "wus", "distance to flock center at which the maximum attracting force is applied", "")]
		public float position_max_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "movement weight threshold", "", "The threshold of accumulated weight over which movement occurs", "")]
		public float movement_weight_threshold;
		[EditorMarkUp(EditorMarkUpFlags.None, "danger radius", "wus", "distance within which boids will avoid a dangerous object (e.g. the player)", "")]
		public float danger_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "danger scale", "", "weight given to boid's desire to avoid danger", "")]
		public float danger_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "random offset scale", "[0..1]", "weight given to boid's random heading offset", "")]
		public float random_offset_scale;
		[EditorMarkUp(EditorMarkUpFlags.None, "random offset period", "seconds", "", "")]
		public RealBounds random_offset_period;
		/// <summary>
		/// Starts at -1 rather than 0 so a new flock does not already point at the first
		/// scenario_structure_bsp_reference_block element; bounding_volume below does the same for
		/// scenario_trigger_volume_block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "bsp", "", "", "")]
		[BlockIndex("scenario_structure_bsp_reference_block", null, null)]
		public short bsp = -1;

        /// <summary>
        /// Each padding array's length matches the byte count in its Padding attribute, 2 here;
        /// keep the two equal when changing either.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Useless, 32)]
        public byte[] _padding1 = new byte[32];
		[EditorMarkUp(EditorMarkUpFlags.None, "bounding volume", "", "", "")]
		[BlockIndex("scenario_trigger_volume_block", null, null)]
		public short bounding_volume = -1;
		[Padding(PaddingType.Useless, 16)]
        public byte[] _padding2 = new byte[16];
		/// <summary>
		/// Both lists start as new empty tag_block instances, so a newly built flock has no null
		/// sources or sinks field; each source carries a weight for its chance of producing boids.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "sources", "", "", "")]
		public tag_block<flock_source_block> sources = new tag_block<flock_source_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "sinks", "", "", "")]
		public tag_block<flock_sink_block> sinks = new tag_block<flock_sink_block>();
		[Padding(PaddingType.Useless, 12)]
        public byte[] _padding3 = new byte[12];
		/// <summary>
		/// The Attributes. and FieldTypes. prefixes tell apart the two TagReference types brought
		/// in by the using directives; the attribute passes the group "crea".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "creature", "", "", "")]
		[Attributes.TagReference("crea")]
		public FieldTypes.TagReference creature = new FieldTypes.TagReference();
		[Padding(PaddingType.Useless, 24)]
        public byte[] _padding4 = new byte[24];
		public Explanation _explanationField0 = new Explanation("Flock parameters", "Recommended initial values (for a sentinel-sized unit): \n" +
			"\tneighborhood radius= 6.0 \n" +
			"\tavoidance radius= 3 \n" +
			" forward scale= 0.5 \n" +
			" alignment scale= 0.5 \n" +
			" avoidance scale= 1.0 \n" +
			" leveling force scale= 0.1 \n" +
			" perception angle= 120 \n" +
			" average throttle= 0.75 \n" +
			" maximum throttle= 1.0 \n" +
			" position scale= 1.0 \n" +
			" position min radius= 3 \n" +
			" position max radius = 9");
		public Explanation _explanationField1 = new Explanation("Let me give you a piece of free advice.", "Flocks with a neighborhood radius of 0 don't FLOCK, per se (in the creature-creature interaction kind of way), but they are much cheaper. The best thing is to have a non-zero radius for small flocks, and a zero radius for large flocks (or for 'flow-flocks', ones with sources and sinks that are intended to create a steady flow of something). Note also that for flocks with a 0 neighborhood radius, the parameters for avoidance, alignment, position and perception angle are ignored entirely.");
		/// <summary>
		/// Recommends a random_offset_scale of 0.2 and random_offset_period bounds of 1 to 3
		/// seconds.
		/// </summary>
		public Explanation _explanationField2 = new Explanation("Perlin noise parameters", "Recommended initial values: \n\trandom offset scale= 0.2 \n\toffset period bounds= 1, 3");
		[Padding(PaddingType.Useless, 24)]
        public byte[] _padding5 = new byte[24];
		[Padding(PaddingType.Useless, 4)]
        public byte[] _padding6 = new byte[4];
		[EditorMarkUp(EditorMarkUpFlags.None, "flock name", "", "", "")]
		public string_id flock_name = (string_id)0x0;
        #endregion
    }
}
