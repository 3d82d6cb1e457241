using Mutation.Halo.UI.Cache;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
  /// <summary>
  /// Draws the widget of one tag field of the given block element; true when the user changed the value.
  /// </summary>
  public delegate bool DrawUIFieldType(TagEditorField field, object owner);
}
