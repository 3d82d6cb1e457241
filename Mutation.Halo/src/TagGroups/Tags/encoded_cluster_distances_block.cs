/*
 * Each row holds one unlabeled byte, with values from 0 to 255, the smallest row among the
 * audibility lists.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(1, 1, 1, 0, 4, 130816)]
    public class encoded_cluster_distances_block
    {
        public byte _noNameField0;
    }
}
