/*
 * Decodes one vertex shader microcode instruction into fields and turns them into assembly-style
 * tokens. The constructor runs Parse, which slices words 1 to 3 of the array into opcode, source,
 * index and destination fields; the public Disassemble then reads only those fields. It emits up
 * to five tokens in a fixed order: a NOP when neither unit runs, the MAC result, a MAC output or
 * constant write, the ILU result and an ILU output or constant write. Every token after the first
 * is marked as chained. Each token is built by the private Disassemble overload, which picks the
 * opcode from a lookup table, selects sources through an argument mask and resolves the
 * destination through DisassembleOutputRegister.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT
{
    public class VSInstruction
    {
        /// <summary>
        /// ILU opcodes indexed by the 3-bit iluOperation field, so all eight possible values have
        /// an entry.
        /// </summary>
        private static readonly VSOpcode[] ILUOpcodeTable = new VSOpcode[]
            {
                VSOpcode.nop, VSOpcode.mov, VSOpcode.rcp, VSOpcode.rcc,
                VSOpcode.rsq, VSOpcode.expp, VSOpcode.logp, VSOpcode.lit
            };
        
        /// <summary>
        /// MAC opcodes indexed by the 4-bit macOperation field; entries run from 0 (nop) to 13
        /// (arl).
        /// </summary>
        private static readonly VSOpcode[] MACOpcodeTable = new VSOpcode[]
        {
            VSOpcode.nop, VSOpcode.mov, VSOpcode.mul, VSOpcode.add,
            VSOpcode.mad, VSOpcode.dp3, VSOpcode.dph, VSOpcode.dp4,
            VSOpcode.dst, VSOpcode.min, VSOpcode.max, VSOpcode.slt,
            VSOpcode.sge, VSOpcode.arl
        };

        private static readonly string[] OutputRegisterNames = new string[]
            {
            "oPos" ,"o1?" ,"o2?" ,"oD0",
            "oD1", "oFog", "oPts" ,"oB0",
            "oB1", "oT0", "oT1", "oT2", 
            "oT3"
            };

        /// <summary>
        /// Which sources each ILU opcode reads: bit 1 selects source 1, bit 2 source 2 and bit 4
        /// source 3, so every ILU operation other than NOP takes only source 3.
        /// </summary>
        private static readonly uint[] ILUArgumentMask = new uint[]
            {
                /* NOP */ 0,
                /* MOV */ 4,
                /* RCP */ 4,
                /* RCC */ 4,
                /* RSQ */ 4,
                /* EXP,EXPP */ 4,
                /* LOG,LOGP */ 4,
                /* LIT */ 4
            };

        /// <summary>
        /// The same source bits for MAC opcodes: for example, MAD's 7 reads all three sources,
        /// MUL's 3 reads sources 1 and 2, and ADD's 5 reads sources 1 and 3.
        /// </summary>
        private static readonly uint[] MACArgumentMask = new uint[]
            {
                /* NOP */ 0,
                /* MOV */ 1,
                /* MUL */ 3,
                /* ADD */ 5,
                /* MAD */ 7,
                /* DP3 */ 3,
                /* DPH */ 3,
                /* DP4 */ 3,
                /* DST */ 3,
                /* MIN */ 3,
                /* MAX */ 3,
                /* SLT */ 3,
                /* SGE */ 3,
                /* ARL */ 1,
                /* NOP2 */ 0,
                /* NOP3 */ 0,
            };

        /// <summary>
        /// ILU opcodes that read a single scalar. For these, source 3's X swizzle is copied to Y, Z
        /// and W, so the operand prints as one component.
        /// </summary>
        private static readonly bool[] SplatXComponent = new bool[]
            {
                /* NOP */ false,
                /* MOV */ false,
                /* RCP */ true,
                /* RCC */ true,
                /* RSQ */ true,
                /* EXP,EXPP */ true,
                /* LOG,LOGP */ true,
                /* LIT */ false
            };

        /// <summary>
        /// Raw 3-bit ILU opcode; 0 is nop, and then no ILU token is produced.
        /// </summary>
        public uint iluOperation;
        /// <summary>
        /// Raw 4-bit MAC opcode, used as an index into MACOpcodeTable and MACArgumentMask.
        /// </summary>
        public uint macOperation;
        /// <summary>
        /// Shared 8-bit constant index, used by every source whose mux is 3.
        /// </summary>
        public uint constantIndex;
        /// <summary>
        /// Shared 4-bit input index, used by every source whose mux is 2, so all input reads in one
        /// instruction resolve to the same register.
        /// </summary>
        public uint inputIndex;
        public uint source1Negate;
        public uint source1SwizzleX, source1SwizzleY, source1SwizzleZ, source1SwizzleW;
        public uint source1Register;
        public uint source1Mux;
        public uint source2Negate;
        public uint source2SwizzleX, source2SwizzleY, source2SwizzleZ, source2SwizzleW;
        public uint source2Register;
        public uint source2Mux;
        public uint source3Negate;
        public uint source3SwizzleX, source3SwizzleY, source3SwizzleZ, source3SwizzleW;
        public uint source3Register;
        public uint source3Mux;
        /// <summary>
        /// The 4-bit write masks have bit 8 for x down to bit 1 for w; GetRegisterMask converts
        /// them to the token layout.
        /// </summary>
        public uint destinationMACMask;
        public uint destinationTempRegister;
        public uint destinationILUMask;
        /// <summary>
        /// Mask for the extra write to an output or constant register; destinationMux picks which
        /// unit's result it carries.
        /// </summary>
        public uint outputWriteMask;
        /// <summary>
        /// Nonzero targets output register destinationOutputRegister; zero targets constant
        /// register destinationOutputRegister.
        /// </summary>
        public uint destinationSelect;
        public uint destinationOutputRegister;
        //0: MAC, 1: ILU
        public uint destinationMux;
        /// <summary>
        /// When set, every constant source is addressed relative to a0.x.
        /// </summary>
        public uint relativeConstantAddressing;
        public uint finalInsMarker;

        private uint[] microcode;

        /// <summary>
        /// Parses at once, so the array must hold at least four words; word 0 is never read.
        /// </summary>
        public VSInstruction(uint[] microcode)
        {
            this.microcode = microcode;
            Parse(microcode);
        }

        /// <summary>
        /// Later tokens receive result[0].Type as the previous type, so classification compares
        /// against the first token, not the one just before.
        /// </summary>
        public VSInstructionToken[] Disassemble()
        {
            List<VSInstructionToken> result = new List<VSInstructionToken>();
            
            bool firstInstruction = true;

            //NOP
            if (macOperation == 0 && iluOperation == 0)
            {
                result.Add(this.Disassemble(false, false, false));
                firstInstruction = false;
            }

            //MAC only
            if (macOperation != 0 && (destinationMACMask != 0 || macOperation == (uint)MACInstruction.arl))
            {
                // ARL writes a0.x rather than a temporary, so it gets a token even when the MAC
                // mask is zero.
                result.Add(this.Disassemble(false, false, false));
                firstInstruction = false;
            }

            //MAC write only
            if (macOperation != 0 && outputWriteMask != 0 && destinationMux == 0)
            {
                // The write token reuses the MAC opcode. For example, mul with destinationMACMask
                // 0 and outputWriteMask 0xF yields a single unchained token.
                result.Add(this.Disassemble(false, true, !firstInstruction, firstInstruction ? InstructionType.None : result[0].Type));
                firstInstruction = false;
            }

            //ILU
            if (iluOperation != 0 && destinationILUMask != 0)
            {
                result.Add(this.Disassemble(true, false, !firstInstruction, firstInstruction ? InstructionType.None : result[0].Type));
                firstInstruction = false;
            }

            //ILU write
            if (iluOperation != 0 && outputWriteMask != 0 && destinationMux == 1)
            {
                // destinationMux 1 routes the output write to the ILU result instead of the MAC
                // one.
                result.Add(this.Disassemble(true, true, !firstInstruction, firstInstruction ? InstructionType.None : result[0].Type));
            }

            return result.ToArray();
        }

        #region Disassembly

        /// <summary>
        /// Builds one token for either unit. writeMask chooses the output or constant destination
        /// over the temporary one, and chained plus previousInstructionType drive the ALU or MLU
        /// type of MAC opcodes.
        /// </summary>
        private VSInstructionToken Disassemble(bool ilu, bool writeMask, bool chained, InstructionType previousInstructionType = InstructionType.None)
        {
            VSOpcode opcode;

            InstructionType type;

            if (ilu)
            {
                opcode = ILUOpcodeTable[iluOperation];
                type = InstructionType.ILU;
            }
            else
            {
                opcode = MACOpcodeTable[macOperation];
                // add is always ALU. dp3, dp4, dph and mad become ALU only when the first token
                // was MLU; every other MAC case is MLU.
                if(opcode == VSOpcode.add)
                {
                    type = InstructionType.ALU;
                    if (chained)
                        Debug.Assert(previousInstructionType != InstructionType.ALU); //Mustn't split ALU opcodes over multiple instructions
                }
                else if (previousInstructionType == InstructionType.MLU && (opcode == VSOpcode.dp3 || opcode == VSOpcode.dp4 || opcode == VSOpcode.dph || opcode == VSOpcode.mad))
                {
                    type = InstructionType.ALU; //Combine vectorized or MLUa opcodes with the ALU instruction
                }
                else
                {
                    type = InstructionType.MLU;
                }
            }

            VSRegisterToken outputRegister = this.DisassembleOutputRegister(ilu, writeMask);
            // Bits 1, 2 and 4 of the mask pick sources 1, 2 and 3 in that order, so the token's
            // input list is ordered by source number.
            uint inputRegisterMask = ilu ? ILUArgumentMask[(int)iluOperation] : MACArgumentMask[(int)macOperation];
            List<VSRegisterToken> inputRegisters = new List<VSRegisterToken>();
            if ((inputRegisterMask & 1u) != 0) inputRegisters.Add(this.DisassembleInputRegister(source1Mux, source1Register, source1SwizzleX, source1SwizzleY, source1SwizzleZ, source1SwizzleW, source1Negate));
            if ((inputRegisterMask & 2u) != 0) inputRegisters.Add(this.DisassembleInputRegister(source2Mux, source2Register, source2SwizzleX, source2SwizzleY, source2SwizzleZ, source2SwizzleW, source2Negate));
            if ((inputRegisterMask & 4u) != 0)
            {
                // Only ILU opcodes splat; MAC sources keep their full swizzle.
                bool forceSplat = ilu && SplatXComponent[iluOperation];
                inputRegisters.Add(this.DisassembleInputRegister(source3Mux, source3Register, source3SwizzleX, source3SwizzleY, source3SwizzleZ, source3SwizzleW, source3Negate, forceSplat));
            }


            return new VSInstructionToken(chained, opcode, type, outputRegister, inputRegisters.ToArray());
        }

        /// <summary>
        /// Starts from an Address register with a full mask, then applies each case in order, so a
        /// later matching case overrides an earlier one. For example, ARL replaces the Temporary
        /// type set by MAC masking with Address.
        /// </summary>
        private VSRegisterToken DisassembleOutputRegister(bool ilu, bool writeMask)
        {
            VSRegisterType registerType = VSRegisterType.Address;
            int index = 0;
            uint xyzwMask = (uint)VSComponentMask.xyzw;

            //MAC masking
            if (!ilu && !writeMask && destinationMACMask != 0)
            {
                registerType = VSRegisterType.Temporary;
                index = (int)destinationTempRegister;
                xyzwMask = GetRegisterMask(destinationMACMask);
            }

            //ARL
            if (!ilu && macOperation == (uint)MACInstruction.arl)
            {
                registerType = VSRegisterType.Address; //Write to a0.x
            }

            //ILU masking
            if (ilu && !writeMask && destinationILUMask != 0)
            {
                registerType = VSRegisterType.Temporary;
                
                // With both units active, the ILU result goes to r1 regardless of
                // destinationTempRegister. For example, mul plus rcp with destinationTempRegister
                // 5 gives r5 for the MAC and r1 for the ILU.
                if (macOperation == 0 || iluOperation == 0)
                    index = (int)destinationTempRegister; 
                else
                    index = 1; //When both the MAC and the ILU are active, the ILU writes to r1

                xyzwMask = GetRegisterMask(destinationILUMask);
            }

            //Output or constant register write
            if (writeMask && outputWriteMask != 0 && destinationMux == (ilu ? 1 : 0))
            {
                // Applies only when destinationMux names the unit being disassembled; both
                // branches take the index from the 8-bit destinationOutputRegister.
                if (destinationSelect != 0)
                {
                    registerType = VSRegisterType.Output;
                    index = (int)destinationOutputRegister;
                    xyzwMask = GetRegisterMask(outputWriteMask);
                }
                else
                {
                    registerType = VSRegisterType.Constant;
                    index = (int)destinationOutputRegister;
                    xyzwMask = GetRegisterMask(outputWriteMask);
                }
            }

            return new VSRegisterToken(registerType, index, xyzwMask, false);
        }

        /// <summary>
        /// Resolves a source operand. mux picks the register file, but only temporaries use the
        /// per-source register number; input and constant reads use the shared inputIndex and
        /// constantIndex.
        /// </summary>
        private VSRegisterToken DisassembleInputRegister(uint mux, uint register, uint swizzleX, uint swizzleY, uint swizzleZ, uint swizzleW, uint negate, bool splat = false)
        {
            VSRegisterType registerType = VSRegisterType.Address;
            int index = 0;
            uint xyzwMask = (uint)VSComponentMask.xyzw;

            switch (mux)
            {
                case 1: //Temp
                    registerType = VSRegisterType.Temporary;
                    index = (int)register;
                    break;
                case 2: //Input
                    registerType = VSRegisterType.Input;
                    index = (int)inputIndex;
                    break;
                case 3: //Constant
                    index = (int)constantIndex;
                    if (relativeConstantAddressing != 0)
                        registerType = VSRegisterType.ConstantRelative;
                    else
                        registerType = VSRegisterType.Constant;
                    break;
                default:
                    // Mux is two bits, so only 0 reaches this branch; any source named by the
                    // argument mask must have a nonzero mux.
                    throw new InvalidDataException("Invalid mux type 0");
            }

            // X is copied into the other lanes before compression, so the splatted operand
            // collapses to one component below.
            if (splat) { swizzleY = swizzleX; swizzleZ = swizzleX; swizzleW = swizzleX; }

            VSComponentMask[] maskMap = new VSComponentMask[] { VSComponentMask.x, VSComponentMask.y, VSComponentMask.z, VSComponentMask.w };

            // The swizzle is packed one component per byte, first component in the lowest byte,
            // and trailing repeats are dropped. Identity becomes the full mask, all-equal becomes
            // one byte, equal Y/Z/W gives two bytes and equal Z/W three. For example, X=1, Y=2,
            // Z=3, W=3 keeps y, z and w in bytes 0 to 2.
            if(swizzleX == 0 && swizzleY == 1 && swizzleZ == 2 && swizzleW == 3)
            {
                xyzwMask = (uint)VSComponentMask.xyzw;
            }
            else if(swizzleX == swizzleY && swizzleX == swizzleZ && swizzleX == swizzleW)
            {
                xyzwMask = (uint)maskMap[(int)swizzleX];
            }
            else if(swizzleY == swizzleZ && swizzleY == swizzleW)
            {
                xyzwMask = (uint)maskMap[(int)swizzleX] | ((uint)maskMap[(int)swizzleY] << 8);
            }
            else if(swizzleZ == swizzleW)
            {
                xyzwMask = (uint)maskMap[(int)swizzleX] | ((uint)maskMap[(int)swizzleY] << 8) | ((uint)maskMap[(int)swizzleZ] << 16);
            }
            else
            {
                xyzwMask = (uint)maskMap[(int)swizzleX] | ((uint)maskMap[(int)swizzleY] << 8) | ((uint)maskMap[(int)swizzleZ] << 16) | ((uint)maskMap[(int)swizzleW] << 24);
            }

            return new VSRegisterToken(registerType, index, xyzwMask, negate != 0);
        }

        /// <summary>
        /// Converts a 4-bit hardware mask to the per-byte layout: x goes in byte 0, y in byte 1, z
        /// in byte 2 and w in byte 3. For example, 0xA (x and z) gives 0x1 | 0x30000 = 0x30001.
        /// </summary>
        private uint GetRegisterMask(uint mask)
        {
            if (mask == 0xF) return (uint)VSComponentMask.xyzw; //Ignore full mask
            uint result = 0u;
            if ((mask & 8) != 0) result |= 0x1;
            if ((mask & 4) != 0) result |= 0x200;
            if ((mask & 2) != 0) result |= 0x30000;
            if ((mask & 1) != 0) result |= 0x4000000;
            return result;
        }

        #endregion

        #region Microcode Parsing

        /// <summary>
        /// Each field is a fixed bit range extracted with ShiftAndMask. For example, iluOperation
        /// is bits 25 to 27 of word 1, and macOperation is bits 21 to 24.
        /// </summary>
        private void Parse(uint[] microcode)
        {
            //The microcode describes each instruction to execute
            //This is logically split into four sub-instructions - ILU, MAC, Constant and Control
            #region ILU Instruction
            iluOperation = ShiftAndMask(microcode[1], 25, 0x7);

            #region Source 1 ILU
            //Source arguments are packed into the following values:
            /*
             * Negate: Reverse sign
             * SwizzleX,Y,Z,W: Select which input component feeds each component. 0=x,1=y,2=z,3=w
             * Mux: Which set of registers to read from: 1=Temporary,2=Input,3=Constant
             * Register: The index of the temporary register to read from. Input and Constant registers use the shared input and constant indices.
             */
            source1Negate = ShiftAndMask(microcode[1], 8, 0x1);
            // Swizzles are 2-bit fields running from high to low bits: X at bits 6-7 down to W at
            // bits 0-1 of word 1.
            source1SwizzleX = ShiftAndMask(microcode[1], 6, 0x3);
            source1SwizzleY = ShiftAndMask(microcode[1], 4, 0x3);
            source1SwizzleZ = ShiftAndMask(microcode[1], 2, 0x3);
            source1SwizzleW = ShiftAndMask(microcode[1], 0, 0x3);
            // Source 1 spans two words: sign and swizzle at the bottom of word 1, register and mux
            // at the top of word 2.
            source1Register = ShiftAndMask(microcode[2], 28, 0xF);
            source1Mux = ShiftAndMask(microcode[2], 26, 0x3);
            #endregion

            #region Source 2 ILU
            source2Negate = ShiftAndMask(microcode[2], 25, 0x1);
            source2SwizzleX = ShiftAndMask(microcode[2], 23, 0x3);
            source2SwizzleY = ShiftAndMask(microcode[2], 21, 0x3);
            source2SwizzleZ = ShiftAndMask(microcode[2], 19, 0x3);
            source2SwizzleW = ShiftAndMask(microcode[2], 17, 0x3);
            source2Register = ShiftAndMask(microcode[2], 13, 0xF);
            source2Mux = ShiftAndMask(microcode[2], 11, 0x3);
            #endregion

            #region Source 3 ILU
            source3Negate = ShiftAndMask(microcode[2], 10, 0x1);
            source3SwizzleX = ShiftAndMask(microcode[2], 8, 0x3);
            source3SwizzleY = ShiftAndMask(microcode[2], 6, 0x3);
            source3SwizzleZ = ShiftAndMask(microcode[2], 4, 0x3);
            source3SwizzleW = ShiftAndMask(microcode[2], 2, 0x3);
            // The register straddles words 2 and 3: word 2's low two bits form the high half and
            // word 3's bits 30-31 the low half. For example, 0b10 and 0b01 give (2 << 2) | 1 = 9.
            source3Register = (ShiftAndMask(microcode[2], 0, 0x3) << 2) | ShiftAndMask(microcode[3], 30, 0x3);
            source3Mux = ShiftAndMask(microcode[3], 28, 0x3);
            #endregion
            #endregion

            #region MAC Instruction
            macOperation = ShiftAndMask(microcode[1], 21, 0xF);
            #endregion

            #region Constant Index
            /* The constant index is an 8 bit value representing the index of the constant register to use */
            constantIndex = ShiftAndMask(microcode[1], 13, 0xFF);
            /* The input index is a 4 bit value storing the index of the input to read from */
            inputIndex = ShiftAndMask(microcode[1], 9, 0xF);
            #endregion

            #region Instruction Control
            // Word 3 holds the destination controls; the four 4-bit fields sit side by side from
            // bit 27 down to bit 12.
            destinationMACMask = ShiftAndMask(microcode[3], 24, 0xF);
            destinationTempRegister = ShiftAndMask(microcode[3], 20, 0xF);
            destinationILUMask = ShiftAndMask(microcode[3], 16, 0xF);
            outputWriteMask = ShiftAndMask(microcode[3], 12, 0xF);
            destinationSelect = ShiftAndMask(microcode[3], 11, 1);
            // Bits 3 to 10, just below destinationSelect at bit 11.
            destinationOutputRegister = ShiftAndMask(microcode[3], 3, 0xFF);
            //Destination Mux
            destinationMux = ShiftAndMask(microcode[3], 2, 1); // 0: MAC, 1: ILU
            relativeConstantAddressing = ShiftAndMask(microcode[3], 1, 1);
            finalInsMarker = ShiftAndMask(microcode[3], 0, 1);
            #endregion
        }

        /// <summary>
        /// Returns the field of the mask's width starting at bit index. For example, (0x12345678,
        /// 4, 0xF) gives 0x7.
        /// </summary>
        private uint ShiftAndMask(uint value, int index, uint mask)
        {
            return (value >> index) & mask;
        }

        #endregion
    }
}
