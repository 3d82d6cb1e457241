/*
 * Walks an ordered array of tag fields, with the filters it was made with:
 * for (; iterator.HasNext(); iterator++) { ... iterator.CurrentField ... }
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Serialization
{
  /// <summary>
  /// The iterator holds only a position into the array it is given. The version and flag properties
  /// are stored for callers; the iterator itself does not apply them. Walking changes this
  /// instance, so one iterator cannot serve two walks at once, and Reset rewinds it.
  /// </summary>
  public class TagFieldIterator<T>
  {
    private readonly T[] fields;
    private int position;

    public EngineVersion EngineVersion { get; private set; }
    public int FieldSetVersion { get; private set; }
    public EditorMarkUpFlags ContainsEditorFlags { get; private set; }
    public EditorMarkUpFlags ExcludesEditorFlags { get; private set; }
    public TagFieldFlags ContainsFieldFlags { get; private set; }
    public TagFieldFlags ExcludesFieldFlags { get; private set; }

    public TagFieldIterator(T[] fields, EngineVersion engineVersion, int fieldSetVersion, EditorMarkUpFlags containsEditorFlags, EditorMarkUpFlags excludesEditorFlags, TagFieldFlags containsFieldFlags, TagFieldFlags excludesFieldFlags)
    {
      this.fields = fields;
      EngineVersion = engineVersion;
      FieldSetVersion = fieldSetVersion;
      ContainsEditorFlags = containsEditorFlags;
      ExcludesEditorFlags = excludesEditorFlags;
      ContainsFieldFlags = containsFieldFlags;
      ExcludesFieldFlags = excludesFieldFlags;
    }

    /// <summary>
    /// The field at the current position; valid while HasNext() is true.
    /// </summary>
    public T CurrentField
    {
      // Reading past the end throws IndexOutOfRangeException from the array index.
      get { return fields[position]; }
    }

    public bool HasNext()
    {
      return position < fields.Length;
    }

    public void Reset()
    {
      position = 0;
    }

    /// <summary>
    /// This advances the same instance and returns it, so iterator++ in a for header moves the
    /// shared object rather than a copy.
    /// </summary>
    public static TagFieldIterator<T> operator ++(TagFieldIterator<T> iterator)
    {
      iterator.position++;
      return iterator;
    }
  }
}
