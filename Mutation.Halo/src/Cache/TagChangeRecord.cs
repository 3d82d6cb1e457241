/*
 * Base of every undoable edit kept by TagChangeHistory: where the edit came from, what kind it is,
 * a text for the user, and the three steps the history replays.
 */
namespace Mutation.Halo.Cache
{
  public abstract class TagChangeRecord
  {
    public TagChangeSource Source { get; protected set; }

    public TagChangeType Type { get; protected set; }

    public string ChangeInfo { get; set; }

    protected TagChangeRecord(TagChangeSource source, TagChangeType type)
    {
      Source = source;
      Type = type;
    }

    public abstract void Undo(TagChangeHistory recordOwner);

    public abstract void Redo(TagChangeHistory recordOwner);

    public abstract TagChangeRecord CreateRevertChange(TagChangeHistory recordOwner);
  }
}
