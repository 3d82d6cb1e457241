/*
 * Holds the charge and melee settings of a character as one tag block. Most settings are ranges,
 * chances and timers stored as plain floats, with the leap range as a RealBounds, a flags word and
 * a reference to a weapon tag. Each field carries editor markup whose strings give its label,
 * units and help text. The fields are public, so other code reads and writes them directly.
 */
using System;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(64, 64, 72, 3, 4, 3)]
    public class character_charge_block
    {
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "Charge flags", "")]
        public b_charge_flags charge_flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee consider range", "")]
        public float melee_consider_range;
        /// <summary>
        /// Per its markup this is a chance per one-second period, so 0.5 means about an even chance
        /// of starting a melee within any given second.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "melee chance", "", "chance of initiating a melee within a 1 second period")]
        public float melee_chance;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee attack range", "")]
        public float melee_attack_range;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee abort range", "")]
        public float melee_abort_range;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee attack timeout", "seconds", "Give up after given amount of time spent charging")]
        public float melee_attack_timeout;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee attack delay timer", "seconds", "don't attempt again before given time since last melee")]
        public float melee_attack_delay_timer;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee leap range", "")]
        public RealBounds melee_leap_range;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee leap chance", "")]
        public float melee_leap_chance;
        [EditorMarkUp(EditorMarkUpFlags.None, "ideal leap velocity", "")]
        public float ideal_leap_velocity;
        [EditorMarkUp(EditorMarkUpFlags.None, "max leap velocity", "")]
        public float max_leap_velocity;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee leap ballistic", "")]
        public float melee_leap_ballistic;
        [EditorMarkUp(EditorMarkUpFlags.None, "melee delay timer", "seconds", "time between melee leaps")]
        public float melee_delay_timer;

        /// <summary>
        /// Twelve bytes marked Useless; the array is allocated at the same length the Padding
        /// attribute states, so change both together.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding0 = new byte[12];
        /// <summary>
        /// The reference is built in the initializer so a new block never holds a null
        /// berserk_weapon; the TagReference attribute pairs it with the weap group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "berserk weapon", "", "when I berserk, I pull out a ...")]
        [Attributes.TagReference("weap")]
        public FieldTypes.TagReference berserk_weapon = new FieldTypes.TagReference();

        /// <summary>
        /// A Flags bit set over a uint, so both options can be on at once: offhand_melee_allowed |
        /// berserk_whenever_charge is 1 + 2 = 3.
        /// </summary>
        [Flags]
        public enum b_charge_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "offhand melee allowed", "")]
            offhand_melee_allowed = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "berserk whenever charge", "")]
            berserk_whenever_charge = 1 << 1,
        }
    }
}
