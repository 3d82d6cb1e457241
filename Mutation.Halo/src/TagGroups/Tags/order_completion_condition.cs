/*
 * Describes one rule that ends an AI order. The rule is chosen from e_rule_type and reads its
 * operands from a and x, which the rule labels call A and X. It can also carry a script name, a
 * NOT flag, and index links to a squad, a squad group and a trigger volume, with fixed runs of
 * padding bytes between them. Attributes on the fields give the editor its labels and block-index
 * targets, and the attribute on the class supplies the block definition values.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(56, 56, 56, 0, 4, 5)]
    public class order_completion_condition
    {
        /// <summary>
        /// Unlike the other fields here, this one is flagged BlockName, so the rule type is the
        /// value chosen to name each entry.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "rule type")]
        public e_rule_type rule_type;

        /// <summary>
        /// Integer operand for the rules whose labels mention A, such as a count alive or fighting,
        /// a tick count or a combat status.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "a")]
        public short a;

        /// <summary>
        /// Floating-point operand for the rules whose labels mention X: strength, world units or
        /// seconds.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "x")]
        public float x;

        /// <summary>
        /// Script name held as a String32; by their labels, the Script ref TRUE and Script ref
        /// FALSE rules are the ones that use it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "Exit condition script")]
        public String32 exit_condition_script;

        /// <summary>
        /// Has no EditorMarkUp, unlike its neighbours, so it carries no editor label.
        /// </summary>
        public short _noNameField0;

        /// <summary>
        /// Only bit 0 is defined; its label NOT! marks the condition as inverted.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;

        /// <summary>
        /// Index into squads_block; it starts at -1, which is outside every zero-based index, so a
        /// new condition links to no squad.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "squad")]
        [BlockIndex("squads_block")]
        public short squad = -1;

        /// <summary>
        /// Index into squad_groups_block, starting at -1 for the same reason as squad.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "squad group")]
        [BlockIndex("squad_groups_block")]
        public short squad_group = -1;

        /// <summary>
        /// Each padding array is allocated at the length its attribute states, and the two numbers
        /// must be kept equal when either is changed.
        /// </summary>
        [Padding(PaddingType.Useless, 4)]
        public byte[] _padding0 = new byte[4];

        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding1 = new byte[12];

        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding2 = new byte[8];

        /// <summary>
        /// Index into scenario_trigger_volume_block, also starting at -1 so that no volume is
        /// linked.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "trigger volume")]
        [BlockIndex("scenario_trigger_volume_block")]
        public short trigger_volume = -1;

        /// <summary>
        /// Two bytes of the Padding type follow the short index, unlike the Useless runs around
        /// them.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding3 = new byte[2];

        [Padding(PaddingType.Useless, 8)]
        public byte[] _padding4 = new byte[8];

        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding5 = new byte[2];

        [Padding(PaddingType.Useless, 36)]
        public byte[] _padding6 = new byte[36];

        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "NOT!")]
            @not = 1 << 0,
        }

        /// <summary>
        /// Stored as a short. Members take implicit values in declaration order, from
        /// a_or_greater_alive = 0 to game_safe_to_save = 20, so inserting or reordering a member
        /// changes which rule a stored number means.
        /// </summary>
        public enum e_rule_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "A or greater alive")]
            a_or_greater_alive,

            [EditorMarkUp(EditorMarkUpFlags.None, "A or fewer alive")]
            a_or_fewer_alive,

            [EditorMarkUp(EditorMarkUpFlags.None, "X or greater strength")]
            x_or_greater_strength,

            [EditorMarkUp(EditorMarkUpFlags.None, "X or less strength")]
            x_or_less_strength,

            [EditorMarkUp(EditorMarkUpFlags.None, "If enemy sighted")]
            if_enemy_sighted,

            [EditorMarkUp(EditorMarkUpFlags.None, "After A ticks")]
            after_a_ticks,

            [EditorMarkUp(EditorMarkUpFlags.None, "If alerted by squad A")]
            if_alerted_by_squad_a,

            [EditorMarkUp(EditorMarkUpFlags.None, "Script ref TRUE")]
            script_ref_true,

            [EditorMarkUp(EditorMarkUpFlags.None, "Script ref FALSE")]
            script_ref_false,

            [EditorMarkUp(EditorMarkUpFlags.None, "If player in trigger volume")]
            if_player_in_trigger_volume,

            [EditorMarkUp(EditorMarkUpFlags.None, "If ALL players in trigger volume")]
            if_all_players_in_trigger_volume,

            [EditorMarkUp(EditorMarkUpFlags.None, "Combat status A or more")]
            combat_status_a_or_more,

            [EditorMarkUp(EditorMarkUpFlags.None, "Combat status A or less")]
            combat_status_a_or_less,

            [EditorMarkUp(EditorMarkUpFlags.None, "Arrived")]
            arrived,

            [EditorMarkUp(EditorMarkUpFlags.None, "In vehicle")]
            in_vehicle,

            [EditorMarkUp(EditorMarkUpFlags.None, "Sighted player")]
            sighted_player,

            [EditorMarkUp(EditorMarkUpFlags.None, "A or greater fighting")]
            a_or_greater_fighting,

            [EditorMarkUp(EditorMarkUpFlags.None, "A or fewer fighting")]
            a_or_fewer_fighting,

            [EditorMarkUp(EditorMarkUpFlags.None, "Player within X world units")]
            player_within_x_world_units,

            [EditorMarkUp(EditorMarkUpFlags.None, "Player shot more than X seconds ago")]
            player_shot_more_than_x_seconds_ago,

            [EditorMarkUp(EditorMarkUpFlags.None, "Game safe to save")]
            game_safe_to_save,
        };
    }
}
