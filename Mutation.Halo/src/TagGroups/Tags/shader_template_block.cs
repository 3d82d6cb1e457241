/*
 * The shader template group as shaders and the renderer read it. Its postprocess definition lists
 * layers per level of detail, the pass each layer uses, the implementations of each pass, and the
 * remappings that say where each implementation's bitmaps and constants come from in the shader.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// Describes the shader template as a chain of index runs. One postprocess definition holds flat
  /// lists of levels of detail, layers, passes, implementations and remappings, and each element
  /// names a slice of the next list through a tag_block_index_struct_block instead of nesting its
  /// children. GetLayerIndexForLevelOfDetail walks the first two links: it takes where a level of
  /// detail's run of layers starts and offsets that by the layer number. It reads only element 0 of
  /// postprocess_definition, so that element has to exist before the method is called.
  /// </summary>
  [TagGroupDefinition(8, 8, 12, 0, "stem", "", "shader_template")]
  [TagBlockDefinition(8, 8, 12, 0, 4, 1)]
  public class shader_template_block : TagInstance
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "postprocess definition", "", "", "")]
    public tag_block<shader_template_postprocess_definition_new_block> postprocess_definition = new tag_block<shader_template_postprocess_definition_new_block>();

    /// <summary>
    /// Index into the postprocess layers of the given layer at the given level of detail, or -1
    /// when the template has no pass for that layer.
    /// </summary>
    public int GetLayerIndexForLevelOfDetail(int lod, ShaderPassLayer layer)
    {
      // The layer's enum value, cast to short, is added as an offset to the level's first layer
      // index. For example, a level whose run starts at 40, asked for a layer with value 12, reads
      // layers[52].
      int layerIndex = postprocess_definition[0].levels_of_detail[lod].layers.GetIndex() + (short)layer;
      // Nothing here checks lod or the sum against the block counts, so callers must pass a level
      // that exists and a layer that falls inside the stored layers.
      if (postprocess_definition[0].layers[layerIndex].indices.GetCount() == 0)
        return -1;

      // A layer entry that has indices returns its position in layers, not the index of a pass.
      return layerIndex;
    }
  }

  [TagBlockDefinition(40, 40, 60, 0, 4, 1)]
  public class shader_template_postprocess_definition_new_block
  {
    /// <summary>
    /// Each level of detail names a run in the layers list below; the method above reads only where
    /// that run starts.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "levels of detail", "", "", "")]
    public tag_block<shader_template_postprocess_level_of_detail_new_block> levels_of_detail = new tag_block<shader_template_postprocess_level_of_detail_new_block>();
    /// <summary>
    /// All levels of detail share this list, and an entry whose index list is empty marks a layer
    /// with no pass.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "layers", "", "", "")]
    public tag_block<tag_block_index_block> layers = new tag_block<tag_block_index_block>();
    /// <summary>
    /// Each pass names an spas tag and a run of the implementations below.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "passes", "", "", "")]
    public tag_block<shader_template_postprocess_pass_new_block> passes = new tag_block<shader_template_postprocess_pass_new_block>();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "implementations", "", "", "")]
    public tag_block<shader_template_postprocess_implementation_new_block> implementations = new tag_block<shader_template_postprocess_implementation_new_block>();
    /// <summary>
    /// This is the pool that the implementation runs point into.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "remappings", "", "", "")]
    public tag_block<shader_template_postprocess_remapping_new_block> remappings = new tag_block<shader_template_postprocess_remapping_new_block>();
  }

  [TagBlockDefinition(6, 6, 6, 0, 4, 1024)]
  public class shader_template_postprocess_level_of_detail_new_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "available layers", "", "", "")]
    public int available_layers;
    /// <summary>
    /// GetLayerIndexForLevelOfDetail adds a layer number to this run's start index.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "layers", "", "", "")]
    [TagStruct("shtb")]
    public tag_block_index_struct_block layers = new tag_block_index_struct_block();
  }

  [TagBlockDefinition(12, 12, 20, 0, 4, 1024)]
  public class shader_template_postprocess_pass_new_block
  {
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pass", "", "", "")]
    [TagReference("spas")]
    public TagReference pass = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "implementations", "", "", "")]
    [TagStruct("shtb")]
    public tag_block_index_struct_block implementations = new tag_block_index_struct_block();

    /// <summary>
    /// Two bytes of padding, and the array length has to keep matching the Padding size.
    /// </summary>
    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];
  }

  [TagBlockDefinition(6, 6, 6, 0, 4, 1024)]
  public class shader_template_postprocess_implementation_new_block
  {
    /// <summary>
    /// Bitmaps, pixel constants and vertex constants each take their own run, so one implementation
    /// can use a different count of each.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bitmaps", "", "", "")]
    [TagStruct("shtb")]
    public tag_block_index_struct_block bitmaps = new tag_block_index_struct_block();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pixel constants", "", "", "")]
    [TagStruct("shtb")]
    public tag_block_index_struct_block pixel_constants = new tag_block_index_struct_block();
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "vertex constants", "", "", "")]
    [TagStruct("shtb")]
    public tag_block_index_struct_block vertex_constants = new tag_block_index_struct_block();
  }

  /// <summary>
  /// Where one bitmap or constant of an implementation comes from: source_index picks the
  /// shader's entry, and flags and misc_index carry the component, switch and mask bits the
  /// shader decodes.
  /// </summary>
  [TagBlockDefinition(4, 4, 4, 0, 4, 1024)]
  public class shader_template_postprocess_remapping_new_block
  {
    /// <summary>
    /// These are stored as raw values, and nothing in this class decodes the bits the summary
    /// mentions.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags", "", "", "")]
    public short flags;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "source index", "", "", "")]
    public byte source_index;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "misc index", "", "", "")]
    public byte misc_index;
  }

  [TagBlockDefinition(4, 4, 4, 0, 4, 16)]
  public class shader_template_pass_reference_block
  {
    /// <summary>
    /// Layer numbers as shader_block.LayerTypeFromIndex maps them; they match ShaderPassLayer.
    /// </summary>
    public enum e_layer : short
    {
      /// <summary>
      /// The numbering skips 0, 4 and 9, so the values are not dense positions.
      /// </summary>
      [EditorMarkUp(EditorMarkUpFlags.None, "texaccum")]
      texaccum = 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "overlay")]
      overlay = 2,
      [EditorMarkUp(EditorMarkUpFlags.None, "lightmap (indirect)")]
      lightmap__indirect = 3,
      [EditorMarkUp(EditorMarkUpFlags.None, "sh prt")]
      sh_prt = 5,
      [EditorMarkUp(EditorMarkUpFlags.None, "water edge blend")]
      water_edge_blend = 6,
      [EditorMarkUp(EditorMarkUpFlags.None, "self-illumination")]
      self_illumination = 7,
      [EditorMarkUp(EditorMarkUpFlags.None, "environment map")]
      environment_map = 8,
      [EditorMarkUp(EditorMarkUpFlags.None, "shadow generate")]
      shadow_generate = 10,
      [EditorMarkUp(EditorMarkUpFlags.None, "shadow apply")]
      shadow_apply = 11,
      [EditorMarkUp(EditorMarkUpFlags.None, "diffuse")]
      diffuse = 12,
      [EditorMarkUp(EditorMarkUpFlags.None, "specular")]
      specular = 13,
      [EditorMarkUp(EditorMarkUpFlags.None, "light albedo")]
      light_albedo = 14,
      [EditorMarkUp(EditorMarkUpFlags.None, "transparent")]
      transparent = 15,
      [EditorMarkUp(EditorMarkUpFlags.None, "fog")]
      fog = 16,
      [EditorMarkUp(EditorMarkUpFlags.None, "bloom")]
      bloom = 17,
      [EditorMarkUp(EditorMarkUpFlags.None, "active camo")]
      active_camo = 18,
      [EditorMarkUp(EditorMarkUpFlags.None, "active camo stencil modulate")]
      active_camo_stencil_modulate = 19,
      [EditorMarkUp(EditorMarkUpFlags.None, "decal")]
      decal = 20,
      [EditorMarkUp(EditorMarkUpFlags.None, "hologram")]
      hologram = 21,
    }

    /// <summary>
    /// The layer is a two-byte value followed by two padding bytes.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "layer", "", "", "")]
    public e_layer layer;

    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding0 = new byte[2];
  }
}
