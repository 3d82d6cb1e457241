using System;
using ImGuiNET;
using SharpDX;
using NVector2 = System.Numerics.Vector2;

namespace GameToolsDotNet.Rendering.ImGuiUI.Dialogs
{
  /// <summary>
  /// A dialog box drawn as an ordinary ImGui window (not a popup), so that several can be open at once and one can be drawn
  /// from inside another's body. Its owner calls ShowDialog once and DrawDialog every frame; setting Result closes it.
  /// </summary>
  public abstract class ImGuiDialogBox
  {
    /// <summary>
    /// Called once when the dialog closes; the sender's Result holds the answer.
    /// </summary>
    public delegate void OnDialogCloseHandler(ImGuiDialogBox sender);

    private readonly string title;

    /// <summary>
    /// Initializes a new instance of the <see cref="ImGuiDialogBox" /> class.
    /// </summary>
    /// <param name="title">The window title, used as the ImGui window name as it is.</param>
    protected ImGuiDialogBox(string title)
    {
      this.title = title;
    }

    public OnDialogCloseHandler OnDialogClose { get; set; }

    /// <summary>
    /// Gets or sets the answer; any value but None closes the dialog at the end of the DrawDialog call that sees it.
    /// </summary>
    public ImGuiDialogBoxResult Result { get; set; } = ImGuiDialogBoxResult.None;

    public bool IsDisplayed { get; private set; }

    /// <summary>
    /// Gets or sets the window size; a component of -1 fits that side to the content.
    /// </summary>
    public Vector2 Size { get; set; } = new Vector2(-1, -1);

    public Vector2 MinimumSize { get; set; }

    public bool AllowResize { get; set; }

    /// <summary>
    /// Gets or sets whether the window keeps its Size every frame (fitting the -1 sides to the content) instead of taking it only when it appears.
    /// </summary>
    public bool AutoResize { get; set; } = true;

    public bool AllowMove { get; set; } = true;

    public bool ShowTitle { get; set; } = true;

    /// <summary>
    /// Marks the dialog displayed; the next DrawDialog call opens its window. A result it already has is kept.
    /// </summary>
    public virtual void ShowDialog()
    {
      IsDisplayed = true;
    }

    /// <summary>
    /// Hides the dialog.
    /// </summary>
    public virtual void CloseDialog()
    {
      IsDisplayed = false;
    }

    /// <summary>
    /// Draws the dialog while it is displayed.
    /// </summary>
    /// <returns>true on the one call in which the dialog closed (after its OnDialogClose handler ran), otherwise false.</returns>
    public bool DrawDialog()
    {
      if (!IsDisplayed)
        return false;

      ImGuiWindowFlags flags = ImGuiWindowFlags.NoCollapse | ImGuiWindowFlags.NoDocking | ImGuiWindowFlags.NoSavedSettings;
      if (!AllowResize)
        flags |= ImGuiWindowFlags.NoResize;
      if (!AllowMove)
        flags |= ImGuiWindowFlags.NoMove;
      if (!ShowTitle)
        flags |= ImGuiWindowFlags.NoTitleBar;

      ImGui.SetNextWindowPos(ImGui.GetMainViewport().GetCenter(), ImGuiCond.Appearing, new NVector2(0.5f, 0.5f));
      ImGui.SetNextWindowSize(new NVector2(Math.Max(Size.X, 0), Math.Max(Size.Y, 0)), AutoResize ? ImGuiCond.Always : ImGuiCond.Appearing);
      if (MinimumSize.X > 0 || MinimumSize.Y > 0)
        ImGui.SetNextWindowSizeConstraints(new NVector2(MinimumSize.X, MinimumSize.Y), new NVector2(float.MaxValue, float.MaxValue));

      if (ImGui.Begin(title, flags))
        DrawDialogBody();
      ImGui.End();

      if (IsDisplayed && Result == ImGuiDialogBoxResult.None)
        return false;

      // The body set a result, or closed the dialog itself.
      if (IsDisplayed)
        CloseDialog();

      OnDialogClose?.Invoke(this);
      return true;
    }

    /// <summary>
    /// Draws the dialog's contents, between the window's Begin and End.
    /// </summary>
    protected abstract void DrawDialogBody();
  }
}
