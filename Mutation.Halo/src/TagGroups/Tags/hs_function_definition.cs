/*
 * Entries of the script function and external global tables that script compilation checks
 * syntax nodes against: a function's name, return type, parameter count and flags (bit 1 means
 * any argument count matches), and a global's type.
 */
namespace Mutation.Halo.TagGroups.Tags
{
  public class hs_function_definition
  {
    public string name;
    public hs_globals_block.e_type return_type;
    public int unknown;
    public short parameter_count;
  }

  public class hs_external_global
  {
    public hs_globals_block.e_type type;
  }
}
