/*
 * Declares vehicle physics data as plain classes with fields and no methods. The top block holds
 * ground, banking and gravity settings and three tag_block collections: one of anti-gravity
 * points, one of friction points and one of phantom shapes. Each named field has EditorMarkUp
 * giving its display name and hint text. Byte-array fields tagged Padding hold fixed-size runs of
 * bytes between the named fields. Each class nests its own enums, so b_flags stands for a
 * different set of bits in each class, and the lists and padding arrays are created with the
 * instance, so a new instance has none of them null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using GameToolsDotNet.Bitmaps;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Device = SharpDX.Direct3D11.Device;
using Color = SharpDX.Color;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags;

/// <summary>
/// Groups the ground contact tuning for a vehicle with the lists of points; per their hints, the
/// four ground friction values apply only to friction based vehicles.
/// </summary>
[TagBlockDefinition(84, 84, 96, 0, 4, 1)]
public class havok_vehicle_physics_struct_block
{
    /// <summary>
    /// Only bit 0, named invalid, is defined; this field is marked ReadOnly in its markup, as are
    /// radius and the phantom shape list.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags", "", "", "")]
    public b_flags flags;
    [EditorMarkUp(EditorMarkUpFlags.None, "ground friction", "", " for friction based vehicles only", "")]
    public float ground_friction;
    [EditorMarkUp(EditorMarkUpFlags.None, "ground depth", "", " for friction based vehicles only", "")]
    public float ground_depth;
    [EditorMarkUp(EditorMarkUpFlags.None, "ground damp factor", "", " for friction based vehicles only", "")]
    public float ground_damp_factor;
    [EditorMarkUp(EditorMarkUpFlags.None, "ground moving friction", "", " for friction based vehicles only", "")]
    public float ground_moving_friction;
    /// <summary>
    /// The two slope limits form a pair: the hints ask for degrees from 0 to 90 with slope 1 above
    /// slope 0, for example 30 then 45; nothing in this class checks either rule.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "ground maximum slope 0", "", "degrees 0-90", "")]
    public float ground_maximum_slope_0;
    [EditorMarkUp(EditorMarkUpFlags.None, "ground maximum slope 1", "", "degrees 0-90.  and greater than slope 0", "")]
    public float ground_maximum_slope_1;
    [EditorMarkUp(EditorMarkUpFlags.None, "anti_gravity_bank_lift", "", "lift per WU.", "")]
    public float anti_gravity_bank_lift;
    [EditorMarkUp(EditorMarkUpFlags.None, "steering_bank_reaction_scale", "", "how quickly we bank when we steer ", "")]
    public float steering_bank_reaction_scale;
    /// <summary>
    /// Per its hint, 0 means normal gravity and 0.5 means half; this class applies no default, so a
    /// stored 0 stays 0 here.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "gravity scale", "", "value of 0 defaults to 1.  .5 is half gravity", "")]
    public float gravity_scale;
    /// <summary>
    /// Marked ReadOnly and, per its hint, generated from the vehicle's convex shape radius rather
    /// than typed in.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "radius", "", "generated from the radius of the hkConvexShape for this vehicle", "")]
    public float radius;

    /// <summary>
    /// The array length equals the size given to Padding, as it does for every padding field in
    /// this file; if one changes, change the other to match.
    /// </summary>
    [Padding(PaddingType.Padding, 16)]
    public byte[] _padding0 = new byte[16];

    /// <summary>
    /// Each list starts empty through new(); each entry names its marker through its BlockName
    /// field.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "anti gravity points", "", "", "")]
    public tag_block<anti_gravity_point_definition_block> anti_gravity_points = new();
    [EditorMarkUp(EditorMarkUpFlags.None, "friction points", "", "", "")]
    public tag_block<friction_point_definition_block> friction_points = new();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "shape phantom shape", "", "", "")]
    public tag_block<vehicle_phantom_shape_block> _shape_phantom_shape = new();

    [Flags]
    public enum b_flags : uint
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "invalid", "", "", "")]
        invalid = 1U << 0,
    }
}

/// <summary>
/// One anti-gravity point; its five error values match the five states, from default to destroyed,
/// listed in the friction point's e_model_state_destroyed enum.
/// </summary>
[TagBlockDefinition(76, 324, 76, 0, 4, 16)]
public class anti_gravity_point_definition_block
{
    [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
    public b_flags flags;
    [EditorMarkUp(EditorMarkUpFlags.None, "antigrav strength", "", "", "")]
    public float antigrav_strength;
    [EditorMarkUp(EditorMarkUpFlags.None, "antigrav offset", "", "", "")]
    public float antigrav_offset;
    [EditorMarkUp(EditorMarkUpFlags.None, "antigrav height", "", "", "")]
    public float antigrav_height;
    [EditorMarkUp(EditorMarkUpFlags.None, "antigrav damp factor", "", "", "")]
    public float antigrav_damp_factor;
    [EditorMarkUp(EditorMarkUpFlags.None, "antigrav normal k1", "", "", "")]
    public float antigrav_normal_k1;
    [EditorMarkUp(EditorMarkUpFlags.None, "antigrav normal k0", "", "", "")]
    public float antigrav_normal_k0;
    [EditorMarkUp(EditorMarkUpFlags.None, "radius", "", "", "")]
    public float radius;
    [EditorMarkUp(EditorMarkUpFlags.None, "default state error", "", "", "")]
    public float default_state_error;
    [EditorMarkUp(EditorMarkUpFlags.None, "minor damage error", "", "", "")]
    public float minor_damage_error;
    [EditorMarkUp(EditorMarkUpFlags.None, "medium damage error", "", "", "")]
    public float medium_damage_error;
    [EditorMarkUp(EditorMarkUpFlags.None, "major damage error", "", "", "")]
    public float major_damage_error;
    [EditorMarkUp(EditorMarkUpFlags.None, "destroyed state error", "", "", "")]
    public float destroyed_state_error;
    /// <summary>
    /// BlockName markup marks this string_id as the entry's label; it starts as the cast of 0, like
    /// the region name below.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.BlockName, "marker name", "", "", "")]
    public string_id marker_name = (string_id)0;

    /// <summary>
    /// Three padding runs follow the marker name, 12, 2 and 2 bytes, for 16 bytes in all.
    /// </summary>
    [Padding(PaddingType.Padding, 12)]
    public byte[] _padding0 = new byte[12];

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding1 = new byte[2];

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding2 = new byte[2];

    [EditorMarkUp(EditorMarkUpFlags.None, "damage source region name", "", "", "")]
    public string_id damage_source_region_name = (string_id)0;

    [Flags]
    public enum b_flags : uint
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "gets damage from region", "", "", "")]
        gets_damage_from_region = 1U << 0,
    }
}

/// <summary>
/// One friction point, with its tuning and the data for when the point can be destroyed.
/// </summary>
[TagBlockDefinition(76, 448, 76, 0, 4, 16)]
public class friction_point_definition_block
{
    [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
    public b_flags flags;
    /// <summary>
    /// The hint limits this to a share of vehicle mass from 0.0 to 1.0; for example, four equal
    /// points would each hold 0.25.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "fraction of total mass", "", "(0.0-1.0) fraction of total vehicle mass", "")]
    public float fraction_of_total_mass;
    [EditorMarkUp(EditorMarkUpFlags.None, "radius", "", "", "")]
    public float radius;
    /// <summary>
    /// Per its hint, this radius replaces the normal radius once the tire is blown off.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "damaged radius", "", "radius when the tire is blown off.", "")]
    public float damaged_radius;
    /// <summary>
    /// Stored as a short: point is 0 and forward is 1.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "friction type", "", "", "")]
    public e_friction_type friction_type;
    [EditorMarkUp(EditorMarkUpFlags.None, "moving friction velocity diff", "", "", "")]
    public float moving_friction_velocity_diff;
    [EditorMarkUp(EditorMarkUpFlags.None, "e-brake moving friction", "", "", "")]
    public float e_brake_moving_friction;
    [EditorMarkUp(EditorMarkUpFlags.None, "e-brake friction", "", "", "")]
    public float e_brake_friction;
    [EditorMarkUp(EditorMarkUpFlags.None, "e-brake moving friction vel diff", "", "", "")]
    public float e_brake_moving_friction_vel_diff;
    /// <summary>
    /// Holds a short state value from default (0) to destroyed (4); its hint says it matters only
    /// when the point's can destroy flag is set, which the region name hint also says.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "model state destroyed", "", "only need point can destroy flag set", "")]
    public e_model_state_destroyed model_state_destroyed;
    [EditorMarkUp(EditorMarkUpFlags.BlockName, "marker name", "", "", "")]
    public string_id marker_name = (string_id)0;

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];

    [Padding(PaddingType.Padding, 20)]
    public byte[] _padding1 = new byte[20];

    [EditorMarkUp(EditorMarkUpFlags.None, "collision global material name", "", "", "")]
    public string_id collision_global_material_name = (string_id)0;

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding2 = new byte[2];

    /// <summary>
    /// Holds the title "friction point destruction data" with an empty body; it comes before the
    /// region name field and has no EditorMarkUp.
    /// </summary>
    public Explanation _explanationField0 = new("friction point destruction data", "");
    [EditorMarkUp(EditorMarkUpFlags.None, "region name", "", "only need point can destroy flag set", "")]
    public string_id region_name = (string_id)0;

    [Padding(PaddingType.Padding, 4)]
    public byte[] _padding3 = new byte[4];

    /// <summary>
    /// The bits combine; for example, a powered front turning point attached to the e-brake is 0x2
    /// | 0x4 | 0x10 = 0x16, which is 22.
    /// </summary>
    [Flags]
    public enum b_flags : uint
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "gets damage from region", "", "", "")]
        gets_damage_from_region = 1U << 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "powered", "", "", "")]
        powered = 1U << 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "front turning", "", "", "")]
        front_turning = 1U << 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "rear turning", "", "", "")]
        rear_turning = 1U << 3,
        [EditorMarkUp(EditorMarkUpFlags.None, "attached to e-brake", "", "", "")]
        attached_to_e_brake = 1U << 4,
        /// <summary>
        /// Value 0x20; per their hints, the destroyed state and region name fields need this bit
        /// set.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "can be destroyed", "", "", "")]
        can_be_destroyed = 1U << 5,
    }

    /// <summary>
    /// Backed by short, so it takes two bytes where the flags fields take four.
    /// </summary>
    public enum e_friction_type : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "point", "", "", "")]
        point,
        [EditorMarkUp(EditorMarkUpFlags.None, "forward", "", "", "")]
        forward,
    }

    /// <summary>
    /// Members take values 0 through 4 in the order declared; default needs the @ prefix because it
    /// is a C# keyword.
    /// </summary>
    public enum e_model_state_destroyed : short
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "default", "", "", "")]
        @default,
        [EditorMarkUp(EditorMarkUpFlags.None, "minor damage", "", "", "")]
        minor_damage,
        [EditorMarkUp(EditorMarkUpFlags.None, "medium damage", "", "", "")]
        medium_damage,
        [EditorMarkUp(EditorMarkUpFlags.None, "major damage", "", "", "")]
        major_damage,
        [EditorMarkUp(EditorMarkUpFlags.None, "destroyed", "", "", "")]
        destroyed,
    }
}
