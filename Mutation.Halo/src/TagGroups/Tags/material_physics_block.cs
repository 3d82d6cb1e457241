/*
 * Declares the "mpdt" tag group (material_physics) as a TagInstance holding five ground-contact
 * floats, whose meanings are given in each field's markup text. An Explanation header for vehicle
 * terrain parameters follows them.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagGroupDefinition(20, 20, 20, 0, "mpdt", "", "material_physics")]
[TagBlockDefinition(20, 20, 20, 0, 4, 1)]
public class material_physics_block : TagInstance
{
    /// <summary>
    /// For example, at 0.9 a velocity of 10 parallel to the ground becomes 9 after one tick.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "ground friction scale", "", "fraction of original velocity parallel to the ground after one tick", "")] public float ground_friction_scale;
    /// <summary>
    /// This field and k0 are cosines, so 1 corresponds to 0 degrees and 0.5 to 60 degrees. k1 marks
    /// where friction starts to fall off and k0 where it reaches zero.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "ground friction normal k1 scale", "", "cosine of angle at which friction falls off", "")] public float ground_friction_normal_k1_scale;
    [EditorMarkUp(EditorMarkUpFlags.None, "ground friction normal k0 scale", "", "cosine of angle at which friction is zero", "")] public float ground_friction_normal_k0_scale;
    [EditorMarkUp(EditorMarkUpFlags.None, "ground depth scale", "", "depth a point mass rests in the ground", "")] public float ground_depth_scale;
    [EditorMarkUp(EditorMarkUpFlags.None, "ground damp fraction scale", "", "fraction of original velocity perpendicular to the ground after one tick", "")] public float ground_damp_fraction_scale;

    public Explanation _explanationField0 = new("vehicle terrain parameters", "the following fields modify the way a vehicle drives over terrain of this material type.");
};
