/*
 * How the tag editor shows a field or an enum option: flags, display name, units, tooltip and
 * a hex field colour. Missing strings are empty, never null.
 */
using System;

namespace Mutation.Halo.TagGroups.Attributes
{
  [AttributeUsage(AttributeTargets.Field, Inherited = false)]
  public class EditorMarkUpAttribute : Attribute
  {
    public EditorMarkUpFlags Flags { get; private set; }
    public string DisplayName { get; private set; }
    public string UnitsSpecifier { get; private set; }
    public string ToolTipText { get; private set; }
    public string FieldColor { get; private set; }

    public EditorMarkUpAttribute(EditorMarkUpFlags flags, string name = "", string units = "", string tooltip = "", string fieldColor = "")
    {
      Flags = flags;
      DisplayName = name ?? "";
      UnitsSpecifier = units ?? "";
      ToolTipText = tooltip ?? "";
      FieldColor = fieldColor ?? "";
    }

    public EditorMarkUpAttribute(string name, string units = "", string tooltip = "")
      : this(EditorMarkUpFlags.None, name, units, tooltip)
    {
    }
  }
}
