/*
 * A heading with explanatory text shown by the tag editor. It takes no space in any file.
 */
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_explanation)]
  public class Explanation
  {
    public const int kSizeOf = 0;

    public string Name { get; private set; }
    public string Explaination { get; private set; }

    public Explanation()
      : this("", "")
    {
    }

    public Explanation(string name, string explanation)
    {
      Name = name ?? "";
      Explaination = explanation ?? "";
    }
  }
}
