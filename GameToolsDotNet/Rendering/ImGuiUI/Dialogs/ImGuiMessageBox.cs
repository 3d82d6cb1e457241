using System;
using System.Collections.Generic;
using ImGuiNET;
using NVector2 = System.Numerics.Vector2;

namespace GameToolsDotNet.Rendering.ImGuiUI.Dialogs
{
  /// <summary>
  /// A dialog box that shows a message and the buttons its options name; each button closes it with the matching result.
  /// </summary>
  public class ImGuiMessageBox : ImGuiDialogBox
  {
    private const float ButtonWidth = 80.0f;

    private static readonly Dictionary<ImGuiMessageBoxOptions, (string Label, ImGuiDialogBoxResult Result)[]> Buttons =
      new Dictionary<ImGuiMessageBoxOptions, (string, ImGuiDialogBoxResult)[]>
      {
        { ImGuiMessageBoxOptions.None, new (string, ImGuiDialogBoxResult)[0] },
        { ImGuiMessageBoxOptions.Ok, new[] { ("Ok", ImGuiDialogBoxResult.Ok) } },
        { ImGuiMessageBoxOptions.OkCancel, new[] { ("Ok", ImGuiDialogBoxResult.Ok), ("Cancel", ImGuiDialogBoxResult.Cancel) } },
        { ImGuiMessageBoxOptions.YesNo, new[] { ("Yes", ImGuiDialogBoxResult.Yes), ("No", ImGuiDialogBoxResult.No) } },
        { ImGuiMessageBoxOptions.YesNoCancel, new[] { ("Yes", ImGuiDialogBoxResult.Yes), ("No", ImGuiDialogBoxResult.No), ("Cancel", ImGuiDialogBoxResult.Cancel) } }
      };

    private readonly string message;
    private readonly ImGuiMessageBoxOptions options;

    /// <summary>
    /// Initializes a new instance of the <see cref="ImGuiMessageBox" /> class.
    /// </summary>
    /// <param name="title">The window title.</param>
    /// <param name="message">The message text.</param>
    /// <param name="options">The buttons to show; an Ok button unless told otherwise.</param>
    public ImGuiMessageBox(string title, string message, ImGuiMessageBoxOptions options = ImGuiMessageBoxOptions.Ok)
      : base(title)
    {
      this.message = message;
      this.options = options;
    }

    /// <summary>
    /// Gets or sets whether the message is centred in the window.
    /// </summary>
    public bool CenterCaption { get; set; }

    protected override void DrawDialogBody()
    {
      if (CenterCaption)
        CenterNextItem(ImGui.CalcTextSize(message).X);

      // A fixed width wraps long lines; a fitted window grows to the text instead. The text is not a format string.
      ImGui.PushTextWrapPos(Size.X > 0 ? 0.0f : -1.0f);
      ImGui.TextUnformatted(message);
      ImGui.PopTextWrapPos();

      var buttons = Buttons[options];
      if (buttons.Length == 0)
        return;

      ImGui.Spacing();
      float rowWidth = buttons.Length * ButtonWidth + (buttons.Length - 1) * ImGui.GetStyle().ItemSpacing.X;
      CenterNextItem(rowWidth);
      for (int i = 0; i < buttons.Length; i++)
      {
        if (i > 0)
          ImGui.SameLine();

        if (ImGui.Button(buttons[i].Label, new NVector2(ButtonWidth, 0)))
          Result = buttons[i].Result;
      }
    }

    private static void CenterNextItem(float width)
    {
      ImGui.SetCursorPosX(Math.Max(ImGui.GetStyle().WindowPadding.X, (ImGui.GetWindowSize().X - width) / 2.0f));
    }
  }
}
