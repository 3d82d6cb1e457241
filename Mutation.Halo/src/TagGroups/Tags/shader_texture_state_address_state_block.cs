/*
 * Holds one texture's addressing behavior per axis: U, V and W each store a value of the same
 * five-option enum, and two bytes of padding follow, bringing the three Int16 fields (6 bytes) up
 * to 8.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(0x8, 0x8, 0x8, 0x0, 0x4, 0x1)]
public class shader_texture_state_address_state_block
    {
    public enum e_u_address_mode : Int16
        {
        [EditorMarkUp(EditorMarkUpFlags.None, "wrap", "", "", "")] wrap = 0,
        [EditorMarkUp(EditorMarkUpFlags.None, "mirror", "", "", "")] mirror = 1,
        [EditorMarkUp(EditorMarkUpFlags.None, "clamp", "", "", "")] clamp = 2,
        [EditorMarkUp(EditorMarkUpFlags.None, "border", "", "", "")] border = 3,
        [EditorMarkUp(EditorMarkUpFlags.None, "clamp to edge", "", "", "")] clamp_to_edge = 4
        }
    /// <summary>
    /// Defaults to 0, which is wrap; V and W start the same way.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "U address mode", "", "", "")]
    public e_u_address_mode u_address_mode = (e_u_address_mode)0;
    /// <summary>
    /// V and W reuse the U enum type, so all three axes take the same five modes.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "V address mode", "", "", "")]
    public e_u_address_mode v_address_mode = (e_u_address_mode)0;
    [EditorMarkUp(EditorMarkUpFlags.None, "W address mode", "", "", "")]
    public e_u_address_mode w_address_mode = (e_u_address_mode)0;
    [Padding(PaddingType.Padding, 0x2)] public byte[] _padding0 = new byte[0x2];
    }
