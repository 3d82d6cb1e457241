namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// Script syntax node types as the scenario compares them with syntax_datum_block.type (a
  /// short). String nodes hold a string_id constant whose text is turned into a string id on
  /// compile.
  /// </summary>
  public static class e_syntax_datum_type
  {
    public const short String = (short)hs_globals_block.e_type.string_id;
  }
}
