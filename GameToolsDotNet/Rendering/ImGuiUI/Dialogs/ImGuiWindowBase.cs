using System;
using ImGuiNET;
using SharpDX;
using NVector2 = System.Numerics.Vector2;

namespace GameToolsDotNet.Rendering.ImGuiUI.Dialogs
{
  /// <summary>
  /// A window with a close button that its owner draws every frame until DrawWindow reports it closed.
  /// The ImGui name is "Title###id", so the title may change while the window keeps its place and size.
  /// </summary>
  public abstract class ImGuiWindowBase
  {
    private readonly string id;

    /// <summary>
    /// Initializes a new instance of the <see cref="ImGuiWindowBase" /> class.
    /// </summary>
    /// <param name="id">The id that keeps the window's state.</param>
    /// <param name="title">The title shown.</param>
    protected ImGuiWindowBase(string id, string title)
    {
      this.id = id;
      Title = title;
    }

    public string Title { get; set; }

    public bool IsOpen { get; set; } = true;

    /// <summary>
    /// Gets or sets the size the window takes when first shown; a component of -1 fits that side to the content.
    /// </summary>
    public Vector2 Size { get; set; } = new Vector2(-1, -1);

    /// <summary>
    /// Gets or sets whether the window's place and size are left out of the saved ImGui settings.
    /// </summary>
    public bool IgnoreSavedSettings { get; set; } = true;

    /// <summary>
    /// Draws the window while it is open.
    /// </summary>
    /// <returns>false once the window is closed.</returns>
    public bool DrawWindow()
    {
      DrawWindowEarly();
      if (!IsOpen)
        return false;

      bool open = true;
      ImGui.SetNextWindowSize(new NVector2(Math.Max(Size.X, 0), Math.Max(Size.Y, 0)), ImGuiCond.FirstUseEver);
      if (ImGui.Begin($"{Title}###{id}", ref open, IgnoreSavedSettings ? ImGuiWindowFlags.NoSavedSettings : ImGuiWindowFlags.None))
        DrawWindowBody();
      ImGui.End();

      if (!open)
        IsOpen = false;

      return IsOpen;
    }

    /// <summary>
    /// Runs every frame before the window begins (e.g. to update the title).
    /// </summary>
    protected virtual void DrawWindowEarly()
    {
    }

    /// <summary>
    /// Draws the window's contents.
    /// </summary>
    protected abstract void DrawWindowBody();
  }
}
