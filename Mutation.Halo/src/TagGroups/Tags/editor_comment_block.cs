/*
 * Holds one placed editor note: a 3D position, a type, a short name that labels the element, and
 * longer comment text.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(304, 304, 304, 0, 4, 65536)]
    public class editor_comment_block
	{
        #region Types
        /// <summary>
        /// generic is the only member and equals 0, so a new instance's type field, which defaults
        /// to 0, is already generic.
        /// </summary>
        public enum e_type : int
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "generic", "", "", "")]
			generic = 0x0,
		}
		#endregion

        #region Fields
        [EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
        public RealPoint3d position;
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "type", "", "", "")]
		public e_type type;
		[EditorMarkUp(EditorMarkUpFlags.BlockName, "name", "", "", "")]
		public String32 name;
		[EditorMarkUp(EditorMarkUpFlags.None, "comment", "", "", "")]
		public String256 comment;
        #endregion
    }
}
