using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT
{
  public partial class VertexShaderJIT
  {
    /// <summary>
    /// Translates a geometry classification's console microcode, whose inputs are named by its compiled shader entries.
    /// </summary>
    public static byte[] JITShaderCode(string shaderTagPath, vertex_shader_classification_block classification, string additionalStatements = null)
    {
      return JITShaderCode(shaderTagPath, classification.code.Data, classification.compiled_shader_xbox.ToArray(), additionalStatements);
    }
  }
}
