/*
 * Describes one pixel shader combiner stage as editable data. It holds int input and output words
 * for the RGB and alpha paths, two constant colors, and eight byte-sized register selectors, four
 * for color and four for alpha.
 */
using Newtonsoft.Json;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(32, 32, 32, 0, 4, 1024)]
    public class pixel_shader_combiner_block
    {
      /// <summary>
      /// RGB and alpha each get their own input and output int, so the two paths are set
      /// separately.
      /// </summary>
      [EditorMarkUp(name: "rgb input")]
      public int rgb_input;
      [EditorMarkUp(name: "rgb output")]
      public int rgb_output;
      [EditorMarkUp(name: "alpha input")]
      public int alpha_input;
      [EditorMarkUp(name: "alpha output")]
      public int alpha_output;
      [EditorMarkUp(name: "constant color0")]
      public ColorArgb constant_color0;
      [EditorMarkUp(name: "constant color1")]
      public ColorArgb constant_color1;
      /// <summary>
      /// Selectors come in A–D sets, one set for color and one for alpha. Each is a byte, so its
      /// value ranges from 0 to 255.
      /// </summary>
      [EditorMarkUp(name: "color A register ptr index")]
      public byte color_a_register_ptr_index;
      [EditorMarkUp(name: "color B register ptr index")]
      public byte color_b_register_ptr_index;
      [EditorMarkUp(name: "color C register ptr index")]
      public byte color_c_register_ptr_index;
      [EditorMarkUp(name: "color D register ptr index")]
      public byte color_d_register_ptr_index;
      [EditorMarkUp(name: "alpha A register ptr index")]
      public byte alpha_a_register_ptr_index;
      [EditorMarkUp(name: "alpha B register ptr index")]
      public byte alpha_b_register_ptr_index;
      [EditorMarkUp(name: "alpha C register ptr index")]
      public byte alpha_c_register_ptr_index;
      [EditorMarkUp(name: "alpha D register ptr index")]
      public byte alpha_d_register_ptr_index;
    }
}
