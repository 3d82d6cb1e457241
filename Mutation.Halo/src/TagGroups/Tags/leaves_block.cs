/*
 * Describes a read-only leaf record made of a one-bit flag byte, a byte count of bsp2d references
 * and a short index to the first of those references.
 */
using Mutation.Halo.TagGroups.Attributes;
using System;

namespace Mutation.Halo.TagGroups.Tags;

[TagBlockDefinition(4, 4, 4, 0, 4, 65536)]
public class leaves_block
{
    [Flags]
    public enum b_flags : byte
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "contains double-sided surfaces", null, null, null)]
        contains_double_sided_surfaces = 1
    }

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "flags", null, null, null)]
    public b_flags flags;

    /// <summary>
    /// The count tops out at 255, while the first-reference index is a signed short.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bsp2d reference count", null, null, null)]
    public byte bsp2d_reference_count;

    [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "first bsp2d reference", null, null, null)]
    public short first_bsp2d_reference;
}
