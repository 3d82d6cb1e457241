/*
 * Pairs a cell index with a SharpDX position for one decorator cell.
 */
using SharpDX;

namespace Mutation.Halo.TagGroups.Tags
{
    public struct DecoratorCellData
    {
        public int cell_index;
        public Vector3 position;
    };
}
