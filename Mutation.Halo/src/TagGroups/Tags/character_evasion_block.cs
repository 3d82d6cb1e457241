/*
 * Holds when a character evades danger, using a danger threshold and a proximity threshold that
 * open the chance, a per-second evasion chance and a minimum delay between evasions. It also holds
 * the chance of fleeing after a dive, followed by 16 bytes of padding in two arrays.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{

    [TagBlockDefinition(20, 20, 20, 0, 4, 3)]
    public class character_evasion_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "Evasion danger threshold", "", "Consider evading when immediate danger surpasses threshold")]
        public float evasion_danger_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "Evasion delay timer", "", "Wait at least this delay between evasions")]
        public float evasion_delay_timer;
        /// <summary>
        /// A per-second chance that applies only once evasion_danger_threshold is passed, so 0.25
        /// means about one evade in four seconds of sustained danger.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Evasion chance", "", "If danger is above threshold, the chance that we will evade. Expressed as chance of evading within a 1 second time period")]
        public float evasion_chance;
        [EditorMarkUp(EditorMarkUpFlags.None, "Evasion proximity threshold", "", "If target is within given proximity, possibly evade")]
        public float evasion_proximity_threshold;
        [EditorMarkUp(EditorMarkUpFlags.None, "dive retreat chance", "", "Chance of retreating (fleeing) after danger avoidance dive")]
        public float dive_retreat_chance;

        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding0 = new byte[4];
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[12];
    }
}
