/*
 * A reference to another tag: its group and its handle in the owner's tag table. A new
 * reference points at nothing.
 */
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_tag_reference)]
  public class TagReference
  {
    public const int kSizeOf = 8;

    public GroupTag GroupTag { get; set; }

    public datum_index Datum { get; set; }

    /// <summary>
    /// The group the field may point at, from its TagReference attribute.
    /// </summary>
    public GroupTag AllowedGroupTag { get; set; }

    public TagReference()
      : this((GroupTag)uint.MaxValue, datum_index.None)
    {
    }

    public TagReference(GroupTag groupTag, datum_index datum)
    {
      GroupTag = groupTag;
      Datum = datum;
    }
  }
}
