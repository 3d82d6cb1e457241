using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(0x50, 0x50, 0x50, 0, 0x4, 0x1)]
public class character_look_block
{
    // How far we can turn our weapon
    [EditorMarkUp(EditorMarkUpFlags.None, "maximum aiming deviation", "degrees", "how far we can turn our weapon", "")]
    public RealEulerAngle2d maximum_aiming_deviation;

    // How far we can turn our head
    [EditorMarkUp(EditorMarkUpFlags.None, "maximum looking deviation", "degrees", "how far we can turn our head", "")]
    public RealEulerAngle2d maximum_looking_deviation;

    [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime aiming deviation cosines", "", "", "")]
    public RealEulerAngle2d runtime_aiming_deviation_cosines;

    [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime looking deviation cosines", "", "", "")]
    public RealEulerAngle2d runtime_looking_deviation_cosines;

    // How far to our left and right we can turn our head away from our aiming vector
    [EditorMarkUp(EditorMarkUpFlags.None, "noncombat look delta L", "degrees", "how far we can turn our head left away from our aiming vector when not in combat", "")]
    public float noncombat_look_delta_l;

    [EditorMarkUp(EditorMarkUpFlags.None, "noncombat look delta R", "degrees", "how far we can turn our head right away from our aiming vector when not in combat", "")]
    public float noncombat_look_delta_r;

    [EditorMarkUp(EditorMarkUpFlags.None, "combat look delta L", "degrees", "how far we can turn our head left away from our aiming vector when in combat", "")]
    public float combat_look_delta_l;

    [EditorMarkUp(EditorMarkUpFlags.None, "combat look delta R", "degrees", "how far we can turn our head right away from our aiming vector when in combat", "")]
    public float combat_look_delta_r;

    // The rate at which we will change where we look when not in combat and just looking around
    [EditorMarkUp(EditorMarkUpFlags.None, "noncombat idle looking", "seconds", "rate at which we change look around randomly when not in combat", "")]
    public RealBounds noncombat_idle_looking;

    // The rate at which we will change where we aim when not in combat and just looking around
    [EditorMarkUp(EditorMarkUpFlags.None, "noncombat idle aiming", "seconds", "rate at which we change aiming directions when looking around randomly when not in combat", "")]
    public RealBounds noncombat_idle_aiming;

    // The rate at which we will change where we look when in combat or searching and just looking around
    [EditorMarkUp(EditorMarkUpFlags.None, "combat idle looking", "seconds", "rate at which we change look around randomly when searching or in combat", "")]
    public RealBounds combat_idle_looking;

    // The rate at which we will change where we aim when in combat or searching and just looking around
    [EditorMarkUp(EditorMarkUpFlags.None, "combat idle aiming", "seconds", "rate at which we change aiming directions when looking around randomly when searching or in combat", "")]
    public RealBounds combat_idle_aiming;
}
