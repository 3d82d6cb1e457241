/*
 * Decodes bit-packed integer words that describe shader combiner and texture-stage settings into
 * enum values and small integers. Scalar fields and eight-entry arrays hold the raw words. Each
 * getter shifts and masks one word for a given stage or operand slot, reading the fields fresh on
 * every call. Input getters check the slot, then pass one word to the static GetCombinerInputs,
 * which decodes one byte of it. Output getters pass one array entry to GetCombinerOutputs, which
 * splits it into four-bit register fields and a flags byte.
 */
using Mutation.Halo.TagGroups.Attributes;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
    public class D3DPIXELSHADERDEF
    {
        public int PSFinalCombinerInputsABCD;
        public int PSFinalCombinerInputsEFG;
        public int PSCompareMode;
        public int PSFinalCombinerConstant0;
        public int PSFinalCombinerConstant1;
        /// <summary>
        /// The low four bits hold the combiner count, and the flag bits from bit 8 upward are read
        /// by the three getters below.
        /// </summary>
        public int PSCombinerCount;
        public int PSTextureModes;
        public int PSDotMapping;
        public int PSInputTexture;
        public int PSC0Mapping;
        public int PSC1Mapping;
        public int PSFinalCombinerConstants;

        /// <summary>
        /// There is one entry per combiner stage. GetCombinerAlphaInputs indexes this array by
        /// stage, so a stage outside 0 to 7 throws IndexOutOfRangeException.
        /// </summary>
        [ArrayLength(8)]
        public int[] PSAlphaInputs = new int[8];

        [ArrayLength(8)]
        public int[] PSConstant0 = new int[8];

        [ArrayLength(8)]
        public int[] PSConstant1 = new int[8];

        [ArrayLength(8)]
        public int[] PSAlphaOutputs = new int[8];

        [ArrayLength(8)]
        public int[] PSRGBInputs = new int[8];

        [ArrayLength(8)]
        public int[] PSRGBOutputs = new int[8];

        public int GetCombinerCount() => PSCombinerCount & 0xF;

        public PS_COMBINERCOUNTFLAGS GetCombinerMux() => (PS_COMBINERCOUNTFLAGS)((PSCombinerCount >> 8) & 0x1);

        /// <summary>
        /// The mask keeps the flag at its shifted position, so a set bit 12 of the word yields
        /// 0x10, not 1. The next getter likewise yields 0x100 from bit 16.
        /// </summary>
        public PS_COMBINERCOUNTFLAGS GetCombinerSeparateC0() => (PS_COMBINERCOUNTFLAGS)((PSCombinerCount >> 8) & 0x10);

        public PS_COMBINERCOUNTFLAGS GetCombinerSeparateC1() => (PS_COMBINERCOUNTFLAGS)((PSCombinerCount >> 8) & 0x100);

        /// <summary>
        /// Each stage takes five bits, so stage 2 reads bits 10 through 14.
        /// </summary>
        public PS_TEXTUREMODES GetTextureMode(int stage) => (PS_TEXTUREMODES)((PSTextureModes >> (5 * stage)) & 0x1F);

        //In stage 2 and 3, which component of the second texture will be the input
        public int GetInputTextureIndex(int stage)
        {
            switch (stage)
            {
                case 0: case 1:
                    return 0;

                case 2:
                    // Stage 2 reads the single bit 16, while stage 3 reads bits 20 and 21, so it
                    // can return 0 to 3.
                    return (PSInputTexture >> 16) & 0x1;

                case 3:
                    return (PSInputTexture >> 20) & 0x3;

                default: throw new NotSupportedException("Stage must be [0, 3]");
            }
        }

        public PS_DOTMAPPING GetDotMapping(int stage)
        {
            // Stage 1 reads bits 0 to 2, stage 2 reads bits 4 to 6 and stage 3 reads bits 8 to 10,
            // keeping three of each four bits.
            switch (stage)
            {
                case 0: return PS_DOTMAPPING.PS_DOTMAPPING_ZERO_TO_ONE; //stage0 uses PS_DOTMAPPING_ZERO_TO_ONE by default

                case 1: case 2: case 3: return (PS_DOTMAPPING)((PSDotMapping >> ((stage - 1) * 4)) & 0x7); //Use the mapping to convert (e.g. from signed to unsigned) the input to the COLOR_MATRIX dot product

                default: throw new NotSupportedException("Stage must be [0, 3]");
            }
        }

        //How the output of the texture stage (rgba, nonshader 2d texture) should be masked with the output of the previous texture stage.
        public PS_COMPAREMODE GetCompareMode(int stage) => (PS_COMPAREMODE)((PSCompareMode >> (stage * 4)) & 0xF);

        /// <summary>
        /// Only index is range-checked, while stage indexes PSRGBInputs directly. Index 0 selects
        /// the top byte of the word and index 3 the low byte.
        /// </summary>
        public void GetCombinerRGBInputs(int stage, int index, out PS_REGISTER register, out PS_CHANNEL channel, out PS_INPUTMAPPING mapping)
        {
            if (index < 0 || index > 3)
                throw new NotSupportedException("Index must be [0, 3]");

            PS_FINALCOMBINERSETTING _;

            GetCombinerInputs(PSRGBInputs[stage], index, out register, out channel, out mapping, out _);
        }

        public void GetCombinerAlphaInputs(int stage, int index, out PS_REGISTER register, out PS_CHANNEL channel, out PS_INPUTMAPPING mapping)
        {
            if (index < 0 || index > 3)
                throw new NotSupportedException("Index must be [0, 3]");

            PS_FINALCOMBINERSETTING _;

            GetCombinerInputs(PSAlphaInputs[stage], index, out register, out channel, out mapping, out _);
        }

        /// <summary>
        /// Here stage picks one of the four bytes of PSFinalCombinerInputsABCD, with 0 as the top
        /// byte.
        /// </summary>
        public void GetFinalCombinerInputsABCD(int stage, out PS_REGISTER register, out PS_CHANNEL channel, out PS_INPUTMAPPING mapping)
        {
            if (stage < 0 || stage > 3)
                throw new NotSupportedException("Stage must be [0, 3]");

            PS_FINALCOMBINERSETTING _;

            GetCombinerInputs(PSFinalCombinerInputsABCD, stage, out register, out channel, out mapping, out _);
        }

        /// <summary>
        /// Stages 0 to 2 decode the top three bytes and leave flags at 0. Stage 3 maps to case 7,
        /// which fills only flags from the low byte and leaves register, channel and mapping at
        /// their defaults.
        /// </summary>
        public void GetFinalCombinerInputsEFG(int stage, out PS_REGISTER register, out PS_CHANNEL channel, out PS_INPUTMAPPING mapping, out PS_FINALCOMBINERSETTING flags)
        {
            if (stage < 0 || stage > 3)
                throw new NotSupportedException("Stage must be [0, 3]");

            //stage is offset by 4 to address the [4, 7] range
            GetCombinerInputs(PSFinalCombinerInputsEFG, stage + 4, out register, out channel, out mapping, out flags);
        }

        /// <summary>
        /// The index is not checked, so outside 0 to 7 the array access throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void GetCombinerRGBOutputs(int index, out PS_REGISTER ab, out PS_REGISTER cd, out PS_REGISTER mux, out PS_COMBINEROUTPUT flags) => GetCombinerOutputs(PSRGBOutputs[index], out ab, out cd, out mux, out flags);

        public void GetCombinerAlphaOutputs(int index, out PS_REGISTER ab, out PS_REGISTER cd, out PS_REGISTER mux, out PS_COMBINEROUTPUT flags) => GetCombinerOutputs(PSAlphaOutputs[index], out ab, out cd, out mux, out flags);

        /// <summary>
        /// Only bit 8 of PSFinalCombinerConstants is read.
        /// </summary>
        public PS_GLOBALFLAGS GetFinalCombinerFlags() => (PS_GLOBALFLAGS)((PSFinalCombinerConstants >> 8) & 0x1);

        public static void GetCombinerInputs(int value, int stage, out PS_REGISTER register, out PS_CHANNEL channel, out PS_INPUTMAPPING mapping, out PS_FINALCOMBINERSETTING flags)
        {
            // Defaults are assigned first because every out parameter must be set on every path,
            // including case 7, which sets only flags.
            register = PS_REGISTER.PS_REGISTER_ZERO;
            channel = PS_CHANNEL.PS_CHANNEL_RGB;
            mapping = PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY;
            flags = 0;

            switch (stage)
            {
                case 0: case 1: case 2: case 3:
                    {
                        // Bytes count from the top, so stage 0 gives shift 24 and stage 3 gives
                        // shift 0. Within the byte, the low nibble is the register, 0x10 is the
                        // channel and 0xE0 is the mapping, and the last two stay unshifted.
                        int shift = 32 - ((stage + 1) * 8);
                        register = (PS_REGISTER)((value >> shift) & 0x0F);
                        channel = (PS_CHANNEL)((value >> shift) & 0x10);
                        mapping = (PS_INPUTMAPPING)((value >> shift) & 0xE0);
                        break;
                    }
                case 4: case 5: case 6:
                    {
                        // Stages 4, 5 and 6 reuse the top three bytes, with shifts 24, 16 and 8.
                        int shift = 32 - ((stage + 1 - 4) * 8);
                        register = (PS_REGISTER)((value >> shift) & 0x0F);
                        channel = (PS_CHANNEL)((value >> shift) & 0x10);
                        mapping = (PS_INPUTMAPPING)((value >> shift) & 0xE0);
                        break;
                    }
                case 7:
                    flags = (PS_FINALCOMBINERSETTING)(value & 0xFF);
                    break;
                default: throw new NotSupportedException("Stage must be [0, 7]");
            }
        }

        /// <summary>
        /// For example, the value 0x12345 gives cd 5, ab 4, mux 3 and flags 0x12.
        /// </summary>
        public static void GetCombinerOutputs(int value, out PS_REGISTER ab, out PS_REGISTER cd, out PS_REGISTER mux, out PS_COMBINEROUTPUT flags)
        {
            ab = (PS_REGISTER)((value >> 4) & 0xF);
            cd = (PS_REGISTER)(value & 0xF);
            mux = (PS_REGISTER)((value >> 8) & 0xF);
            flags = (PS_COMBINEROUTPUT)((value >> 12) & 0xFF);
        }

    }
}
