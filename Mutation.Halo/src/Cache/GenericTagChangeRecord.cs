/*
 * A change of one field value, replayed through the setter it was made with: Undo writes the old
 * value back, Redo the new one. The old value starts as what the getter reads when the record is
 * made.
 */
using System;

namespace Mutation.Halo.Cache
{
  public class GenericTagChangeRecord : TagChangeRecord
  {
    public object OldValue { get; set; }

    public object NewValue { get; set; }

    protected Func<object> getValue;
    protected Action<object> setValue;

    public GenericTagChangeRecord(TagChangeSource source, TagChangeType type, Func<object> getValue, Action<object> setValue)
      : base(source, type)
    {
      this.getValue = getValue;
      this.setValue = setValue;
      OldValue = getValue();
    }

    public override void Undo(TagChangeHistory recordOwner)
    {
      setValue(OldValue);
    }

    public override void Redo(TagChangeHistory recordOwner)
    {
      setValue(NewValue);
    }

    public override TagChangeRecord CreateRevertChange(TagChangeHistory recordOwner)
    {
      return new GenericTagChangeRecord(Source, Type, getValue, setValue)
      {
        ChangeInfo = ChangeInfo,
        OldValue = NewValue,
        NewValue = OldValue
      };
    }
  }
}
