/*
 * Collects which registers a vertex shader's tokens touch and maps some of them to readable names,
 * then renders register tokens as text using those names. TrackRegisterUse is meant to run for
 * each token first: it records unique input, output and constant indices and adds remappings for
 * inputs, named constants and temporaries r12 and r13. GetRegisterString later looks up a
 * remapping, falls back to a generic name and appends the token's component mask. The remapping
 * table and the unique sets are shared state, so the tracking order decides which names exist when
 * strings are built.
 */
using Mutation.Halo.Geometry;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.TagGroups.Tags;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT
{
    public class VertexShaderJITState
    {
        /// <summary>
        /// Maps each register type to an index-to-name table; filled by TrackRegisterUse or
        /// AddRegisterMapping.
        /// </summary>
        private Dictionary<VSRegisterType, Dictionary<int, string>> registerRemappings = new Dictionary<VSRegisterType, Dictionary<int, string>>();

        private HashSet<int> uniqueInputRegisters = new HashSet<int>();
        private HashSet<int> uniqueOutputRegisters = new HashSet<int>();
        private HashSet<int> uniqueConstantRegisters = new HashSet<int>();

        public int[] UniqueInputRegisters => this.uniqueInputRegisters.ToArray();
        public int[] UniqueOutputRegisters => this.uniqueOutputRegisters.ToArray();
        public int[] UniqueConstantRegisters => this.uniqueConstantRegisters.ToArray();
        /// <summary>
        /// Counts input indices beyond the alias table, each counted once, on its first use.
        /// </summary>
        public int AuxiliaryVertexInputCount { get; private set; }

        private compiled_shader_block[] inputRegisterMappings;
        private string[] vertexShaderConstantNames;

        public VertexShaderJITState(compiled_shader_block[] registerAliasMappings)
        {
            this.inputRegisterMappings = registerAliasMappings;
            // Enum names starting with "constant" become blank entries, which TrackRegisterUse
            // treats as unnamed. The array is indexed by constant register number.
            this.vertexShaderConstantNames = typeof(VSConstant).GetEnumNames().Select(f => f.StartsWith("constant") ? "" : f).ToArray();
        }

        public void TrackRegisterUse(VSRegisterToken token)
        {
            switch (token.Type)
            {
                case VSRegisterType.Input:
                    // HashSet.Add returns false on repeats, so the mapping is added only on first
                    // use and Dictionary.Add never sees a duplicate key.
                    if (this.uniqueInputRegisters.Add(token.Index))
                    {
                        if(token.Index < this.inputRegisterMappings.Length)
                        {
                            AddRegisterMapping(VSRegisterType.Input, token.Index, ((VertexInputRegisterAlias)this.inputRegisterMappings[token.Index].data).ToString());
                        }
                        else
                        {
                            // Inputs past the alias table are named from constant slot 192 +
                            // index. For example, input 14 looks up name 206, or falls back to
                            // c[206] when the name table is shorter.
                            if (this.vertexShaderConstantNames.Length > (192 + token.Index))
                                AddRegisterMapping(VSRegisterType.Input, token.Index, this.vertexShaderConstantNames[192 + token.Index]);
                            else
                                AddRegisterMapping(VSRegisterType.Input, token.Index, $"c[{(192 + token.Index)}]");

                            this.AuxiliaryVertexInputCount++;
                        }
                    }
                    break;

                case VSRegisterType.Constant:
                    if (this.uniqueConstantRegisters.Add(token.Index))
                    {
                        // Indexes the name table directly, so a constant index must be below its
                        // length.
                        if(this.vertexShaderConstantNames[token.Index] != "")
                        {
                            AddRegisterMapping(VSRegisterType.Constant, token.Index, this.vertexShaderConstantNames[token.Index]);
                        }
                    }
                    break;

                case VSRegisterType.ConstantRelative:
                    // Relative constants are stored with the sign bit set to keep them apart from
                    // absolute ones in the same set; relative index 5 is stored as -2147483643.
                    this.uniqueConstantRegisters.Add(int.MinValue | token.Index);
                    break;

                case VSRegisterType.Output:
                    this.uniqueOutputRegisters.Add(token.Index);
                    break;

                case VSRegisterType.Temporary:
                    if(token.Index == 12) //r12 is mapped to oPos when output is masked
                    {
                        // The null check stops a repeat use from adding a second mapping, which
                        // Dictionary.Add would reject.
                        if (this.GetRemappedRegister(VSRegisterType.Temporary, token.Index) == null)
                            AddRegisterMapping(VSRegisterType.Temporary, token.Index, "oPos");
                    }
                    else if(token.Index == 13)
                    {
                        if (this.GetRemappedRegister(VSRegisterType.Temporary, token.Index) == null)
                            AddRegisterMapping(VSRegisterType.Temporary, token.Index, "temp");
                    }
                    break;
            }
        }

        public void AddRegisterMapping(VSRegisterType registerType, int registerIndex, string remappedName)
        {
            if (!this.registerRemappings.ContainsKey(registerType))
                this.registerRemappings[registerType] = new Dictionary<int, string>();

            // Dictionary.Add throws ArgumentException if this index already has a name for this
            // type.
            this.registerRemappings[registerType].Add(registerIndex, remappedName);
        }

        /// <summary>
        /// Returns null when no name exists for the type or the index.
        /// </summary>
        public string GetRemappedRegister(VSRegisterType registerType, int registerIndex)
        {
            if (!this.registerRemappings.ContainsKey(registerType) || !this.registerRemappings[registerType].ContainsKey(registerIndex))
                return null;

            return this.registerRemappings[registerType][registerIndex];
        }

        /// <summary>
        /// Input registers have no fallback case, so an input token must be tracked first or this
        /// throws NotSupportedException. An unmapped temporary 3 gives r3 plus the mask string.
        /// </summary>
        public string GetRegisterString(VSRegisterToken token, bool includeComponentMask = true)
        {
            string str = GetRemappedRegister(token.Type, token.Index);

            if (str == null)
            {
                switch (token.Type)
                {
                    case VSRegisterType.Address:
                        str = "a0.x";
                        break;
                    case VSRegisterType.Constant:
                        str = $"c[{token.Index}]";
                        break;
                    case VSRegisterType.ConstantRelative:
                        // Relative constants print their offset from a0.x; for example, index 5
                        // gives c[a0.x + 5].
                        str = $"c[a0.x + {token.Index}]";
                        break;
                    case VSRegisterType.Output:
                        str = ((VSOutputRegister)token.Index).ToString();
                        break;
                    case VSRegisterType.Temporary:
                        str = $"r{token.Index}";
                        break;
                    default:
                        throw new NotSupportedException("Register type not supported");
                }
            }

            if (includeComponentMask)
            {
                str += token.GetComponentMaskString();
            }

            return str;
        }
    }
}
