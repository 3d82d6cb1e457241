/*
 * The decorator placement data of a structure bsp: a grid of cells starting at grid_origin with
 * cell_count_per_dimension cells along each axis, the groups the cells point into, the projected
 * decals, and the cache blocks whose raw geometry holds the placements themselves.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagBlockDefinition(48, 48, 64, 0, 4, 1)]
  public class decorator_placement_definition_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "grid origin", "", "", "")]
    public RealPoint3d grid_origin;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cell count per dimension", "", "", "")]
    public int cell_count_per_dimension;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cache blocks", "", "", "")]
    public tag_block<decorator_cache_block_block> cache_blocks = new tag_block<decorator_cache_block_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "groups", "", "", "")]
    public tag_block<decorator_group_block> groups = new tag_block<decorator_group_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "cells", "", "", "")]
    public tag_block<decorator_cell_collection_block> cells = new tag_block<decorator_cell_collection_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "decals", "", "", "")]
    public tag_block<decorator_projected_decal_block> decals = new tag_block<decorator_projected_decal_block>();
  }
}
