/*
 * The engine's script function table and external globals table, which Scripting exposes. Both are
 * game data that is not here, so both tables are empty (see the README): script compilation then
 * finds no engine function or global by name.
 */
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Code.Scripting
{
    public static class ScriptingFunctions
    {
        public static readonly hs_function_definition[] hs_function_table = new hs_function_definition[0];
    }

    public static class HaloEnums
    {
        public static readonly hs_external_global[] HsExternalGlobals = new hs_external_global[0];
    }
}
