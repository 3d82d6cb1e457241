/*
 * Turns decoded pixel shader register-combiner settings into lines of HLSL-style source text.
 * TextureStateToken records how one texture stage samples and reduces its mode to a simpler
 * TextureType. CombinerInputToken renders one input register, with its channel and mapping,
 * through format strings looked up in PixelShaderJIT's dictionaries. CombinerOutputToken
 * multiplies or dots the input pairs A,B and C,D and assigns the AB, CD and mux results to
 * registers. FinalCombinerOutputToken emits the EF product, the V1R0 sum, and the R0.rgb and R0.a
 * statements. The permutation classes group these tokens per stage, optionally under a switch
 * value or condition.
 */
using System;
using System.Runtime.InteropServices;

namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT
{
    /// <summary>
    /// Holds the sampling settings for one texture stage; every property is set only by the
    /// constructor.
    /// </summary>
    public class TextureStateToken
    {
        /// <summary>
        /// The texture stage
        /// </summary>
        public int Stage { get; private set; }

        /// <summary>
        /// The texture sampling mode
        /// </summary>
        public Tags.PS_TEXTUREMODES Mode { get; private set; }

        /// <summary>
        /// The register that has the texture coordinates for this texture sampling
        /// Normally is coordinateIndex+1 where coordinateIndex is the texture coordinate used
        /// </summary>
        public int InputTextureIndex { get; private set; }

        /// <summary>
        /// Used in projection and stores the next texture index used for dot mapping
        /// </summary>
        public Tags.PS_DOTMAPPING DotMapping { get; private set; }

        /// <summary>
        /// If set, compare the "X" coordinate with the "Y" coordinate. Set to "alpha_replicate" if blue was used to put
        /// values in the r and g channels
        /// </summary>
        public Tags.PS_COMPAREMODE CompareMode { get; private set; }

        /// <summary>
        /// The simpler texture type that the mode provides
        /// </summary>
        public TextureType TextureType { get; private set; }

        /// <summary>
        /// Only NONE, PROJECT2D, PROJECT3D and CUBEMAP map to a concrete TextureType; every other
        /// mode lands in the default branch, so adding a new plain texture mode means adding a case
        /// here.
        /// </summary>
        public TextureStateToken(int stage, Tags.PS_TEXTUREMODES mode, int inputIndex, Tags.PS_DOTMAPPING dotMapping, Tags.PS_COMPAREMODE compareMode)
        {
            Stage = stage;
            Mode = mode;
            InputTextureIndex = inputIndex;
            DotMapping = dotMapping;
            CompareMode = compareMode;

            // Determine texture type based on mode
            switch (mode)
            {
                case Tags.PS_TEXTUREMODES.PS_TEXTUREMODES_NONE:
                    TextureType = TextureType.None;
                    break;

                case Tags.PS_TEXTUREMODES.PS_TEXTUREMODES_PROJECT2D:
                    TextureType = TextureType.Texture2D;
                    break;

                case Tags.PS_TEXTUREMODES.PS_TEXTUREMODES_PROJECT3D:
                    TextureType = TextureType.Texture3D;
                    break;

                case Tags.PS_TEXTUREMODES.PS_TEXTUREMODES_CUBEMAP:
                    TextureType = TextureType.TextureCube;
                    break;

                // Otherwise assume the texture type is functional because if it is being sampled it likely has to
                // calculate the texture coordinate
                default:
                    TextureType = TextureType.Functional;
                    break;
            }
        }
    }

    /// <summary>
    /// One input (A, B, C, D and so on) of a combiner stage. EmitCode renders it as source text,
    /// and the output tokens read Register and Mapping directly to detect inputs that are zero.
    /// </summary>
    public class CombinerInputToken
    {
        /// <summary>
        /// May differ from the constructor argument, because the constructor folds a ZERO
        /// register's mapping into a constant register.
        /// </summary>
        public Tags.PS_REGISTER Register { get; protected set; }

        public Tags.PS_CHANNEL Channel { get; protected set; }

        public Tags.PS_INPUTMAPPING Mapping { get; protected set; }

        // If input is Alpha or RGB
        public bool IsAlpha { get; protected set; }

        /// <summary>
        /// The combiner stage this was used in, used for texture and constant registers
        /// Final combiner will have a value of 8
        /// </summary>
        public int Stage { get; private set; }

        /// <summary>
        /// When the register is ZERO, the mapping is folded into the register so the emitted code
        /// is a plain constant. For example, ZERO with EXPAND_NORMAL becomes NEGATIVE_ONE, and ZERO
        /// with HALFBIAS_NEGATE becomes ONE_HALF. The mapping is then reset to UNSIGNED_IDENTITY.
        /// </summary>
        public CombinerInputToken(Tags.PS_REGISTER register, Tags.PS_CHANNEL channel, Tags.PS_INPUTMAPPING mapping, bool isAlpha, int stage)
        {
            Register = register;
            Channel = channel;
            Mapping = mapping;
            IsAlpha = isAlpha;
            Stage = stage;

            // Solution to certain register/mapping combinations not working.
            if (Register == Tags.PS_REGISTER.PS_REGISTER_ZERO)
            {
                switch (Mapping)
                {
                    case Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_INVERT:
                    case Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_EXPAND_NEGATE:
                        Register = Tags.PS_REGISTER.PS_REGISTER_ONE;
                        break;

                    case Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_EXPAND_NORMAL:
                        Register = Tags.PS_REGISTER.PS_REGISTER_NEGATIVE_ONE;
                        break;

                    case Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_HALFBIAS_NEGATE:
                        Register = Tags.PS_REGISTER.PS_REGISTER_ONE_HALF;
                        break;

                    case Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_HALFBIAS_NORMAL:
                        Register = Tags.PS_REGISTER.PS_REGISTER_NEGATIVE_ONE_HALF;
                        break;

                    case Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY:
                    case Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_SIGNED_IDENTITY:
                        break;

                    default:
                        // Any other mapping on ZERO is rejected here, so construction itself fails
                        // for such input.
                        throw new Exception("Constant expansion for mapping not supported");
                }

                // After construction, a token whose register is ZERO always has UNSIGNED_IDENTITY
                // mapping, which is exactly the pair that CreateCombinerInputStatement and
                // FinalCombinerOutputToken test to recognise a zero input.
                Mapping = Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY;
            }

        }

        /// <summary>
        /// Constant registers are emitted as their numeric value inside the mapping pattern. Other
        /// registers are emitted by name, with a per-stage suffix for C0/C1 and a channel swizzle,
        /// all placed inside the mapping pattern.
        /// </summary>
        public string EmitCode()
        {
            if (IsConstant())
            {
                // CreateCombinerInputStatement recognises a constant one by comparing against the
                // text "IDENTITY(1)", so it depends on what this line produces for the ONE
                // register.
                return string.Format(PixelShaderJIT.InputMappingDictionary[Mapping], GetConstantValue());
            }
            else
            {
                string registerInput = PixelShaderJIT.RegisterNameDictionary[Register];
                string mapping = PixelShaderJIT.InputMappingDictionary[Mapping];

                // C0 and C1 get a suffix naming the stage they belong to; for example, C1 read in
                // stage 3 gets "_3" appended.
                if (Register == Tags.PS_REGISTER.PS_REGISTER_C0 || Register == Tags.PS_REGISTER.PS_REGISTER_C1)
                {
                    if (Stage == 8)
                        registerInput += "_Final";
                    else
                        registerInput += string.Format("_{0}", Stage);
                }

                // An alpha-portion input that asks for the RGB channel reads the blue component
                // ".b"; otherwise alpha reads ".a" and RGB reads ".rgb".
                if (IsAlpha)
                    registerInput += Channel == Tags.PS_CHANNEL.PS_CHANNEL_ALPHA ? ".a" : ".b";
                else
                    registerInput += Channel == Tags.PS_CHANNEL.PS_CHANNEL_ALPHA ? ".a" : ".rgb";

                return string.Format(mapping, registerInput);
            }
        }

        /// <summary>
        /// Must list the same registers as the cases in GetConstantValue, because EmitCode calls
        /// GetConstantValue whenever this returns true.
        /// </summary>
        public bool IsConstant()
        {
            return Register == Tags.PS_REGISTER.PS_REGISTER_ZERO ||
                   Register == Tags.PS_REGISTER.PS_REGISTER_ONE ||
                   Register == Tags.PS_REGISTER.PS_REGISTER_ONE_HALF ||
                   Register == Tags.PS_REGISTER.PS_REGISTER_NEGATIVE_ONE ||
                   Register == Tags.PS_REGISTER.PS_REGISTER_NEGATIVE_ONE_HALF;
        }

        /// <summary>
        /// Throws for any register other than the five constants, so callers check IsConstant
        /// first.
        /// </summary>
        public float GetConstantValue()
        {
            switch (Register)
            {
                case Tags.PS_REGISTER.PS_REGISTER_ZERO:
                    return 0.0f;
                case Tags.PS_REGISTER.PS_REGISTER_ONE:
                    return 1.0f;
                case Tags.PS_REGISTER.PS_REGISTER_NEGATIVE_ONE:
                    return -1.0f;
                case Tags.PS_REGISTER.PS_REGISTER_ONE_HALF:
                    return 0.5f;
                case Tags.PS_REGISTER.PS_REGISTER_NEGATIVE_ONE_HALF:
                    return -0.5f;
                default:
                    throw new NotSupportedException(string.Format("Register {0} does not have a constant value", Register));
            }
        }
    }

    /// <summary>
    /// Output half (RGB or alpha) of one general combiner stage. Inputs is indexed with A and B at
    /// 0 and 1 and C and D at 2 and 3, so it needs at least four entries.
    /// </summary>
    public class CombinerOutputToken
    {
       
        public Tags.PS_REGISTER AB { get; protected set; }
        public Tags.PS_REGISTER CD { get; protected set; }
        public Tags.PS_REGISTER Mux { get; protected set; }
        public Tags.PS_COMBINEROUTPUT Flags { get; protected set; }

        public CombinerInputToken[] Inputs { get; protected set; }
        public Tags.PS_COMBINERCOUNTFLAGS CombinerMuxMode { get; private set; }
        public bool IsAlpha { get; private set; }

        public int Stage { get; private set; }

        public CombinerOutputToken(Tags.PS_REGISTER ab, Tags.PS_REGISTER cd, Tags.PS_REGISTER mux, Tags.PS_COMBINEROUTPUT flags,
                                   CombinerInputToken[] inputs, bool isAlpha, Tags.PS_COMBINERCOUNTFLAGS muxMode, int stage)
        {
            AB = ab;
            CD = cd;
            Mux = mux;
            Flags = flags;
            Inputs = inputs;
            IsAlpha = isAlpha;
            CombinerMuxMode = muxMode;
            Stage = stage;
        }

        /// <summary>
        /// Builds the AB and CD expressions first, then writes each non-discarded target as a
        /// tab-indented line. It returns an empty string when AB, CD and Mux are all DISCARD.
        /// </summary>
        public string EmitCode()
        {
            string statementCode = "";
            string previousABRegister = CreateCombinerInputStatement(0, Flags.HasFlag(Tags.PS_COMBINEROUTPUT.PS_COMBINEROUTPUT_AB_DOT_PRODUCT));
            string previousCDRegister = CreateCombinerInputStatement(2, Flags.HasFlag(Tags.PS_COMBINEROUTPUT.PS_COMBINEROUTPUT_CD_DOT_PRODUCT));

            if (AB != Tags.PS_REGISTER.PS_REGISTER_DISCARD)
            {
                string registerStr1 = GetRegisterString(AB, IsAlpha);

                statementCode += "\t" + CreateFinalCombinerStatement(registerStr1, previousABRegister) + "\n";

                // After AB is written, the mux reads the AB register text instead of the raw
                // expression; the same holds for CD below.
                previousABRegister = registerStr1;
            }

            if (CD != Tags.PS_REGISTER.PS_REGISTER_DISCARD)
            {
                string registerStr2 = GetRegisterString(CD, IsAlpha);

                statementCode += "\t" + CreateFinalCombinerStatement(registerStr2, previousCDRegister) + "\n";

                previousCDRegister = registerStr2;
            }

            if (Mux != Tags.PS_REGISTER.PS_REGISTER_DISCARD)
            {
                // If both AB and CD were zero the mux text is null, and
                // CreateFinalCombinerStatement writes 0 for it.
                string mux = CreateCombinerMuxStatement(previousABRegister, previousCDRegister);
                string registerStr3 = GetRegisterString(Mux, IsAlpha);

                statementCode += "\t" + CreateFinalCombinerStatement(registerStr3, mux) + "\n";
            }

            return statementCode;
        }

        /// <summary>
        /// Returns null when both inputs are zero, which lets the caller skip or zero the term.
        /// Outside dot-product mode, a factor that rendered as the constant one is dropped; for
        /// example, A = ONE and B = T0 yields just B's text rather than "IDENTITY(1) * ...".
        /// </summary>
        private string CreateCombinerInputStatement(int index, bool dotProduct)
        {
            string inputA = Inputs[index].EmitCode();
            string inputB = Inputs[index + 1].EmitCode();

            if (Inputs[index].Register == Tags.PS_REGISTER.PS_REGISTER_ZERO &&
                Inputs[index].Mapping == Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY &&
                Inputs[index + 1].Register == Tags.PS_REGISTER.PS_REGISTER_ZERO &&
                Inputs[index + 1].Mapping == Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY)
            {
                //Don't emit code because it does nothing
                return null;
            }

            if (!dotProduct)
            {
                if (inputA == "IDENTITY(1)")
                    return inputB;
                else if (inputB == "IDENTITY(1)")
                    return inputA;
                else
                    return inputA + " * " + inputB;
            }
            else
                return "dot(" + inputA + ", " + inputB + ")";
        }

        /// <summary>
        /// Combines the AB and CD texts. Both null gives null, and exactly one null gives the
        /// other. When both are present, the result is their sum unless the AB_CD_MUX flag is set.
        /// With that flag, MUX_MSB selects by round(R0.a): if R0.a is 0.7 it rounds to 1 and lerp
        /// returns AB; if it is 0.3 it rounds to 0 and gives CD.
        /// </summary>
        private string CreateCombinerMuxStatement(string ABstatement, string CDstatement)
        {
            string mux = "";

            if (ABstatement == null && CDstatement == null)//Check if input was just zero
            {
                mux = null;
            }
            else if ((ABstatement != null && CDstatement == null) || (ABstatement == null && CDstatement != null))
            {
                mux = ABstatement != null ? ABstatement : CDstatement;
            }
            else
            {
                if (!Flags.HasFlag(Tags.PS_COMBINEROUTPUT.PS_COMBINEROUTPUT_AB_CD_MUX))
                {
                    mux = "(" + ABstatement + " + " + CDstatement + ")";
                }
                else if (Flags.HasFlag(Tags.PS_COMBINEROUTPUT.PS_COMBINEROUTPUT_AB_CD_MUX))
                {
                    if (CombinerMuxMode.HasFlag(Tags.PS_COMBINERCOUNTFLAGS.PS_COMBINERCOUNT_MUX_MSB))
                    {
                        mux = "lerp(" + CDstatement + ", " + ABstatement + ", round(R0.a))";
                    }
                    else
                    {
                        // Reached when AB_CD_MUX is set but MUX_MSB is not, so that combination
                        // stops code generation with an exception.
                        throw new Exception();
                    }
                }
            }

            return mux;
        }

        private string CreateFinalCombinerStatement(string register, string statement)
        {
            // 56 is binary 111000, so only bits 3 to 5 of Flags select the output mapping pattern;
            // all other flag bits are ignored for the lookup.
            string outputMapping = PixelShaderJIT.OutputMappingDictionary[Flags & (Tags.PS_COMBINEROUTPUT)56];//56 is mask for mux flags

            // A null statement from a zero input pair is emitted as the literal 0.
            return register + " = " + string.Format(outputMapping, statement ?? "0") + ";";
        }

        /// <summary>
        /// Names an output register with the same C0/C1 stage suffix as the inputs, but with no
        /// "_Final" case, followed by ".a" for the alpha half or ".rgb" for the RGB half.
        /// </summary>
        private string GetRegisterString(Tags.PS_REGISTER register, bool isAlpha)
        {
            string output = PixelShaderJIT.RegisterNameDictionary[register];

            if (register == Tags.PS_REGISTER.PS_REGISTER_C0 || register == Tags.PS_REGISTER.PS_REGISTER_C1)
                output += string.Format("_{0}", Stage);

            if (isAlpha)
                output += ".a";
            else
                output += ".rgb";

            return output;
        }
    }

    /// <summary>
    /// Final combiner settings. Inputs is indexed A=0, B=1, C=2, D=3, E=4, F=5, G=6, so EmitCode
    /// needs at least seven entries.
    /// </summary>
    public class FinalCombinerOutputToken
    {
        public CombinerInputToken[] Inputs { get; private set; }
        public Tags.PS_FINALCOMBINERSETTING Flags { get; private set; }

        public FinalCombinerOutputToken(CombinerInputToken[] inputs, Tags.PS_FINALCOMBINERSETTING flags)
        {
            this.Inputs = inputs;
            this.Flags = flags;
        }

        /// <summary>
        /// Scans the inputs for references to the EF_PROD or V1R0_SUM registers and emits those
        /// temporaries first, so they are declared before the R0 statements that read them.
        /// </summary>
        public string EmitCode()
        {
            string statementCode = "";
            string[] abcdInputs = new string[3];
            bool usingPROD = false;
            bool usingSUM = false;

            // Find necessary statements to create
            for (int i = 0; i < Inputs.Length; i++)
            {
                if (Inputs[i].Register == Tags.PS_REGISTER.PS_REGISTER_EF_PROD)
                {
                    usingPROD = true;
                }
                else if (Inputs[i].Register == Tags.PS_REGISTER.PS_REGISTER_V1R0_SUM)
                {
                    usingSUM = true;
                }
            }

            // Create PROD or SUM statements if necessary
            if (usingPROD)
            {
                // E and F (indexes 4 and 5) are multiplied only when some input reads the EF
                // product; otherwise no EF_Prod variable exists.
                statementCode += "\tfloat3 EF_Prod = " + Inputs[4].EmitCode() + " * " + Inputs[5].EmitCode() + ";\n";
            }

            if (usingSUM)
            {
                // The complement flags invert V1 and R0 independently before summing; CLAMP_SUM
                // then wraps the sum in saturate.
                string registerE = Flags.HasFlag(Tags.PS_FINALCOMBINERSETTING.PS_FINALCOMBINERSETTING_COMPLEMENT_V1)
                                   ? "(1 - V1)"
                                   : "V1";
                string registerF = Flags.HasFlag(Tags.PS_FINALCOMBINERSETTING.PS_FINALCOMBINERSETTING_COMPLEMENT_R0)
                                   ? "(1 - R0)"
                                   : "R0";

                if (Flags.HasFlag(Tags.PS_FINALCOMBINERSETTING.PS_FINALCOMBINERSETTING_CLAMP_SUM))
                    statementCode += "\tfloat3 V1R0_Sum = saturate(" + registerE + " + " + registerF + ");\n";
                else
                    statementCode += "\tfloat3 V1R0_Sum = " + registerE + " + " + registerF + ";\n";
            }
            
            // Create ABCD statements
            if ((Inputs[0].Register != Tags.PS_REGISTER.PS_REGISTER_ZERO || Inputs[0].Mapping != Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY) &&
                (Inputs[1].Register != Tags.PS_REGISTER.PS_REGISTER_ZERO || Inputs[1].Mapping != Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY))
            {
                // A * B
                abcdInputs[0] = Inputs[0].EmitCode() + " * " + Inputs[1].EmitCode();
            }

            // C is tested on its own and A is not, because (1 - A) is nonzero even when A is zero;
            // the A * B term above is skipped when either factor is zero.
            if (Inputs[2].Register != Tags.PS_REGISTER.PS_REGISTER_ZERO ||
                Inputs[2].Mapping != Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY)
            {
                // (1 - A) * C
                abcdInputs[1] = "(1 - " + Inputs[0].EmitCode() + ") * " + Inputs[2].EmitCode();
            }

            if (Inputs[3].Register != Tags.PS_REGISTER.PS_REGISTER_ZERO ||
                Inputs[3].Mapping != Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY)
            {
                // + D
                abcdInputs[2] = Inputs[3].EmitCode();
            }

            // Joins the non-null terms with " + " after "R0.rgb = ". For example, with only C and
            // D nonzero the line is "R0.rgb = (1 - A) * C + D;". With no terms, no R0.rgb line is
            // emitted.
            string abcdStatement = "";

            for (int i = 0; i < 3; i++)
            {
                if (abcdInputs[i] == null)
                    continue;

                if (abcdStatement.Length == 0)
                {
                    abcdStatement += "R0.rgb = ";
                }
                else
                {
                    abcdStatement += " + ";

                }
                abcdStatement += abcdInputs[i];
            }

            if (abcdStatement.Length > 0)
                statementCode += "\t" + abcdStatement + ";\n";

            // Create G statement if necessary
            if (Inputs[6].Register != Tags.PS_REGISTER.PS_REGISTER_ZERO || Inputs[6].Mapping != Tags.PS_INPUTMAPPING.PS_INPUTMAPPING_UNSIGNED_IDENTITY)
            {
                // G sets R0.a only when it is nonzero; unlike the other lines, this one has no
                // trailing newline.
                statementCode += "\tR0.a = " + Inputs[6].EmitCode() + ";";
            }

            return statementCode;
        }
    }

    /// <summary>
    /// One variant of a combiner stage: either a general stage with RGB and alpha outputs, or the
    /// final combiner. SwitchCaseValue labels the variant when it sits inside a switch block.
    /// </summary>
    public class PixelShaderPermutationCombiner
    {
        public object SwitchCaseValue { get; private set; }
        public int StageIndex { get; private set; }

        public CombinerOutputToken RgbOutput { get; private set; }
        public CombinerOutputToken AlphaOutput { get; private set; }

        public FinalCombinerOutputToken FinalCombinerOutput { get; private set; }
        public bool IsFinalCombinerPermutation { get; private set; }

        /// <summary>
        /// A general stage; FinalCombinerOutput stays null.
        /// </summary>
        public PixelShaderPermutationCombiner(int stage, CombinerOutputToken rgbOutput, CombinerOutputToken alphaOutput,
                                              object switchCaseValue = null)
        {
            SwitchCaseValue = switchCaseValue;
            StageIndex = stage;
            RgbOutput = rgbOutput;
            AlphaOutput = alphaOutput;

            IsFinalCombinerPermutation = false;
        }

        /// <summary>
        /// The final combiner variant uses StageIndex -1 and leaves RgbOutput and AlphaOutput null,
        /// so readers check IsFinalCombinerPermutation before using either set of outputs.
        /// </summary>
        public PixelShaderPermutationCombiner(FinalCombinerOutputToken finalCombinerOutput)
        {
            SwitchCaseValue = null;
            StageIndex = -1;
            FinalCombinerOutput = finalCombinerOutput;

            IsFinalCombinerPermutation = true;
        }
    }

    /// <summary>
    /// Groups the combiner variants for one stage; when IsSwitchBlock is set, SwitchCondition holds
    /// the condition the variants are selected by, and it defaults to the empty string.
    /// </summary>
    public class PixelShaderPermutation
    {
        public bool IsSwitchBlock { get; private set; }
        public string SwitchCondition { get; private set; }
        public PixelShaderPermutationCombiner[] Permutations { get; private set; }
        public int StageIndex { get; private set; }

        public PixelShaderPermutation(PixelShaderPermutationCombiner[] permutations, int stage, bool isSwitchBlock = false,
                                      string switchCondition = "")
        {
            StageIndex = stage;
            IsSwitchBlock = isSwitchBlock;
            SwitchCondition = switchCondition;
            Permutations = permutations;
        }
    }
}
