/*
 * Runs dialog boxes, a message box nested inside a dialog, and the tag tree on an ImGui context
 * that each test creates and destroys. Frames are built and rendered but never drawn to a device.
 * Mouse input goes in through ImGui's IO events and only takes effect on the next frame, so each
 * press and release is followed by a frame. Click targets come from window positions read back
 * from ImGui and from the current style. The two nested dialog classes provide a dialog drawn from
 * another's body and one that closes itself while drawing.
 */
using System;
using System.Collections.Generic;
using GameToolsDotNet.Rendering.ImGuiUI.Controls;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using Xunit;
using NVector2 = System.Numerics.Vector2;

namespace Mutation.Halo.Tests
{
  /// <summary>
  /// ImGui keeps one current context for the process: tests that make their own run apart from the others.
  /// </summary>
  [CollectionDefinition("ImGui context", DisableParallelization = true)]
  public class ImGuiContextCollection
  {
  }

  /// <summary>
  /// Dialog boxes and the tag tree on a headless ImGui context: frames are built and rendered without a device, the mouse is fed through ImGui's IO.
  /// </summary>
  [Collection("ImGui context")]
  public class ImGuiUITests : IDisposable
  {
    /// <summary>
    /// The context made for this test instance, freed in Dispose.
    /// </summary>
    private readonly IntPtr context;

    public ImGuiUITests()
    {
      // CreateContext makes the new context current when none is, and DestroyContext clears it.
      // Together with the non-parallel collection, this gives each test a fresh context.
      context = ImGui.CreateContext();
      var io = ImGui.GetIO();
      unsafe
      {
        // A null ini file name keeps ImGui from loading or saving window layout, so window
        // positions do not carry over between tests.
        io.NativePtr->IniFilename = null;
      }
      // NewFrame needs a display size and a positive time step.
      io.DisplaySize = new NVector2(1280, 720);
      io.DeltaTime = 1.0f / 60.0f;
      // The font atlas must be built before the first NewFrame; the pixels themselves are not
      // used.
      io.Fonts.GetTexDataAsRGBA32(out IntPtr pixels, out int width, out int height);
    }

    public void Dispose()
    {
      ImGui.DestroyContext(context);
    }

    /// <summary>
    /// ImGui.Render only finalises the draw data here; nothing is sent to a GPU.
    /// </summary>
    private static void Frame(Action draw)
    {
      ImGui.NewFrame();
      draw();
      ImGui.Render();
    }

    [Fact]
    public void MessageBoxInsideADialogClickedOkClosesOnceWithOk()
    {
      var box = new ImGuiMessageBox("Saved", "The file was saved.");
      int handlerRuns = 0;
      var handlerResult = ImGuiDialogBoxResult.None;
      box.OnDialogClose = sender =>
      {
        handlerRuns++;
        handlerResult = sender.Result;
      };
      var host = new HostDialog(box);
      host.ShowDialog();
      box.ShowDialog();
      // The host draws the message box from its own body each frame.
      Action draw = () => host.DrawDialog();
      // New windows take a few frames to appear and settle their size, so three frames run before
      // anything is measured.
      for (int i = 0; i < 3; i++)
        Frame(draw);

      // The Ok button is the box's last row, centred: find the box's window by appending to it.
      NVector2 pos = default, size = default;
      Frame(() =>
      {
        draw();
        // Begin with an existing window's name appends to that window, so its position and size
        // can be read.
        ImGui.Begin("Saved");
        pos = ImGui.GetWindowPos();
        size = ImGui.GetWindowSize();
        ImGui.End();
      });
      var io = ImGui.GetIO();
      // Aims at the horizontal centre, half a frame height above the bottom padding, which is the
      // middle of the Ok button.
      io.AddMousePosEvent(pos.X + size.X / 2, pos.Y + size.Y - ImGui.GetStyle().WindowPadding.Y - ImGui.GetFrameHeight() / 2);
      Frame(draw);
      io.AddMouseButtonEvent(0, true);
      Frame(draw);
      // Pressing alone must not close the box; the button acts on release.
      Assert.Equal(0, handlerRuns);
      io.AddMouseButtonEvent(0, false);
      for (int i = 0; i < 3; i++)
        Frame(draw);

      Assert.Equal(1, handlerRuns);
      // The host sees the close once, through the child's DrawDialog returning true. The host
      // itself stays open, with no answer of its own.
      Assert.Equal(1, host.ChildClosings);
      Assert.Equal(ImGuiDialogBoxResult.OK, handlerResult);
      Assert.Equal(ImGuiDialogBoxResult.Ok, box.Result);
      Assert.False(box.IsDisplayed);
      Assert.True(host.IsDisplayed);
      Assert.Equal(ImGuiDialogBoxResult.Undefined, host.Result);
    }

    [Fact]
    public void DialogClosedFromItsBodyClosesOnce()
    {
      var dialog = new ClosingDialog();
      int handlerRuns = 0, closingFrames = 0;
      dialog.OnDialogClose = sender => handlerRuns++;
      dialog.ShowDialog();

      // The body closes the dialog in the first frame, and the later frames must not close it
      // again.
      for (int i = 0; i < 3; i++)
        Frame(() =>
        {
          if (dialog.DrawDialog())
            closingFrames++;
        });

      Assert.Equal(1, dialog.CloseCalls);
      Assert.Equal(1, handlerRuns);
      // DrawDialog returns true in exactly one frame, the one in which the dialog closed.
      Assert.Equal(1, closingFrames);
    }

    [Fact]
    public void TagTreeDoubleClickOpensFilesAndFoldsFolders()
    {
      var collection = FileNameTree<string>.BuildFileNameTree(new Dictionary<string, string> { { "weapons\\rifle.weapon", "rifle" } });
      collection.Name = "tags";
      collection.FileDatum = "collection";
      // Both the collection and its folder start expanded, so all three rows are drawn.
      collection.Expanded = true;
      collection.Nodes[0].Expanded = true;
      var tree = new ImGuiResourceSelectTree<string>();
      tree.Nodes.Add(collection);
      var opened = new List<string>();
      // Records the datum of each double-clicked node; only the file is expected to show up.
      tree.OnTreeNodeDoubleClicked += node => opened.Add(node.FileDatum);

      // Rows: the collection, the folder "weapons", the file "rifle.weapon".
      float rowPitch = 0, firstRowMiddle = 0;
      Action draw = () =>
      {
        ImGui.SetNextWindowPos(NVector2.Zero);
        ImGui.SetNextWindowSize(new NVector2(400, 300));
        ImGui.Begin("Tag Collection", ImGuiWindowFlags.NoTitleBar);
        tree.DrawControl();
        ImGui.End();
        // Row pitch and the middle of the first row are read each frame from the current font and
        // style. With no title bar, the first row sits just under the top padding.
        rowPitch = ImGui.GetTextLineHeightWithSpacing();
        firstRowMiddle = ImGui.GetStyle().WindowPadding.Y + ImGui.GetTextLineHeight() / 2;
      };
      Frame(draw);

      // The third row is the file, which opens. The second row is the folder, which the
      // double-click folds.
      DoubleClick(new NVector2(100, firstRowMiddle + 2 * rowPitch), draw);
      DoubleClick(new NVector2(100, firstRowMiddle + rowPitch), draw);

      Assert.Equal(new[] { "rifle" }, opened);
      Assert.False(collection.Nodes[0].Expanded);
      Assert.True(collection.Expanded);
    }

    [Fact]
    public void TagPickerOffersOnlyFilteredFilesAndHandsOnTheDoubleClickedOne()
    {
      var files = FileNameTree<string>.BuildFileNameTree(new Dictionary<string, string> { { "hog", "hog" }, { "rifle", "rifle" } });
      var picker = new ImGuiResourceSelectDialog<string>("Select a tag", files) { Size = new SharpDX.Vector2(400, -1) };
      picker.Filter = "rif";
      // Keeps only nodes whose data contains the filter text, so hog is hidden and rifle becomes
      // the first row.
      picker.TreeNodeFilter = (datum, children) => datum.Data != null && datum.Data.Contains(picker.Filter);
      var picked = new List<string>();
      picker.OnResourceSelected = datum => picked.Add(datum.Data);
      int closingFrames = 0;
      picker.ShowDialog();
      Action draw = () =>
      {
        if (picker.DrawDialog())
          closingFrames++;
      };
      for (int i = 0; i < 3; i++)
        Frame(draw);

      // Below the title bar and the filter box, the first row of the bordered tree region.
      NVector2 pos = default, size = default;
      Frame(() =>
      {
        draw();
        ImGui.Begin("Select a tag");
        pos = ImGui.GetWindowPos();
        size = ImGui.GetWindowSize();
        ImGui.End();
      });
      var style = ImGui.GetStyle();
      // Two frame heights cover the title bar and the filter box. The two paddings and one spacing
      // lead into the bordered region, and half a text line reaches the middle of the row.
      float firstRow = pos.Y + 2 * ImGui.GetFrameHeight() + style.ItemSpacing.Y + 2 * style.WindowPadding.Y + ImGui.GetTextLineHeight() / 2;
      DoubleClick(new NVector2(pos.X + size.X / 2, firstRow), draw);
      Frame(draw);

      Assert.Equal(new[] { "rifle" }, picked);
      Assert.Equal(ImGuiDialogBoxResult.Ok, picker.Result);
      // The picker hands on rifle once, answers Ok, and reports its closing in exactly one frame.
      Assert.Equal(1, closingFrames);
    }

    private static void DoubleClick(NVector2 position, Action draw)
    {
      var io = ImGui.GetIO();
      io.AddMousePosEvent(position.X, position.Y);
      Frame(draw);
      // The frames alternate press, release, press, release, each a sixtieth of a second apart on
      // ImGui's clock. That is well inside its double-click time, so the second press counts as a
      // double-click.
      for (int i = 0; i < 4; i++)
      {
        io.AddMouseButtonEvent(0, i % 2 == 0);
        Frame(draw);
      }
    }

    /// <summary>
    /// Draws another dialog from its body, as the settings dialog draws its "saved" box.
    /// </summary>
    private class HostDialog : ImGuiDialogBox
    {
      /// <summary>
      /// The dialog drawn inside this one's body.
      /// </summary>
      private readonly ImGuiDialogBox child;

      public HostDialog(ImGuiDialogBox child)
        : base("Host")
      {
        this.child = child;
      }

      /// <summary>
      /// Counts the frames in which the child's DrawDialog returned true.
      /// </summary>
      public int ChildClosings { get; private set; }

      protected override void DrawDialogBody()
      {
        ImGui.Text("Settings");
        if (child.DrawDialog())
          ChildClosings++;
      }
    }

    /// <summary>
    /// Answers and closes itself in its first frame, as the palette editor's Ok does.
    /// </summary>
    private class ClosingDialog : ImGuiDialogBox
    {
      public ClosingDialog()
        : base("Closing")
      {
      }

      /// <summary>
      /// Counts calls so a test can check the dialog was closed only once.
      /// </summary>
      public int CloseCalls { get; private set; }

      public override void CloseDialog()
      {
        CloseCalls++;
        base.CloseDialog();
      }

      protected override void DrawDialogBody()
      {
        // The answer is set before closing, so close handlers already see Ok.
        Result = ImGuiDialogBoxResult.Ok;
        CloseDialog();
      }
    }
  }
}
