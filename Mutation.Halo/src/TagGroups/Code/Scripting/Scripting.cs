/*
 * Exposes the scripting external globals and function table as shared static arrays, and checks
 * whether a script value type is accepted.
 */
using Mutation.Halo.TagGroups.Tags;
using static Mutation.Halo.TagGroups.Tags.hs_globals_block;


namespace Mutation.Halo.TagGroups.Code.Scripting
{
    public partial class Scripting
    {
        public static readonly hs_external_global[] hs_external_globals = HaloEnums.HsExternalGlobals;
        public static readonly hs_function_definition[] hs_function_table = ScriptingFunctions.hs_function_table;

        public static bool HsTypeValid(e_type type)
        {
            // Accepts special_form, unparsed, or any value from 4 through 61; for example, 62 is
            // rejected unless it equals one of those two named types.
            return type == e_type.special_form
                || type == e_type.unparsed
                || (short)type >= 4 && (short)type < 62;
        }
    }
}
