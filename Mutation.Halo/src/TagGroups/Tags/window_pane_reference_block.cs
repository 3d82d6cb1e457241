/*
 * Declares the editable layout of one menu pane as a class made only of fields, so all behaviour
 * comes from the attributes that other code reads off each field. A 16-bit animation selector
 * comes first, then two padding bytes, then a run of tag blocks grouped under Explanation
 * headings. Every block field is created empty when the object is constructed, so a new pane holds
 * no entries and no block field starts out null. The nested enum supplies the choices for the
 * animation selector.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags;

/// <summary>
/// The class has no methods; each field is a public, mutable slot that other code reads and sets
/// directly.
/// </summary>
[TagBlockDefinition(76, 76, 112, 0, 4, 16)]
public class window_pane_reference_block
{
    /// <summary>
    /// Because the enum's base type is short, this field takes 16 bits, and since none is 0, a
    /// freshly constructed pane starts with no animation chosen.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "animation index", "", "", "")]
    public e_animation_index animation_index;

    /// <summary>
    /// These two bytes follow the two-byte animation index, so the pair spans four bytes before the
    /// first block. The array is allocated at full length for each instance, so it never starts
    /// null or short.
    /// </summary>
    [Padding(PaddingType.Padding, 2)] public byte[] _padding0 = new byte[2];

    /// <summary>
    /// Explanation fields hold only a title and a text, and each sits directly before the fields it
    /// introduces. A data field moved past a different heading would appear under the wrong title.
    /// </summary>
    public Explanation _explanationField0 =
        new("Button Definitions", "If the pane contains buttons, define them here");

    /// <summary>
    /// Created with new(), so the button list starts empty rather than null. The element type
    /// decides what each entry contains.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "buttons", "", "", "")]
    public tag_block<button_widget_reference_block> buttons = new();

    public Explanation _explanationField1 = new("List Definition", "If the pane contains a list, define it here");

    [EditorMarkUp(EditorMarkUpFlags.None, "list block", "", "", "")]
    public tag_block<list_reference_block> list_block = new();

    public Explanation _explanationField2 = new("OBSOLETE Table View Definition",
        "If the pane contains a table-view, define it here");

    [EditorMarkUp(EditorMarkUpFlags.None, "table view", "", "", "")]
    public tag_block<table_view_list_reference_block> table_view = new();

    /// <summary>
    /// This heading covers the text, bitmap and model scene blocks that follow it, since the next
    /// Explanation appears only after those three.
    /// </summary>
    public Explanation _explanationField3 = new("Flavor Item Blocks", "Define additional flavor items here");

    [EditorMarkUp(EditorMarkUpFlags.None, "text blocks", "", "", "")]
    public tag_block<text_block_reference_block> text_blocks = new();

    [EditorMarkUp(EditorMarkUpFlags.None, "bitmap blocks", "", "", "")]
    public tag_block<bitmap_block_reference_block> bitmap_blocks = new();

    [EditorMarkUp(EditorMarkUpFlags.None, "model scene blocks", "", "", "")]
    public tag_block<ui_model_scene_reference_block> model_scene_blocks = new();

    /// <summary>
    /// By position, this heading introduces the text-value, HUD and player blocks, which run to the
    /// end of the field list.
    /// </summary>
    public Explanation _explanationField4 = new("UNUSED", "these are all OBSOLETE");

    [EditorMarkUp(EditorMarkUpFlags.None, "text-value blocks", "", "", "")]
    public tag_block<s_text_value_pair_blocks_block_unused> text_value_blocks = new();

    [EditorMarkUp(EditorMarkUpFlags.None, "hud blocks", "", "", "")]
    public tag_block<hud_block_reference_block> hud_blocks = new();

    [EditorMarkUp(EditorMarkUpFlags.None, "player blocks", "", "", "")]
    public tag_block<player_block_reference_block> player_blocks = new();

    /// <summary>
    /// The short base matches the 16-bit field. Values run from 0 for none to 64 for _63, giving 65
    /// choices in all.
    /// </summary>
    public enum e_animation_index : short
    {
        /// <summary>
        /// This member is declared first with no explicit value, so it is 0 and is what
        /// animation_index holds by default.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "NONE", "", "", "")]
        none,
        /// <summary>
        /// C# identifiers cannot begin with a digit, hence the underscore, which the label "00"
        /// drops. Values count up by one from here, so _00 is 1 and _05 is 6: the stored number is
        /// always one more than the label.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "00", "", "", "")]
        _00,
        [EditorMarkUp(EditorMarkUpFlags.None, "01", "", "", "")]
        _01,
        [EditorMarkUp(EditorMarkUpFlags.None, "02", "", "", "")]
        _02,
        [EditorMarkUp(EditorMarkUpFlags.None, "03", "", "", "")]
        _03,
        [EditorMarkUp(EditorMarkUpFlags.None, "04", "", "", "")]
        _04,
        [EditorMarkUp(EditorMarkUpFlags.None, "05", "", "", "")]
        _05,
        [EditorMarkUp(EditorMarkUpFlags.None, "06", "", "", "")]
        _06,
        [EditorMarkUp(EditorMarkUpFlags.None, "07", "", "", "")]
        _07,
        [EditorMarkUp(EditorMarkUpFlags.None, "08", "", "", "")]
        _08,
        [EditorMarkUp(EditorMarkUpFlags.None, "09", "", "", "")]
        _09,
        [EditorMarkUp(EditorMarkUpFlags.None, "10", "", "", "")]
        _10,
        [EditorMarkUp(EditorMarkUpFlags.None, "11", "", "", "")]
        _11,
        [EditorMarkUp(EditorMarkUpFlags.None, "12", "", "", "")]
        _12,
        [EditorMarkUp(EditorMarkUpFlags.None, "13", "", "", "")]
        _13,
        [EditorMarkUp(EditorMarkUpFlags.None, "14", "", "", "")]
        _14,
        [EditorMarkUp(EditorMarkUpFlags.None, "15", "", "", "")]
        _15,
        [EditorMarkUp(EditorMarkUpFlags.None, "16", "", "", "")]
        _16,
        [EditorMarkUp(EditorMarkUpFlags.None, "17", "", "", "")]
        _17,
        [EditorMarkUp(EditorMarkUpFlags.None, "18", "", "", "")]
        _18,
        [EditorMarkUp(EditorMarkUpFlags.None, "19", "", "", "")]
        _19,
        [EditorMarkUp(EditorMarkUpFlags.None, "20", "", "", "")]
        _20,
        [EditorMarkUp(EditorMarkUpFlags.None, "21", "", "", "")]
        _21,
        [EditorMarkUp(EditorMarkUpFlags.None, "22", "", "", "")]
        _22,
        [EditorMarkUp(EditorMarkUpFlags.None, "23", "", "", "")]
        _23,
        [EditorMarkUp(EditorMarkUpFlags.None, "24", "", "", "")]
        _24,
        [EditorMarkUp(EditorMarkUpFlags.None, "25", "", "", "")]
        _25,
        [EditorMarkUp(EditorMarkUpFlags.None, "26", "", "", "")]
        _26,
        [EditorMarkUp(EditorMarkUpFlags.None, "27", "", "", "")]
        _27,
        [EditorMarkUp(EditorMarkUpFlags.None, "28", "", "", "")]
        _28,
        [EditorMarkUp(EditorMarkUpFlags.None, "29", "", "", "")]
        _29,
        [EditorMarkUp(EditorMarkUpFlags.None, "30", "", "", "")]
        _30,
        [EditorMarkUp(EditorMarkUpFlags.None, "31", "", "", "")]
        _31,
        [EditorMarkUp(EditorMarkUpFlags.None, "32", "", "", "")]
        _32,
        [EditorMarkUp(EditorMarkUpFlags.None, "33", "", "", "")]
        _33,
        [EditorMarkUp(EditorMarkUpFlags.None, "34", "", "", "")]
        _34,
        [EditorMarkUp(EditorMarkUpFlags.None, "35", "", "", "")]
        _35,
        [EditorMarkUp(EditorMarkUpFlags.None, "36", "", "", "")]
        _36,
        [EditorMarkUp(EditorMarkUpFlags.None, "37", "", "", "")]
        _37,
        [EditorMarkUp(EditorMarkUpFlags.None, "38", "", "", "")]
        _38,
        [EditorMarkUp(EditorMarkUpFlags.None, "39", "", "", "")]
        _39,
        [EditorMarkUp(EditorMarkUpFlags.None, "40", "", "", "")]
        _40,
        [EditorMarkUp(EditorMarkUpFlags.None, "41", "", "", "")]
        _41,
        [EditorMarkUp(EditorMarkUpFlags.None, "42", "", "", "")]
        _42,
        [EditorMarkUp(EditorMarkUpFlags.None, "43", "", "", "")]
        _43,
        [EditorMarkUp(EditorMarkUpFlags.None, "44", "", "", "")]
        _44,
        [EditorMarkUp(EditorMarkUpFlags.None, "45", "", "", "")]
        _45,
        [EditorMarkUp(EditorMarkUpFlags.None, "46", "", "", "")]
        _46,
        [EditorMarkUp(EditorMarkUpFlags.None, "47", "", "", "")]
        _47,
        [EditorMarkUp(EditorMarkUpFlags.None, "48", "", "", "")]
        _48,
        [EditorMarkUp(EditorMarkUpFlags.None, "49", "", "", "")]
        _49,
        [EditorMarkUp(EditorMarkUpFlags.None, "50", "", "", "")]
        _50,
        [EditorMarkUp(EditorMarkUpFlags.None, "51", "", "", "")]
        _51,
        [EditorMarkUp(EditorMarkUpFlags.None, "52", "", "", "")]
        _52,
        [EditorMarkUp(EditorMarkUpFlags.None, "53", "", "", "")]
        _53,
        [EditorMarkUp(EditorMarkUpFlags.None, "54", "", "", "")]
        _54,
        [EditorMarkUp(EditorMarkUpFlags.None, "55", "", "", "")]
        _55,
        [EditorMarkUp(EditorMarkUpFlags.None, "56", "", "", "")]
        _56,
        [EditorMarkUp(EditorMarkUpFlags.None, "57", "", "", "")]
        _57,
        [EditorMarkUp(EditorMarkUpFlags.None, "58", "", "", "")]
        _58,
        [EditorMarkUp(EditorMarkUpFlags.None, "59", "", "", "")]
        _59,
        [EditorMarkUp(EditorMarkUpFlags.None, "60", "", "", "")]
        _60,
        [EditorMarkUp(EditorMarkUpFlags.None, "61", "", "", "")]
        _61,
        [EditorMarkUp(EditorMarkUpFlags.None, "62", "", "", "")]
        _62,
        /// <summary>
        /// This last member has the value 64. A C# enum field can still hold a larger number, but
        /// no named member or label matches it.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "63", "", "", "")]
        _63
    }
}
