/*
 * Holds static tables of external globals and function definitions, plus two string-to-integer
 * lookup dictionaries, in one partial class.
 */
using Mutation.Halo.TagGroups.Code.Scripting;
using Mutation.Halo.TagGroups.Tags;
using System.Collections.Generic;

namespace Mutation.Halo.TagGroups.Code.Scripting
{
    public partial class ScriptingMcc
    {
        public static readonly hs_external_global[] hs_external_globals;
        public static readonly hs_function_definition[] hs_function_table;

        /// <summary>
        /// Readonly fixes only the field's reference, so entries in this dictionary can still be
        /// added or changed.
        /// </summary>
        public static readonly Dictionary<string, int> MccToXboxExternalVariableLookupDictionary;

        public static readonly Dictionary<string, int> MccToXboxFunctionLookupDictionary;

    }
}
