/*
 * Drives the editor's main window through a test harness and checks where the docked windows land,
 * how exit works, and what the About box and the Messages log do. Frames are drawn and the mouse
 * is clicked or sent as window messages. Each test draws at least one frame before it measures or
 * clicks anything, so the UI exists first. Click targets are worked out from ImGui's current
 * style, so they follow changes in padding or spacing. The class joins the non-parallel "ImGui
 * context" collection because its tests share that context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Prometheus;
using Prometheus.Rendering;
using Xunit;

namespace Mutation.Halo.Tests
{
  /// <summary>The main window's jobs: layout, exit, About, Messages.</summary>
  [Collection("ImGui context")]
  public class EditorWindowTests : EditorHarness
  {
    [Fact]
    public void TheFirstFramesDockTheWindowsAroundTheView()
    {
      // Docking is laid out over the first frames, so three frames are drawn before the saved
      // window rectangles are read.
      for (int i = 0; i < 3; i++)
        renderer.DrawFrame();

      var windows = WindowSettings();
      foreach (string window in new[] { "Tag Collection", "Toolbar", "Messages", "Settings", "Spawns", "Spawn Palettes" })
        Assert.True(windows[window].Docked, window);
      RectangleF tags = windows["Tag Collection"].Rect, toolbar = windows["Toolbar"].Rect, messages = windows["Messages"].Rect;
      RectangleF settings = windows["Settings"].Rect, spawns = windows["Spawns"].Rect;

      // left fifth of what the right column leaves: the tag tree, from the menu bar down
      Assert.InRange(tags.Left, -1f, 1f);
      // The right column takes everything beyond 0.7875 of the width, and the tag tree takes a
      // fifth of the rest. For a width of 1280 the column starts at 1008 and the tree ends near
      // 201.6, within 4 px either way.
      Assert.InRange(tags.Right, Width * 0.7875f * 0.2f - 4f, Width * 0.7875f * 0.2f + 4f);
      Assert.InRange(tags.Bottom, Height - 2f, Height + 1f);
      // beside it the toolbar on top and the messages along the bottom, with the view between them
      Assert.InRange(toolbar.Left, tags.Right - 2f, tags.Right + 4f);
      // The gap between the toolbar's bottom and the top of Messages must be more than half the
      // window height, which leaves that much room for the view.
      Assert.True(toolbar.Bottom < messages.Top - Height / 2);
      Assert.InRange(messages.Bottom, Height - 2f, Height + 1f);
      // the right column: settings above, spawns below
      Assert.InRange(settings.Left, Width * 0.7875f - 2f, Width * 0.7875f + 4f);
      Assert.InRange(spawns.Left, Width * 0.7875f - 2f, Width * 0.7875f + 4f);
      // Settings must end no more than 1 px below the top of Spawns.
      Assert.True(settings.Bottom <= spawns.Top + 1f);
      Assert.InRange(spawns.Bottom, Height - 2f, Height + 1f);
    }

    [Fact]
    public void ExitWithNothingUnsavedIsReadyAtOnce()
    {
      renderer.DrawFrame();

      // With no unsaved tags, PrepareForShutdown returns true and ReadyToExit is already set in
      // the same call, without another frame.
      Assert.True(renderer.PrepareForShutdown());
      Assert.True(renderer.ReadyToExit);
    }

    [Fact]
    public void ExitWithAnUnsavedTagAsksFirstAndYesSavesIt()
    {
      Directory.CreateDirectory(folder);
      // The tag is saved at 30 and then loaded back through a collection registered with the tag
      // cache, so the editor sees it as an opened tag.
      var tag = (vehicle_collection_block)TagGroups.TagGroups.CreateTagInstance("vehc");
      tag.TagFilePath = "set";
      tag.spawn_time__in_seconds__0___default = 30;
      TagFile.CreateNew(folder, "set.vehicle_collection", tag).Save();
      var collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      TagCacheCollection.AddTagCache(collection);
      datum_index datum = collection[collection.IndexOf("set.vehicle_collection")].Datum;
      var opened = (vehicle_collection_block)collection.GetTagFile(datum).TagInstance;
      // The change record carries a getter, a setter and NewValue 45, and the field is then
      // written to match. Together they leave one unsaved tag, which the failing
      // PrepareForShutdown below relies on.
      opened.GetTagChangeHistory().AddChange(new GenericTagChangeRecord(TagChangeSource.User, TagChangeType.GeneralFieldChange,
        () => opened.spawn_time__in_seconds__0___default, v => opened.spawn_time__in_seconds__0___default = (short)v) { NewValue = (short)45 });
      opened.spawn_time__in_seconds__0___default = 45;
      renderer.DrawFrame();

      // An unsaved tag holds the exit back: both calls stay false until the user answers.
      Assert.False(renderer.PrepareForShutdown());
      Assert.False(renderer.ReadyToExit);

      renderer.DrawFrame();
      renderer.DrawFrame(); // a new window shows from its second frame
      RectangleF box = DrawnWindows()["Unsaved changes"];
      ImGuiStylePtr style = ImGui.GetStyle();
      // Yes is the first of three 80 px buttons centred on the bottom row
      float rowLeft = box.Left + (box.Width - (3 * 80f + 2 * style.ItemSpacing.X)) / 2f;
      // With an ItemSpacing.X of 8 the row is 256 px wide, so in a 400 px box it starts 72 px in.
      // The click lands 40 px further on, at the middle of Yes, and half a frame height above the
      // bottom padding.
      Click(new PointF(rowLeft + 40f, box.Bottom - style.WindowPadding.Y - ImGui.GetFrameHeight() / 2f));

      Assert.True(renderer.ReadyToExit);
      // Answering Yes saves the tag: no unsaved tags remain, and the file read back holds 45
      // instead of the 30 first saved.
      Assert.Equal(0, collection.TagModificationCache.UnsavedTagCount);
      var saved = (vehicle_collection_block)TagFile.ReadFromFile(folder, "set.vehicle_collection").TagInstance;
      Assert.Equal(45, saved.spawn_time__in_seconds__0___default);
    }

    [Fact]
    public void AboutOpensWithItsTwoRainEffectsAndOkClosesIt()
    {
      renderer.DrawFrame();
      Click(MenuBarItem("File", "View", "About"));
      renderer.DrawFrame();
      RectangleF box = DrawnWindows()["About Prometheus"];
      // The two rain effects are private fields read by reflection. Both must exist while the box
      // is open and be null again once Ok closes it.
      var rain = typeof(PrometheusUIRenderer).GetField("avatarRainFall", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
      var emblems = typeof(PrometheusUIRenderer).GetField("emblemRainFall", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
      Assert.NotNull(rain.GetValue(renderer));
      Assert.NotNull(emblems.GetValue(renderer));

      // Ok is the second of two 90 px buttons centred on the bottom row
      ImGuiStylePtr style = ImGui.GetStyle();
      // The centre minus half of two buttons and their inner spacing gives the first button's left
      // edge. Adding 90 plus ItemSpacing.X reaches the second button, and the next line adds 45 to
      // hit its middle.
      float left = box.Left + box.Width / 2f - (2 * 90f + style.ItemInnerSpacing.X) / 2f + 90f + style.ItemSpacing.X;
      // The height is measured from the box's bottom edge using the style's spacing and frame
      // height, so it follows the style.
      Click(new PointF(left + 45f, box.Top + box.Height - 40f + 1f + style.ItemSpacing.Y + ImGui.GetFrameHeight() / 2f));
      renderer.DrawFrame();

      Assert.False(DrawnWindows().ContainsKey("About Prometheus"));
      Assert.Null(rain.GetValue(renderer));
      Assert.Null(emblems.GetValue(renderer));
    }

    [Fact]
    public void MessagesShowTheLogAndTheContextMenuHidesALevel()
    {
      // Writing a warning before the first frame gives the log a line that hiding the Warning
      // level must take away.
      Mutation.Halo.Debugging.DebugLog.WriteLine(Mutation.Halo.Debugging.DebugLogLevel.Warning, "a warning to hide");
      for (int i = 0; i < 3; i++)
        renderer.DrawFrame();
      // Counts the vertices drawn for the log text, so fewer after the click means less text is
      // shown.
      int shown = DrawnVertices("output_log_text");
      RectangleF messages = WindowSettings()["Messages"].Rect;
      var inside = new PointF(messages.Left + messages.Width / 2f, messages.Top + messages.Height / 2f);

      Send(0x0200, 0, inside); // WM_MOUSEMOVE
      renderer.DrawFrame();
      // wParam 2 is MK_RBUTTON, the right button held down. The earlier move put the mouse over
      // the window, and each message is followed by a frame so ImGui sees it.
      Send(0x0204, 2, inside); // WM_RBUTTONDOWN
      renderer.DrawFrame();
      Send(0x0205, 0, inside); // WM_RBUTTONUP
      renderer.DrawFrame();
      renderer.DrawFrame();
      // the popup lists Info, then Warnings one row down
      RectangleF popup = DrawnWindows().First(w => w.Key.StartsWith("##Popup")).Value;
      ImGuiStylePtr style = ImGui.GetStyle();
      // Aims a line and a half of font height plus one item spacing below the padding, which is
      // the Warnings row, at 20 px from the left padding.
      Click(new PointF(popup.Left + style.WindowPadding.X + 20f, popup.Top + style.WindowPadding.Y + ImGui.GetFontSize() * 1.5f + style.ItemSpacing.Y));
      renderer.DrawFrame();

      Assert.True(shown > 0);
      Assert.True(DrawnVertices("output_log_text") < shown);
    }
  }
}
