/*
 * Gives one place where a flock produces boids: a position, a starting yaw and pitch in degrees, a
 * radius, and a weight.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(28, 28, 28, 0, 4, 10)]
    public class flock_source_block
	{
        #region Fields
        [EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
        public RealVector3d position;
		/// <summary>
		/// Only two angles are stored, yaw and pitch; no roll is kept.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "starting yaw, pitch", "degrees", "", "")]
		public RealEulerAngle2d starting_yaw__pitch;
		[EditorMarkUp(EditorMarkUpFlags.None, "radius", "", "", "")]
		public float radius;
		[EditorMarkUp(EditorMarkUpFlags.None, "weight", "", "probability of producing at this source", "")]
		public float weight;
        #endregion
    }
}
