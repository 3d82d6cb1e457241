/*
 * Describes one core of a liquid arc and is the element type of liquid_arc_block.cores. It holds a
 * bitmap index, two padding arrays, and five function structs for thickness, color, brightness
 * over time, brightness by facing and along-axis scale, each preceded by an Explanation header.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(56, 56, 76, 0, 4, 4)]
public class liquid_core_block
{
    [EditorMarkUp(EditorMarkUpFlags.None, "bitmap index", "", "", "")]
    public short bitmap_index;
    [Padding(PaddingType.Padding, 12)] public byte[] _padding0 = new byte[12];
    [Padding(PaddingType.Padding, 2)] public byte[] _padding1 = new byte[2];
    public Explanation _explanationField0 = new("THICKNESS", "In world units.");
    [EditorMarkUp(EditorMarkUpFlags.None, "thickness", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block thickness = new();
    public Explanation _explanationField1 = new("COLOR", "");
    /// <summary>
    /// This is the only field here typed as color_function_struct_block with a "CLFN" struct tag;
    /// the other four functions are scalar "SCFN" structs.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "color", "", "", "")]
    [TagStruct("CLFN")] public color_function_struct_block color = new();
    public Explanation _explanationField2 = new("BRIGHTNESS/TIME", "Periodic function based on time.");
    [EditorMarkUp(EditorMarkUpFlags.None, "brightness-time", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block brightness_time = new();
    public Explanation _explanationField3 = new("BRIGHTNESS/FACING", "Brightness when facing perpendicular versus parallel.");
    [EditorMarkUp(EditorMarkUpFlags.None, "brightness-facing", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block brightness_facing = new();
    public Explanation _explanationField4 = new("ALONG-AXIS SCALE", "Scale along-axis. Default should be 1.");
    /// <summary>
    /// The explanation asks for 1 by default, but the initializer only calls new() and sets no
    /// value here.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "along-axis scale", "", "", "")]
    [TagStruct("SCFN")] public scalar_function_struct_block along_axis_scale = new();
};
