using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;


[TagBlockDefinition(0x34, 0x34, 0x34, 0, 0x4, 0x4)]
public class character_perception_block
{
    [EditorMarkUp(EditorMarkUpFlags.None, "perception flags", "", "", "")]
    public b_perception_flags perception_flags;

    [Flags]
    public enum b_perception_flags : uint
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "Flag1", "", "", "")]
        flag1 = 1 << 0
    }

    // How far away we can see things.
    [EditorMarkUp(EditorMarkUpFlags.None, "max vision distance", "world units", "maximum range of sight", "")]
    public float max_vision_distance;

    // If a target is within this horizontal angle, we can see it at our maximum distance.
    [EditorMarkUp(EditorMarkUpFlags.None, "central vision angle", "degrees", "horizontal angle within which we see targets out to our maximum range", "")]
    public float central_vision_angle;

    // Targets outside the central vision angle (but within this one) can be seen at range.
    [EditorMarkUp(EditorMarkUpFlags.None, "max vision angle", "degrees", "maximum horizontal angle within which we see targets at range", "")]
    public float max_vision_angle;

    // Targets within this angle can be seen out of the corner of our eye.
    [EditorMarkUp(EditorMarkUpFlags.None, "peripheral vision angle", "degrees", "maximum horizontal angle within which we can see targets out of the corner of our eye", "")]
    public float peripheral_vision_angle;

    // How far away we can see things out of our 'peripheral' (out of the corner of our eye) vision.
    [EditorMarkUp(EditorMarkUpFlags.None, "peripheral distance", "world units", "maximum range at which we can see targets our of the corner of our eye", "")]
    public float peripheral_distance;

    // We can hear everything within this distance of ourselves.
    [EditorMarkUp(EditorMarkUpFlags.None, "hearing distance", "world units", "maximum range at which sounds can be heard", "")]
    public float hearing_distance;

    // We have a random chance of noticing a dangerous projectile (e.g. a grenade)
    [EditorMarkUp(EditorMarkUpFlags.None, "notice projectile chance", "[0,1]", "random chance of noticing a dangerous enemy projectile (e.g. grenade)", "")]
    public float notice_projectile_chance;

    // We have a random chance of noticing a dangerous vehicle
    [EditorMarkUp(EditorMarkUpFlags.None, "notice vehicle chance", "[0,1]", "random chance of noticing a dangerous vehicle", "")]
    public float notice_vehicle_chance;

    // How much time passes between the moment we see a target (when in combat or searching) and the moment we can acknowledge it.
    [EditorMarkUp(EditorMarkUpFlags.None, "combat perception time", "seconds", "time required to acknowledge a visible enemy when we are already in combat or searching for them", "")]
    public float combat_perception_time;

    // How much time passes between the moment we see a target (when we have been alerted) and the moment we can acknowledge it.
    [EditorMarkUp(EditorMarkUpFlags.None, "guard perception time", "seconds", "time required to acknowledge a visible enemy when we have been alerted", "")]
    public float guard_perception_time;

    // How much time passes between the moment we see a target (when we are not alerted) and the moment we can acknowledge it.
    [EditorMarkUp(EditorMarkUpFlags.None, "non-combat perception time", "seconds", "time required to acknowledge a visible enemy when we are not alerted", "")]
    public float non_combat_perception_time;

    // If a new prop is acknowledged that is within this distance, surprise is registered.
    [EditorMarkUp(EditorMarkUpFlags.None, "first ack. surprise distance", "world units", "If a new prop is acknowledged within the given distance, surprise is registerd", "")]
    public float first_ack__surprise_distance;

    [Padding(PaddingType.Useless, 0x4)]
    public byte[] _padding0 = new byte[0x4];

    [Padding(PaddingType.Useless, 0x4)]
    public byte[] _padding1 = new byte[0x4];

    [Padding(PaddingType.Useless, 0x18)]
    public byte[] _padding2 = new byte[0x18];

    [Padding(PaddingType.Useless, 0x8)]
    public byte[] _padding3 = new byte[0x8];

    [Padding(PaddingType.Useless, 0x18)]
    public byte[] _padding4 = new byte[0x18];

}
