/*
 * Describes one obsolete record that pairs a typed value with display labels. value_type is a
 * 2-byte enum that names which of the boolean, integer, floating point or text string_id fields
 * holds the value, and the remaining fields carry explanation text and a label string_id. The
 * fields are plain public data with editor markup attributes and no behaviour of their own.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    // OBSOLETE: this is all obsolete
    // Enter the value in the box corresponding to the value type you specified above
    [TagBlockDefinition(20, 268, 20, 0, 4, 100)]
    public class s_text_value_pair_reference_block_unused
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "value type", "")]
        public e_value_type value_type;

        /// <summary>
        /// Stored as a short enum rather than a C# bool, so FALSE is 0 and TRUE is 1, and any other
        /// short value falls outside the named members.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "boolean value", "")]
        public e_boolean_value boolean_value;

        [EditorMarkUp(EditorMarkUpFlags.None, "integer value", "")]
        public int integer_value;

        [EditorMarkUp(EditorMarkUpFlags.None, "fp value", "")]
        public float fp_value;

        /// <summary>
        /// Explanation fields hold a heading and body text pair given to the constructor; they are
        /// instance fields, so each record creates its own Explanation objects.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("OBSOLETE", "this is all obsolete");
        public Explanation _explanationField1 = new Explanation("Value", "Enter the value in the box corresponding to the value type you specified above");

        /// <summary>
        /// Both string_id fields start at (string_id)0, set through an explicit cast from the
        /// integer zero.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "text value string_id", "")]
        public string_id text_value_string_id = (string_id)0;

        public Explanation _explanationField2 = new Explanation("Text Label", "This is text string associated with data when it has the value specified above.\nThe string comes from the screen's string list tag.");

        [EditorMarkUp(EditorMarkUpFlags.None, "text label string_id", "")]
        public string_id text_label_string_id = (string_id)0;

        public enum e_boolean_value : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "FALSE", "")]
            @false = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "TRUE", "")]
            @true = 1
        }

        public enum e_value_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "integer number", "")]
            integer_number = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "floating point number", "")]
            floating_point_number = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "boolean", "")]
            boolean = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "text string", "")]
            text_string = 3
        }
    }
}
