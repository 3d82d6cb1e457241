/*
 * Defines a character's retreat and ambush tuning as a tag block for the default cache type.
 * Thresholds on shields, scariness, danger and proximity each pair with a named retreat impulse,
 * and two more thresholds trigger ambushes. Cower timing uses two ranges. Three chance values
 * govern fleeing after a leader or peers die within 4 world units. Zig-zag angle and period shape
 * fleeing movement, and the block ends with five padding arrays totalling 72 bytes and a weapon
 * reference.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Interface;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(76, 76, 84, 0, 4, CacheType.Default)]
    public class character_retreat_block
    {
        /// <summary>
        /// Bits combine with OR: zig_zag_when_fleeing is 1 and unused1 is 2, so a stored value of 3
        /// sets both and a value of 1 sets only zig-zag.
        /// </summary>
        [Flags]
        public enum b_retreat_flags : uint {
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Zig-zag when fleeing", "", "", "")]
            zig_zag_when_fleeing = 1 << 0,
            [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Unused1!", "", "", "")]
            unused1 = 1 << 1,
        }

        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Retreat flags", "", "", "")]
        public b_retreat_flags retreat_flags;
        /// <summary>
        /// Shield, scary-target and danger thresholds trigger in different directions. Shield
        /// retreat fires when vitality falls below the value, while danger retreat fires when
        /// perceived danger rises above it.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Shield threshold", "", "When shield vitality drops below given amount, retreat is triggered by low_shield_retreat_impulse", "")]
        public float shield_threshold;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Scary target threshold", "", "When confronting an enemy of over the given scariness, retreat is triggered by scary_target_retreat_impulse", "")]
        public float scary_target_threshold;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Danger threshold", "", "When perceived danger rises above the given threshold, retreat is triggered by danger_retreat_impulse", "")]
        public float danger_threshold;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "Proximity threshold", "", "When enemy closer than given threshold, retreat is triggered by proximity_retreat_impulse", "")]
        public float proximity_threshold;
        /// <summary>
        /// Both cower fields are ranges. The first bounds the minimum time spent cowering and the
        /// second bounds when the actor times out of cowering.
        /// </summary>
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "min/max forced cower time bounds", "", "actor cowers for at least the given amount of time", "")]
        public RealBounds min_max_forced_cower_time_bounds;
        [EditorMarkUpAttribute(EditorMarkUpFlags.None, "min/max cower timeout bounds", "", "actor times out of cower after the given amount of time", "")]
        public RealBounds min_max_cower_timeout_bounds;
		[EditorMarkUp(EditorMarkUpFlags.None, "proximity ambush threshold", "", "If target reaches is within the given proximity, an ambush is triggered by the proximity ambush impulse", "")]
		public float proximity_ambush_threshold;
		/// <summary>
		/// This is a fraction from 0 to 1. With 0.3, a target that is less than 30 percent aware of
		/// this actor triggers the ambush.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "awareness ambush threshold", "", "If target is less than threshold (0-1) aware of me, an ambush is triggered by the vulnerable enemy ambush impulse", "")]
		public float awareness_ambush_threshold;
		/// <summary>
		/// The three chance fields apply only while the matching dead-retreat impulse is active.
		/// The 4 world unit radius lives in the help text, not in a field of this block.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "leader dead retreat chance", "", "If leader-dead-retreat-impulse is active, gives the chance that we will flee when our leader dies within 4 world units of us", "")]
		public float leader_dead_retreat_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "peer dead retreat chance", "", "If peer-dead-retreat-impulse is active, gives the chance that we will flee when one of our peers (friend of the same race) dies within 4 world units of us", "")]
		public float peer_dead_retreat_chance;
		[EditorMarkUp(EditorMarkUpFlags.None, "second peer dead retreat chance", "", "If peer-dead-retreat-impulse is active, gives the chance that we will flee when a second peer (friend of the same race) dies within 4 world units of us", "")]
		public float second_peer_dead_retreat_chance;
		/// <summary>
		/// With an angle of 30 and a period of 2, the actor veers 30 degrees to one side of its
		/// intended direction and then to the other over each 2-second zig-and-zag.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "zig-zag angle", "degrees", "The angle from the intended destination direction that a zig-zag will cause", "")]
		public float zig_zag_angle;
        [EditorMarkUp(EditorMarkUpFlags.None, "zig-zag period", "seconds", "How long it takes to zig left and then zag right.", "")]
        public float zig_zag_period;
        [EditorMarkUp(EditorMarkUpFlags.None, "retreat grenade chance", "", "The likelihood of throwing down a grenade to cover our retreat", "")]
        public float retreat_grenade_chance;
        /// <summary>
        /// Five padding arrays, 72 bytes in all and each marked useless, sit between the grenade
        /// chance and the weapon reference. Each array is allocated at the length its attribute
        /// declares.
        /// </summary>
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding0 = new byte[16];
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[12];
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding2 = new byte[24];
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding3 = new byte[12];
        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding4 = new byte[8];
        /// <summary>
        /// The reference carries the group code "weap". It starts as a new TagReference, so the
        /// field is non-null on a newly built block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "backup weapon", "", "If I want to flee and I don't have flee animations with my current weapon, throw it away and try a ...", "")]
        [TagReference("weap")]
        public TagReference backup_weapon = new TagReference();

    }
}
