/*
 * Describes a secondary-set trigger: a combination rule applied across the entries of its triggers
 * block, and a dialogue type that, according to its editor tooltip, launches a dialogue event when
 * the ending is triggered.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(12, 12, 16, 0, 4, 1)]
public class secondary_set_trigger_block
{
    /// <summary>
    /// OR is 0 and AND is 1, so a newly constructed trigger holds OR.
    /// </summary>
    public enum e_combination_rule : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "OR", null, null, null)]
        or,
        [EditorMarkUp(EditorMarkUpFlags.None, "AND", null, null, null)]
        and
    }

    /// <summary>
    /// Twelve values numbered 0 to 11 in declaration order, with none as 0 and therefore the
    /// default. Inserting a member in the middle would shift every later number and change what
    /// stored values mean.
    /// </summary>
    public enum e_dialogue_type : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "none", null, null, null)]
        none,
        [EditorMarkUp(EditorMarkUpFlags.None, "advance", null, null, null)]
        advance,
        [EditorMarkUp(EditorMarkUpFlags.None, "charge", null, null, null)]
        charge,
        [EditorMarkUp(EditorMarkUpFlags.None, "fall_back", null, null, null)]
        fall_back,
        [EditorMarkUp(EditorMarkUpFlags.None, "retreat", null, null, null)]
        retreat,
        [EditorMarkUp(EditorMarkUpFlags.None, "moveone", null, null, null)]
        moveone,
        [EditorMarkUp(EditorMarkUpFlags.None, "arrival", null, null, null)]
        arrival,
        [EditorMarkUp(EditorMarkUpFlags.None, "enter_vehicle", null, null, null)]
        enter_vehicle,
        [EditorMarkUp(EditorMarkUpFlags.None, "exit_vehicle", null, null, null)]
        exit_vehicle,
        [EditorMarkUp(EditorMarkUpFlags.None, "follow_player", null, null, null)]
        follow_player,
        [EditorMarkUp(EditorMarkUpFlags.None, "leave_player", null, null, null)]
        leave_player,
        [EditorMarkUp(EditorMarkUpFlags.None, "support", null, null, null)]
        support
    }

    [EditorMarkUp(EditorMarkUpFlags.None, "combination rule", null, null, null)]
    public e_combination_rule combination_rule;

    [EditorMarkUp(EditorMarkUpFlags.None, "dialogue type", null, "when this ending is triggered, launch a dialogue event of the given type", null)]
    public e_dialogue_type dialogue_type;

    /// <summary>
    /// Created non-null at construction; it holds the trigger_references entries that the
    /// combination rule joins.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "triggers", null, null, null)]
    public tag_block<trigger_references> triggers = new tag_block<trigger_references>();
}
