using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// Group tags of the object groups placed in a scenario, used as the tag filter of its spawn
  /// categories. None is the empty tag of the categories that are not palettes.
  /// </summary>
  public static class TagClass
  {
    public static readonly GroupTag None = new GroupTag("");
    public static readonly GroupTag bipd = new GroupTag("bipd");
    public static readonly GroupTag bloc = new GroupTag("bloc");
    public static readonly GroupTag crea = new GroupTag("crea");
    public static readonly GroupTag ctrl = new GroupTag("ctrl");
    public static readonly GroupTag eqip = new GroupTag("eqip");
    public static readonly GroupTag lifi = new GroupTag("lifi");
    public static readonly GroupTag ligh = new GroupTag("ligh");
    public static readonly GroupTag mach = new GroupTag("mach");
    public static readonly GroupTag scen = new GroupTag("scen");
    public static readonly GroupTag ssce = new GroupTag("ssce");
    public static readonly GroupTag vehi = new GroupTag("vehi");
    public static readonly GroupTag weap = new GroupTag("weap");
  }
}
