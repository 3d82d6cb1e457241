/*
 * Declares a HUD widget's input selection as data: four byte-sized slots, each naming one input
 * source from a single shared enumeration, plus a fixed explanation entry titled "widget inputs".
 * Nothing here computes or reads values; the class holds a selection of sources, and the
 * attributes attach editor text and block metadata to the type and its members. The enum packs
 * sources into numbered ranges and fills every gap between them with a named placeholder, so each
 * code from 0 through 80 has a member.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The six numeric arguments are passed through unchanged to the attribute; none of the fields
    /// below refer to them, so changing the field list does not update them.
    /// </summary>
    [TagBlockDefinition(0x4, 4, 0x4, 0x1, 0x4, 0x1)]
    public class hud_widget_inputs_struct_block
    {

        /// <summary>
        /// Backed by byte, so a slot can hold 0 through 255, but only 0 through 80 are named; a
        /// stored byte of 81 or more is still a legal enum value in C#, just one without a member
        /// or editor label.
        /// </summary>
        public enum e_input_1 : byte
        {
            /// <summary>
            /// Every member carries EditorMarkUpFlags.None, a spaced text form of its name, and
            /// three empty strings; only that text differs from member to member.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "BASIC zero", "", "", "")]
            basic_zero = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "BASIC one", "", "", "")]
            basic_one = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "BASIC time", "", "", "")]
            basic_time = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "BASIC global hud fade", "", "", "")]
            basic_global_hud_fade = 3,
            /// <summary>
            /// Codes 4 through 15 are filled by placeholders so the next range can start at 16;
            /// each placeholder's editor text is "..." rather than a name.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused1 = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused2 = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused3 = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused4 = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused5 = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused6 = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused7 = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused8 = 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused9 = 13,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused10 = 14,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused11 = 15,
            /// <summary>
            /// The unit range begins at 16 and runs through 24, for nine sources; for example
            /// unit_plasma_gren_cnt is 16 + 5 = 21.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT shield", "", "", "")]
            unit_shield = 16,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT body", "", "", "")]
            unit_body = 17,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT autoaimed", "", "", "")]
            unit_autoaimed = 18,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT has no grenades", "", "", "")]
            unit_has_no_grenades = 19,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT frag gren cnt", "", "", "")]
            unit_frag_gren_cnt = 20,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT plasma gren cnt", "", "", "")]
            unit_plasma_gren_cnt = 21,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT time on dpl shld", "", "", "")]
            unit_time_on_dpl_shld = 22,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT zoom fraction", "", "", "")]
            unit_zoom_fraction = 23,
            [EditorMarkUp(EditorMarkUpFlags.None, "UNIT camo value", "", "", "")]
            unit_camo_value = 24,
            /// <summary>
            /// Placeholders again fill 25 through 31, so the parent range can start at 32.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused12 = 25,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused13 = 26,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused14 = 27,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused15 = 28,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused16 = 29,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused17 = 30,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused18 = 31,
            /// <summary>
            /// Only two parent sources exist, at 32 and 33; the fourteen codes after them, 34
            /// through 47, are placeholders.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "PARENT shield", "", "", "")]
            parent_shield = 32,
            [EditorMarkUp(EditorMarkUpFlags.None, "PARENT body", "", "", "")]
            parent_body = 33,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused19 = 34,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused20 = 35,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused21 = 36,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused22 = 37,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused23 = 38,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused24 = 39,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused25 = 40,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused26 = 41,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused27 = 42,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused28 = 43,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused29 = 44,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused30 = 45,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused31 = 46,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused32 = 47,
            /// <summary>
            /// Weapon sources start at 48, a multiple of 16 like the unit and parent ranges;
            /// weapon_heat is 48 + 1 = 49, and the last, weapon_locking_fraction, is 48 + 9 = 57.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON clip ammo", "", "", "")]
            weapon_clip_ammo = 48,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON heat", "", "", "")]
            weapon_heat = 49,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON battery", "", "", "")]
            weapon_battery = 50,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON total_ammo", "", "", "")]
            weapon_total_ammo = 51,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON barrel spin", "", "", "")]
            weapon_barrel_spin = 52,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON overheated", "", "", "")]
            weapon_overheated = 53,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON clip ammo fraction", "", "", "")]
            weapon_clip_ammo_fraction = 54,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON time on overheat", "", "", "")]
            weapon_time_on_overheat = 55,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON battery fraction", "", "", "")]
            weapon_battery_fraction = 56,
            [EditorMarkUp(EditorMarkUpFlags.None, "WEAPON locking fraction", "", "", "")]
            weapon_locking_fraction = 57,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused33 = 58,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused34 = 59,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused35 = 60,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused36 = 61,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused37 = 62,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused38 = 63,
            /// <summary>
            /// Code 64 is a placeholder, so the final named group starts at 65 rather than at the
            /// multiple of 16 the earlier ranges follow.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused39 = 64,
            /// <summary>
            /// These four sources, 65 through 68, have no upper-case group prefix in their editor
            /// text, unlike the ranges above.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "user score fraction", "", "", "")]
            user_score_fraction = 65,
            [EditorMarkUp(EditorMarkUpFlags.None, "other user score fraction", "", "", "")]
            other_user_score_fraction = 66,
            [EditorMarkUp(EditorMarkUpFlags.None, "user winning", "", "", "")]
            user_winning = 67,
            [EditorMarkUp(EditorMarkUpFlags.None, "bomb arming amount", "", "", "")]
            bomb_arming_amount = 68,
            /// <summary>
            /// From 69 to the end, every code is a placeholder; the numbering stays unbroken so the
            /// names keep matching the byte values.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused40 = 69,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused41 = 70,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused42 = 71,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused43 = 72,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused44 = 73,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused45 = 74,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused46 = 75,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused47 = 76,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused48 = 77,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused49 = 78,
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused50 = 79,
            /// <summary>
            /// 80 is the highest declared value; adding a source above it means choosing a new
            /// number, while reusing a placeholder's number keeps existing codes stable.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "...", "", "", "")]
            _unused51 = 80
        }

        /// <summary>
        /// All four slots use the same enum type, so each can select any of the 81 values, and
        /// nothing here stops two slots from naming the same source.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "input 1", "", "", "")]
        public e_input_1 input_1;
        [EditorMarkUp(EditorMarkUpFlags.None, "input 2", "", "", "")]
        public e_input_1 input_2;
        [EditorMarkUp(EditorMarkUpFlags.None, "input 3", "", "", "")]
        public e_input_1 input_3;
        /// <summary>
        /// input_4 is the last of the four byte-sized slots, so together they take four bytes of
        /// enum data; a new slot would need its own field and markup.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "input 4", "", "", "")]
        public e_input_1 input_4;

        /// <summary>
        /// Unlike the four slots, this field is a reference object created once for each instance;
        /// it is given the title "widget inputs" and an empty second string.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("widget inputs", "");
    }
}
