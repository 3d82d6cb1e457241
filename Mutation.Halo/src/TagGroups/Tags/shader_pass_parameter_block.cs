/*
 * Describes one parameter entry of a shader pass as a plain data block. It holds a kind, a flag
 * set, float and RGB defaults, an external-source selector, a name, a block of explanation data, a
 * bitmap reference and two bytes of padding. The class has no logic. Attributes on the class and
 * on each field carry metadata for other code to read: EditorMarkUp gives each field and enum
 * member a display label, while TagData, TagReference and Padding describe how the non-scalar
 * fields are sized or typed. The three nested enums supply the closed value sets for type, flags
 * and source_extern, each stored as a 16-bit short.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The six numbers are passed to TagBlockDefinition as they stand. This class neither reads
    /// them nor checks them against its fields, so they do not change on their own when a field
    /// below is added, removed or retyped.
    /// </summary>
    [TagBlockDefinition(44, 168, 64, 0, 4, 64)]
    public class shader_pass_parameter_block
    {
        /// <summary>
        /// Starts at e_type.bitmap, because an unassigned enum field holds 0 and bitmap is 0.
        /// Nothing here checks that the chosen type agrees with which of the default fields below
        /// has been filled in.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;

        /// <summary>
        /// Holds any OR-combination of b_flags bits. For example, 0 means neither flag is set, and
        /// 3 means both no_bitmap_lod (1) and required_parameter (2) are set.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        /// <summary>
        /// A plain float with no range attribute, so any value, including negatives, NaN or
        /// infinity, can be stored here; it starts at 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "default const value", "", "", "")]
        public float default_const_value;

        /// <summary>
        /// Unlike explanation and default_bitmap, this field has no initializer, so a new block
        /// starts with whatever RealColorRgb's default value is.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "default const color", "", "", "")]
        public RealColorRgb default_const_color;

        /// <summary>
        /// Starts at e_source_extern.none, because none is numbered 0 and an unassigned enum field
        /// holds 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "source extern", "", "", "")]
        public e_source_extern source_extern;

        /// <summary>
        /// This is the only field marked with EditorMarkUpFlags.BlockName rather than None. The
        /// initializer assigns the integer 0, so string_id must accept assignment from an int.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public string_id name = 0;

        /// <summary>
        /// Created up front, so a newly built block does not start with null here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "explanation", "", "", "")]
        [TagData(65535, 4, "UNSIGNED_SHORT_MAX")]
        public TagData explanation = new TagData();

        /// <summary>
        /// Like explanation, this is created up front rather than left null. The attribute below
        /// passes the four-character code "bitm" to TagReference for this reference.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "default bitmap", "", "", "")]
        [TagReference("bitm")]
        public TagReference default_bitmap = new TagReference();

        /// <summary>
        /// The byte count 2 appears twice, once in the Padding attribute and once in the array
        /// length. Change both together, or the declared padding and the bytes the array actually
        /// holds will differ.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public Byte[] _padding0 = new Byte[2];

        /// <summary>
        /// Backed by short and numbered 0 to 3 with no gaps. A stored value outside that range
        /// still casts to e_type without error but matches no named member, so switch statements
        /// over this enum need a default branch.
        /// </summary>
        public enum e_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
            bitmap = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "value", "", "", "")]
            value = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
            color = 2,
            /// <summary>
            /// The @ prefix is needed because switch is a C# keyword. The member's actual name is
            /// still switch, which is what ToString and reflection report.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "switch", "", "", "")]
            @switch = 3
        }

        /// <summary>
        /// [Flags] makes ToString print combined values by member name; for example, 3 formats as
        /// "no_bitmap_lod, required_parameter". There is no named zero member, so a value of 0
        /// formats as "0".
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            /// <summary>
            /// Each member is a distinct power of two, so the bits can be set and tested
            /// independently. A further flag would take the value 4.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "no bitmap LOD", "", "", "")]
            no_bitmap_lod = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "required parameter", "", "", "")]
            required_parameter = 2
        }

        /// <summary>
        /// An external-source selector with 94 named members, numbered 0 to 93 with no gaps. Each
        /// identifier follows its display label in lower case, with spaces, hyphens and an opening
        /// parenthesis turned into underscores and closing parentheses dropped. For example,
        /// "GLOBAL eye forward vector (Z)" becomes global_eye_forward_vector__z; the space before
        /// "(" gives the double underscore.
        /// </summary>
        public enum e_source_extern : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
            none = 0,
            /// <summary>
            /// Members are cast and compared by their numbers. Renumbering a member, or inserting
            /// one in the middle, changes which name an existing number maps to, so new members
            /// belong after 93.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL eye forward vector (Z)", "", "", "")]
            global_eye_forward_vector__z = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL eye right vector (X)", "", "", "")]
            global_eye_right_vector__x = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL eye up vector (Y)", "", "", "")]
            global_eye_up_vector__y = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT change color primary", "", "", "")]
            object_change_color_primary = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT change color secondary", "", "", "")]
            object_change_color_secondary = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT function value", "", "", "")]
            object_function_value = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT diffuse color", "", "", "")]
            light_diffuse_color = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT specular color", "", "", "")]
            light_specular_color = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT forward vector (Z)", "", "", "")]
            light_forward_vector__z = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT right vector (X)", "", "", "")]
            light_right_vector__x = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT up vector (Y)", "", "", "")]
            light_up_vector__y = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT object-relative forward vector (Z)", "", "", "")]
            light_object_relative_forward_vector__z = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT object-relative right vector (X)", "", "", "")]
            light_object_relative_right_vector__x = 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT object-relative up vector (Y)", "", "", "")]
            light_object_relative_up_vector__y = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT object falloff value", "", "", "")]
            light_object_falloff_value = 15,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT object gel color", "", "", "")]
            light_object_gel_color = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object ambient factor", "", "", "")]
            lightmap_object_ambient_factor = 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object direct vector", "", "", "")]
            lightmap_object_direct_vector = 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object direct color", "", "", "")]
            lightmap_object_direct_color = 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object indirect vector", "", "", "")]
            lightmap_object_indirect_vector = 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object indirect color", "", "", "")]
            lightmap_object_indirect_color = 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG atmospheric color", "", "", "")]
            old_fog_atmospheric_color = 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG atmospheric max density", "", "", "")]
            old_fog_atmospheric_max_density = 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG planar color", "", "", "")]
            old_fog_planar_color = 24,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG planar max density", "", "", "")]
            old_fog_planar_max_density = 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG atmospheric-planar blend value", "", "", "")]
            old_fog_atmospheric_planar_blend_value = 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG object atmospheric density", "", "", "")]
            old_fog_object_atmospheric_density = 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG object planar density", "", "", "")]
            old_fog_object_planar_density = 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG object color", "", "", "")]
            old_fog_object_color = 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG object density", "", "", "")]
            old_fog_object_density = 30,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT model alpha", "", "", "")]
            object_model_alpha = 31,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT shadow alpha", "", "", "")]
            object_shadow_alpha = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT overbrighten diffuse shift", "", "", "")]
            light_overbrighten_diffuse_shift = 33,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT overbrighten specular shift", "", "", "")]
            light_overbrighten_specular_shift = 34,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT diffuse contrast", "", "", "")]
            light_diffuse_contrast = 35,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT specular gel", "", "", "")]
            light_specular_gel = 36,
            [EditorMarkUp(EditorMarkUpFlags.None, "SHADER specular type", "", "", "")]
            shader_specular_type = 37,
            /// <summary>
            /// pad3, pad3_scale, pad_thai and taco_salad are ordinary members numbered 38 to 41,
            /// and nothing in this file treats them differently from the rest.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "pad3", "", "", "")]
            pad3 = 38,
            [EditorMarkUp(EditorMarkUpFlags.None, "pad3-scale", "", "", "")]
            pad3_scale = 39,
            [EditorMarkUp(EditorMarkUpFlags.None, "pad thai", "", "", "")]
            pad_thai = 40,
            [EditorMarkUp(EditorMarkUpFlags.None, "taco salad", "", "", "")]
            taco_salad = 41,
            [EditorMarkUp(EditorMarkUpFlags.None, "anisotropic binormal", "", "", "")]
            anisotropic_binormal = 42,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT LIGHT shadow fade", "", "", "")]
            object_light_shadow_fade = 43,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT shadow fade", "", "", "")]
            light_shadow_fade = 44,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG atmospheric density", "", "", "")]
            old_fog_atmospheric_density = 45,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG planar density", "", "", "")]
            old_fog_planar_density = 46,
            [EditorMarkUp(EditorMarkUpFlags.None, "OLD_FOG planar density invert", "", "", "")]
            old_fog_planar_density_invert = 47,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT change color tertiary", "", "", "")]
            object_change_color_tertiary = 48,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT change color quaternary", "", "", "")]
            object_change_color_quaternary = 49,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object specular color", "", "", "")]
            lightmap_object_specular_color = 50,
            [EditorMarkUp(EditorMarkUpFlags.None, "SHADER lightmap type", "", "", "")]
            shader_lightmap_type = 51,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object ambient color", "", "", "")]
            lightmap_object_ambient_color = 52,
            [EditorMarkUp(EditorMarkUpFlags.None, "SHADER lightmap specular brightness", "", "", "")]
            shader_lightmap_specular_brightness = 53,
            [EditorMarkUp(EditorMarkUpFlags.None, "GLOBAL lightmap shadow darkening", "", "", "")]
            global_lightmap_shadow_darkening = 54,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object env brightness", "", "", "")]
            lightmap_object_env_brightness = 55,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric max density", "", "", "")]
            fog_atmospheric_max_density = 56,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric color", "", "", "")]
            fog_atmospheric_color = 57,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric color adj", "", "", "")]
            fog_atmospheric_color_adj = 58,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric-planar blend", "", "", "")]
            fog_atmospheric_planar_blend = 59,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric-planar blend adj inv", "", "", "")]
            fog_atmospheric_planar_blend_adj_inv = 60,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric-planar blend adj", "", "", "")]
            fog_atmospheric_planar_blend_adj = 61,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG secondary max density", "", "", "")]
            fog_secondary_max_density = 62,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG secondary color", "", "", "")]
            fog_secondary_color = 63,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG secondary color adj", "", "", "")]
            fog_secondary_color_adj = 64,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric-secondary blend", "", "", "")]
            fog_atmospheric_secondary_blend = 65,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric-secondary blend adj inv", "", "", "")]
            fog_atmospheric_secondary_blend_adj_inv = 66,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG atmospheric-secondary blend adj", "", "", "")]
            fog_atmospheric_secondary_blend_adj = 67,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG sky density", "", "", "")]
            fog_sky_density = 68,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG sky color", "", "", "")]
            fog_sky_color = 69,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG sky color adj", "", "", "")]
            fog_sky_color_adj = 70,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG planar max density", "", "", "")]
            fog_planar_max_density = 71,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG planar color", "", "", "")]
            fog_planar_color = 72,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG planar color adj", "", "", "")]
            fog_planar_color_adj = 73,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG planar eye density", "", "", "")]
            fog_planar_eye_density = 74,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG planar eye density adj inv", "", "", "")]
            fog_planar_eye_density_adj_inv = 75,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG planar eye density adj", "", "", "")]
            fog_planar_eye_density_adj = 76,
            [EditorMarkUp(EditorMarkUpFlags.None, "HUD waypoint primary color", "", "", "")]
            hud_waypoint_primary_color = 77,
            [EditorMarkUp(EditorMarkUpFlags.None, "HUD waypoint secondary color", "", "", "")]
            hud_waypoint_secondary_color = 78,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHTMAP object specular color times one half", "", "", "")]
            lightmap_object_specular_color_times_one_half = 79,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT specular enabled", "", "", "")]
            light_specular_enabled = 80,
            [EditorMarkUp(EditorMarkUpFlags.None, "LIGHT definition specular enabled", "", "", "")]
            light_definition_specular_enabled = 81,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT active camo amount", "", "", "")]
            object_active_camo_amount = 82,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT super camo amount", "", "", "")]
            object_super_camo_amount = 83,
            [EditorMarkUp(EditorMarkUpFlags.None, "HUD custom color 1", "", "", "")]
            hud_custom_color_1 = 84,
            [EditorMarkUp(EditorMarkUpFlags.None, "HUD custom color 2", "", "", "")]
            hud_custom_color_2 = 85,
            [EditorMarkUp(EditorMarkUpFlags.None, "HUD custom color 3", "", "", "")]
            hud_custom_color_3 = 86,
            [EditorMarkUp(EditorMarkUpFlags.None, "HUD custom color 4", "", "", "")]
            hud_custom_color_4 = 87,
            [EditorMarkUp(EditorMarkUpFlags.None, "OBJECT active camo RGB", "", "", "")]
            object_active_camo_rgb = 88,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG patchy plane n(xyz)", "", "", "")]
            fog_patchy_plane_n_xyz = 89,
            [EditorMarkUp(EditorMarkUpFlags.None, "FOG patchy plane d(w)", "", "", "")]
            fog_patchy_plane_d_w = 90,
            [EditorMarkUp(EditorMarkUpFlags.None, "HUD global fade", "", "", "")]
            hud_global_fade = 91,
            [EditorMarkUp(EditorMarkUpFlags.None, "SCREEN EFFECT primary", "", "", "")]
            screen_effect_primary = 92,
            /// <summary>
            /// 93 is the highest value. Casting any negative short, or any short above 93, to
            /// e_source_extern gives an unnamed value, and Enum.IsDefined returns false for it.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "SCREEN EFFECT secondary", "", "", "")]
            screen_effect_secondary = 93
        }
    }
}
