using System;
using System.IO;

namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT
{
    #region Vertex Shader Tokens
    #region Register Token

    public class VSRegisterToken
    {
        public VSRegisterType Type { get; private set; }
        public int Index { get; private set; }
        public uint ComponentMask { get; set; }
        public bool Negate { get; private set; }

        public VSRegisterToken(VSRegisterType type, int index, uint componentMask, bool negate)
        {
            this.Type = type;
            this.Index = index;
            this.ComponentMask = componentMask;
            this.Negate = negate;
        }

        public string GetDisassemblyString()
        {
            // Negation of registers
            string disassembly = Negate ? "-" : "";

            // Register
            switch (Type)
            {
                case VSRegisterType.Address:
                    disassembly += "a0.x"; // Why would we even use this? A0.x appears to be the only value that this can have
                    break;

                case VSRegisterType.Constant:
                    disassembly += string.Format("c{0}", Index - 96);
                    break;

                case VSRegisterType.ConstantRelative:
                    int conIndex = Index - 96;
                    disassembly += string.Format("c[ax.0{0}{1}]", conIndex > 0 ? "+" : "", conIndex);
                    break;

                case VSRegisterType.Temporary:
                    disassembly += string.Format("r{0}", Index);
                    break;

                case VSRegisterType.Input:
                    disassembly += string.Format("v{0}", Index);
                    break;

                case VSRegisterType.Output:
                    disassembly += ((VSOutputRegister)Index).ToString();
                    break;

                default:
                    throw new InvalidDataException("Invalid vertex shader register type");
            }

            // Component mask
            disassembly += GetComponentMaskString();

            return disassembly;
        }

        public string GetComponentMaskString()
        {
            string disassembly = "";

            // Don't display mask if it is .xyzw
            if (ComponentMask != (uint)VSComponentMask.xyzw)
            {
                disassembly += ".";

                for (int i = 0; i < 4; i++)
                {
                    VSComponentMask mask = (VSComponentMask)((ComponentMask >> (i * 8)) & 0xF);

                    if (mask != VSComponentMask.None)
                    {
                        disassembly += mask.ToString();
                    }
                }
            }

            return disassembly;
        }

        /// <summary>
        /// Returns the length of the component mask
        /// </summary>
        /// <returns></returns>
        public int GetComponentMaskLength()
        {
            int componentLength = 0;

            for (int i = 0; i < 4; i++)
            {
                VSComponentMask mask = (VSComponentMask)((ComponentMask >> (i * 8)) & 0xF);

                if (mask != VSComponentMask.None) componentLength++;
            }

            return componentLength;
        }

        /// <summary>
        /// Extends the length of the component mask up to the length argument by repeating the last component mask
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public void ExtendComponentMask(int length)
        {
            VSComponentMask lastUsedComponent = VSComponentMask.None;

            for (int i = 0; i < length; i++)
            {
                VSComponentMask mask = (VSComponentMask)((ComponentMask >> (i * 8)) & 0xF);

                if (mask != VSComponentMask.None)
                {
                    lastUsedComponent = mask;
                }
                else
                {
                    ComponentMask |= (uint)lastUsedComponent << (i * 8);
                }
            }
        }
    }

    #endregion

    #region Instruction Token

    public class VSInstructionToken
    {
        public bool Chained { get; private set; }
        public VSOpcode Opcode { get; private set; }
        public VSRegisterToken DestinationRegister { get; private set; }
        public VSRegisterToken[] SourceRegisters { get; private set; }

        public string OriginalDisassembly { get; protected set; }
        public InstructionType Type { get; protected set; }

        public VSInstructionToken(bool chained, VSOpcode opcode, InstructionType type, VSRegisterToken destRegister, params VSRegisterToken[] srcRegisters)
        {
            this.Chained = chained;
            this.Opcode = opcode;
            this.Type = type;
            this.DestinationRegister = destRegister;
            this.SourceRegisters = srcRegisters;

            // Generate a disassembly string for this instruction to work as a comment in the shader code
            OriginalDisassembly = GetDisassemblyString(true);
        }

        /// <summary>
        /// Gets the assembly code as it was written (without unrolling of loops, setting of constants, etc.).
        /// <paramref name="ignoreChainFormatting">If true it will not include extra formatting to show instruction as
        /// part of a chain</paramref>
        /// </summary>
        public string GetDisassemblyString(bool ignoreChainFormatting = false)
        {
            string disassembly = string.Format("{0}{1} {2}",
                                               Chained && !ignoreChainFormatting ? "\r\n                 +    " : "", Opcode,
                                               DestinationRegister.GetDisassemblyString());

            for (int i = 0; i < SourceRegisters.Length; i++)
                disassembly += ", " + SourceRegisters[i].GetDisassemblyString();

            return disassembly;
        }
    }


    #endregion
    #endregion
}
