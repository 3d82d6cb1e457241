/*
 * Holds three integer indices locating a leaf: leaf, cluster, and structure bsp.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;

namespace Mutation.Halo.TagGroups.Code.Misc
{
    public class bsp_leaf_reference
    {
        public int leaf_index;
        public int cluster_index;
        public int structure_bsp_index;
    }
}
