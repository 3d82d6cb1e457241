/*
 * Gives one sink for a flock: a point and a radius around it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(16, 16, 16, 0, 4, 10)]
    public class flock_sink_block
	{
        #region Fields
        /// <summary>
        /// The point is typed as RealVector3d, a vector type, rather than a point type.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
        public RealVector3d position;
		[EditorMarkUp(EditorMarkUpFlags.None, "radius", "", "", "")]
		public float radius;
        #endregion
    }
}
