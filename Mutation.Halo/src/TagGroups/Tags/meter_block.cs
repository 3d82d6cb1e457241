/*
 * Defines the meter tag, declared both as a tag group under the group tag metr and as a tag block,
 * in a partial class derived from TagInstance. Its fields take a stencil bitmap and an optional
 * source bitmap, both in the bitm group, with two sequence indices, then set how color moves
 * between an empty and a full ARGB color and over what distance the mask fades in and out. Padding
 * arrays follow, and the encoded stencil data field comes last.
 */
using System;
using System.Linq;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(144, 144, 172, 0, "metr", "", "meter")]
    [TagBlockDefinition(144, 144, 172, 0, 4, 1)]
    public partial class meter_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;

        [EditorMarkUp(EditorMarkUpFlags.None, "stencil sequence index", "", "", "")]
        public short stencil_sequence_index;

        [EditorMarkUp(EditorMarkUpFlags.None, "source sequence index", "", "", "")]
        public short source_sequence_index;

        /// <summary>
        /// Four plain values 0 to 3 in a short, so exactly one is chosen; with no initializer the
        /// field starts as linearly.
        /// </summary>
        public enum e_interpolate_colors :
            short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "linearly", "", "", "")]
            linearly = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "faster near empty", "", "", "")]
            faster_near_empty = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "faster near full", "", "", "")]
            faster_near_full = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "through random noise", "", "", "")]
            through_random_noise = 3,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "interpolate colors...", "", "", "")]
        public e_interpolate_colors interpolate_colors;

        /// <summary>
        /// anchor_colors likewise picks one of three short values and starts at 0, at_both_ends.
        /// </summary>
        public enum e_anchor_colors :
            short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "at both ends", "", "", "")]
            at_both_ends = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "at empty", "", "", "")]
            at_empty = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "at full", "", "", "")]
            at_full = 2,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "anchor colors...", "", "", "")]
        public e_anchor_colors anchor_colors;

        [EditorMarkUp(EditorMarkUpFlags.None, "empty color", "", "", "")]
        public RealColorArgb empty_color;

        [EditorMarkUp(EditorMarkUpFlags.None, "full color", "", "", "")]
        public RealColorArgb full_color;

        /// <summary>
        /// The help strings place the two fades on opposite sides: unmask_distance works outward
        /// past full and below empty, mask_distance inward below full and above empty. With
        /// mask_distance 0.1, the fade between unmasked and masked spans the 0.1 units just below
        /// full.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "unmask distance", "meter units",
            "fade from fully masked to fully unmasked this distance beyond full (and below empty)", "")]
        public Single unmask_distance;

        [EditorMarkUp(EditorMarkUpFlags.None, "mask distance", "meter units",
            "fade from fully unmasked to fully masked this distance below full (and beyond empty)", "")]
        public Single mask_distance;

        [EditorMarkUp(EditorMarkUpFlags.None, "stencil bitmaps", "",
            "two bitmaps specifying the mask and the meter levels", "")]
        [TagReference("bitm")]
        public TagReference stencil_bitmaps = new TagReference();

        [EditorMarkUp(EditorMarkUpFlags.None, "source bitmap", "",
            "optional bitmap to draw into the unmasked regions of the meter (modulated by the colors below)", "")]
        [TagReference("bitm")]
        public TagReference source_bitmap = new TagReference();

        /// <summary>
        /// Five padding arrays totalling 68 bytes, each created at the length its Padding attribute
        /// gives.
        /// </summary>
        [Padding(PaddingType.Padding, 16)]
        public Byte[] _padding0 = new Byte[16];

        [Padding(PaddingType.Padding, 4)]
        public Byte[] _padding1 = new Byte[4];

        [Padding(PaddingType.Padding, 8)]
        public Byte[] _padding2 = new Byte[8];

        [Padding(PaddingType.Padding, 20)]
        public Byte[] _padding3 = new Byte[20];

        [Padding(PaddingType.Padding, 20)]
        public Byte[] _padding4 = new Byte[20];

        /// <summary>
        /// The TagData attribute gives 65536 as MAXIMUM_METER_DEFINITION_ENCODED_STENCIL_SIZE for
        /// the encoded stencil bytes; the field starts as a new TagData instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "encoded stencil", "", "", "")]
        [TagData(65536, 4, "MAXIMUM_METER_DEFINITION_ENCODED_STENCIL_SIZE")]
        public TagData encoded_stencil = new TagData();
    }
}
