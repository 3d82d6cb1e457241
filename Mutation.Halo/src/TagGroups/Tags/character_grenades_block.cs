/*
 * Describes one grenade setup for a character as plain public fields: each field's EditorMarkUp
 * attribute carries its editor label, unit and help text, and each padding array is sized to match
 * its Padding attribute. The nested enums fix the stored widths, a uint for the flags and shorts
 * for grenade and trajectory type. The class has no methods, so nothing here reads or checks the
 * values. Ranges such as [0,1] are labels only, and any float is accepted.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(60, 60, 60, 0, 4, 10)]
	public class character_grenades_block
	{

		/// <summary>
		/// Zero by default, meaning no flags are set; flag1 is the only bit defined.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "grenades flags", "", "", "")]public b_grenades_flags grenades_flags;
		/// <summary>
		/// Defaults to human_fragmentation, the member with value 0, when the object is created.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "grenade type", "", "type of grenades that we throw^", "")]public e_grenade_type grenade_type;
		/// <summary>
		/// Defaults to toss, the member with value 0.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "trajectory type", "", "how we throw our grenades", "")]public e_trajectory_type trajectory_type;
		[EditorMarkUp(EditorMarkUpFlags.None, "minimum enemy count", "", "how many enemies must be within the radius of the grenade before we will consider throwing there", "")]public short minimum_enemy_count;
		[EditorMarkUp(EditorMarkUpFlags.None, "enemy radius", "world units", "we consider enemies within this radius when determining where to throw", "")]public float enemy_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade ideal velocity", "world units per second", "how fast we LIKE to throw our grenades", "")]public float grenade_ideal_velocity;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade velocity", "world units per second", "the fastest we can possibly throw our grenades", "")]public float grenade_velocity;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade ranges", "world units", "ranges within which we will consider throwing a grenade", "")]public RealBounds grenade_ranges;
		[EditorMarkUp(EditorMarkUpFlags.None, "collateral damage radius", "world units", "we won't throw if there are friendlies around our target within this range", "")]public float collateral_damage_radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade chance", "[0,1]", "how likely we are to throw a grenade in one second", "")]public float grenade_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade throw delay", "seconds", "How long we have to wait after throwing a grenade before we can throw another one", "")]public float grenade_throw_delay;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade uncover chance", "[0,1]", "how likely we are to throw a grenade to flush out a target in one second", "")]public float grenade_uncover_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "anti-vehicle grenade chance", "[0,1]", "how likely we are to throw a grenade against a vehicle", "")]public float anti_vehicle_grenade_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "grenade count", "", "number of grenades that we start with", "")]public ShortBounds grenade_count;
		[EditorMarkUp(EditorMarkUpFlags.None, "dont drop grenades chance", "[0,1]", "how likely we are not to drop any grenades when we die, even if we still have some", "")]public float dont_drop_grenades_chance;
		/// <summary>
		/// Carries both an editor label and a 2-byte Padding attribute; the array length is kept at
		/// 2 to match that attribute.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "YZNPI", "", "", "")][Padding(PaddingType.Padding, 2)] public byte[] yznpi = new byte[2];

		/// <summary>
		/// Three separate 4-byte padding arrays follow, and each length equals the size given in
		/// its own Padding attribute.
		/// </summary>
		[Padding(PaddingType.Useless, 4)] public byte[] _padding0 = new byte[4];

		[Padding(PaddingType.Useless, 4)] public byte[] _padding1 = new byte[4];

		[Padding(PaddingType.Useless, 4)] public byte[] _padding2 = new byte[4];

		/// <summary>
		/// Built from fixed strings, so unlike the fields above it holds no per-character value.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Grenade drop when killed", "");
		/// <summary>
		/// Marked [Flags] with a power-of-two value so further bits can be OR'd in; the enum is
		/// stored as a 4-byte uint.
		/// </summary>
		[Flags]
		public enum b_grenades_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "Flag1", "", "", "")]
			flag1 = 1,
		};
		/// <summary>
		/// Backed by short, so a value takes 2 bytes, and members are numbered from 0.
		/// </summary>
		public enum e_grenade_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "human fragmentation", "", "", "")]human_fragmentation = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "covenant plasma", "", "", "")]covenant_plasma = 1,
		};
		/// <summary>
		/// Also short-backed; toss 0, lob 1 and bounce 2 are the only named values, though any
		/// short fits the field.
		/// </summary>
		public enum e_trajectory_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "toss", "", "", "")]toss = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "lob", "", "", "")]lob = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "bounce", "", "", "")]bounce = 2,
		};
	}
}
