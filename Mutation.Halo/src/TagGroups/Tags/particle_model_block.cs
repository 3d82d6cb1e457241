/*
 * The particle model group: the shader its particles draw with, the models (index ranges) and
 * their vertices and indices, and the block info of the raw geometry the cache map builder writes.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  [TagGroupDefinition(68, 76, 92, 0, "PRTM", "", "particle_model")]
  [TagBlockDefinition(68, 76, 92, 0, 4, 1)]
  public class particle_model_block : TagInstance
  {
    [EditorMarkUp(EditorMarkUpFlags.None, "shader", "", "", "")]
    [TagReference("shad")]
    public TagReference shader = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "models", "", "", "")]
    public tag_block<particle_models_block> models = new tag_block<particle_models_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertices", "", "", "")]
    public tag_block<particle_model_vertices_block> vertices = new tag_block<particle_model_vertices_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "indices", "", "", "")]
    public tag_block<particle_model_indices_block> indices = new tag_block<particle_model_indices_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry section info", "", "", "")]
    [TagStruct("BLOK")]
    public global_geometry_block_info_struct_block geometry_section_info = new global_geometry_block_info_struct_block();
  }
}
