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
  /// <summary>
  /// The editor's renderer on a hidden window and the stand-in device, made as the main window makes it; input goes in
  /// as window messages and what ImGui drew is read from its draw lists.
  /// </summary>
  [Collection("ImGui context")]
  public class EditorWindowTests : IDisposable
  {
    private const int Width = 1280;
    private const int Height = 720;

    private readonly string folder = Path.Combine(Path.GetTempPath(), "editor_" + Guid.NewGuid().ToString("N"));
    private readonly System.Windows.Forms.Control window = new System.Windows.Forms.Control();
    private readonly PrometheusUIRenderer renderer;
    private readonly string updateAddress = Config.Instance().UpdateAddress;

    public unsafe EditorWindowTests()
    {
      // the start's update check finds no server, so no update dialog comes between the test and the window
      Config.Instance().UpdateAddress = "http://127.0.0.1:1/version.json";
      renderer = new PrometheusUIRenderer(window.Handle, new Size(Width, Height),
        new RenderConfig { DebugLayerEnabled = false, UpAxis = UpAxis.Z, RightHandPerspective = true, DrawDistanceMinimum = 0.01f });
      Assert.True(renderer.InitializeGraphics());
      ImGui.GetIO().NativePtr->IniFilename = null; // no imgui.ini from the tests
    }

    public void Dispose()
    {
      renderer.Cleanup();
      window.Dispose();
      Config.Instance().UpdateAddress = updateAddress;
      if (Directory.Exists(folder))
        Directory.Delete(folder, true);
    }

    /// <summary>The rectangle of what each window drew in the last frame, by window name (for windows that are not docked).</summary>
    private static unsafe Dictionary<string, RectangleF> DrawnWindows()
    {
      var windows = new Dictionary<string, RectangleF>();
      ImDrawDataPtr drawData = ImGui.GetDrawData();
      for (int i = 0; i < drawData.CmdListsCount; i++)
      {
        ImDrawListPtr list = drawData.CmdListsRange[i];
        if (list.VtxBuffer.Size == 0)
          continue;
        float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
        for (int v = 0; v < list.VtxBuffer.Size; v++)
        {
          System.Numerics.Vector2 p = list.VtxBuffer[v].pos;
          minX = Math.Min(minX, p.X);
          minY = Math.Min(minY, p.Y);
          maxX = Math.Max(maxX, p.X);
          maxY = Math.Max(maxY, p.Y);
        }
        windows[Marshal.PtrToStringAnsi((IntPtr)list.NativePtr->_OwnerName)] = RectangleF.FromLTRB(minX, minY, maxX, maxY);
      }
      return windows;
    }

    private void Send(int message, int wParam, PointF pixel)
    {
      int lParam = ((int)Math.Round(pixel.Y) << 16) | ((int)Math.Round(pixel.X) & 0xFFFF);
      renderer.WndProcMessageUpdate(window.Handle, (WindowMessage)message, new IntPtr(wParam), new IntPtr(lParam));
    }

    private void Click(PointF pixel)
    {
      Send(0x0200, 0, pixel); // WM_MOUSEMOVE
      renderer.DrawFrame();
      Send(0x0201, 1, pixel); // WM_LBUTTONDOWN
      renderer.DrawFrame();
      Send(0x0202, 0, pixel); // WM_LBUTTONUP
      renderer.DrawFrame();
    }

    /// <summary>The middle of a main menu bar item, laid out after the items before it.</summary>
    private static PointF MenuBarItem(params string[] labels)
    {
      ImGuiStylePtr style = ImGui.GetStyle();
      float x = Math.Max(Math.Max(style.WindowPadding.X, style.ItemSpacing.X), style.DisplaySafeAreaPadding.X);
      for (int i = 0; i < labels.Length - 1; i++)
        x += ImGui.CalcTextSize(labels[i]).X + style.ItemSpacing.X;
      return new PointF(x + (ImGui.CalcTextSize(labels[labels.Length - 1]).X + style.ItemSpacing.X) / 2f, ImGui.GetFrameHeight() / 2f);
    }

    /// <summary>How many vertices the windows whose name contains the text drew in the last frame.</summary>
    private static unsafe int DrawnVertices(string name)
    {
      int count = 0;
      ImDrawDataPtr drawData = ImGui.GetDrawData();
      for (int i = 0; i < drawData.CmdListsCount; i++)
        if (Marshal.PtrToStringAnsi((IntPtr)drawData.CmdListsRange[i].NativePtr->_OwnerName).Contains(name))
          count += drawData.CmdListsRange[i].VtxBuffer.Size;
      return count;
    }

    /// <summary>
    /// Where each window stands and whether it is docked, as imgui's settings record it; a window docked by the layout
    /// but not drawn yet has no place.
    /// </summary>
    private static Dictionary<string, (RectangleF Rect, bool Docked)> WindowSettings()
    {
      var windows = new Dictionary<string, (RectangleF, bool)>();
      string name = null;
      float[] pos = null, size = null;
      bool docked = false;
      foreach (string line in (ImGui.SaveIniSettingsToMemory() + "\n[").Split('\n'))
      {
        if (line.StartsWith("["))
        {
          if (name != null)
            windows[name] = (pos == null || size == null ? RectangleF.Empty : new RectangleF(pos[0], pos[1], size[0], size[1]), docked);
          name = line.StartsWith("[Window][") ? line.Substring(9, line.Length - 10) : null;
          pos = size = null;
          docked = false;
        }
        else if (line.StartsWith("Pos="))
          pos = Array.ConvertAll(line.Substring(4).Split(','), float.Parse);
        else if (line.StartsWith("Size="))
          size = Array.ConvertAll(line.Substring(5).Split(','), float.Parse);
        else if (line.StartsWith("DockId="))
          docked = true;
      }
      return windows;
    }

    [Fact]
    public void TheFirstFramesDockTheWindowsAroundTheView()
    {
      for (int i = 0; i < 3; i++)
        renderer.DrawFrame();

      var windows = WindowSettings();
      foreach (string window in new[] { "Tag Collection", "Toolbar", "Messages", "Settings", "Spawns", "Spawn Palettes" })
        Assert.True(windows[window].Docked, window);
      RectangleF tags = windows["Tag Collection"].Rect, toolbar = windows["Toolbar"].Rect, messages = windows["Messages"].Rect;
      RectangleF settings = windows["Settings"].Rect, spawns = windows["Spawns"].Rect;

      // left fifth of what the right column leaves: the tag tree, from the menu bar down
      Assert.InRange(tags.Left, -1f, 1f);
      Assert.InRange(tags.Right, Width * 0.7875f * 0.2f - 4f, Width * 0.7875f * 0.2f + 4f);
      Assert.InRange(tags.Bottom, Height - 2f, Height + 1f);
      // beside it the toolbar on top and the messages along the bottom, with the view between them
      Assert.InRange(toolbar.Left, tags.Right - 2f, tags.Right + 4f);
      Assert.True(toolbar.Bottom < messages.Top - Height / 2);
      Assert.InRange(messages.Bottom, Height - 2f, Height + 1f);
      // the right column: settings above, spawns below
      Assert.InRange(settings.Left, Width * 0.7875f - 2f, Width * 0.7875f + 4f);
      Assert.InRange(spawns.Left, Width * 0.7875f - 2f, Width * 0.7875f + 4f);
      Assert.True(settings.Bottom <= spawns.Top + 1f);
      Assert.InRange(spawns.Bottom, Height - 2f, Height + 1f);
    }

    [Fact]
    public void ExitWithNothingUnsavedIsReadyAtOnce()
    {
      renderer.DrawFrame();

      Assert.True(renderer.PrepareForShutdown());
      Assert.True(renderer.ReadyToExit);
    }

    [Fact]
    public void ExitWithAnUnsavedTagAsksFirstAndYesSavesIt()
    {
      Directory.CreateDirectory(folder);
      var tag = (vehicle_collection_block)TagGroups.TagGroups.CreateTagInstance("vehc");
      tag.TagFilePath = "set";
      tag.spawn_time__in_seconds__0___default = 30;
      TagFile.CreateNew(folder, "set.vehicle_collection", tag).Save();
      var collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      TagCacheCollection.AddTagCache(collection);
      datum_index datum = collection[collection.IndexOf("set.vehicle_collection")].Datum;
      var opened = (vehicle_collection_block)collection.GetTagFile(datum).TagInstance;
      opened.GetTagChangeHistory().AddChange(new GenericTagChangeRecord(TagChangeSource.User, TagChangeType.GeneralFieldChange,
        () => opened.spawn_time__in_seconds__0___default, v => opened.spawn_time__in_seconds__0___default = (short)v) { NewValue = (short)45 });
      opened.spawn_time__in_seconds__0___default = 45;
      renderer.DrawFrame();

      Assert.False(renderer.PrepareForShutdown());
      Assert.False(renderer.ReadyToExit);

      renderer.DrawFrame();
      renderer.DrawFrame(); // a new window shows from its second frame
      RectangleF box = DrawnWindows()["Unsaved changes"];
      ImGuiStylePtr style = ImGui.GetStyle();
      // Yes is the first of three 80 px buttons centred on the bottom row
      float rowLeft = box.Left + (box.Width - (3 * 80f + 2 * style.ItemSpacing.X)) / 2f;
      Click(new PointF(rowLeft + 40f, box.Bottom - style.WindowPadding.Y - ImGui.GetFrameHeight() / 2f));

      Assert.True(renderer.ReadyToExit);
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
      var rain = typeof(PrometheusUIRenderer).GetField("avatarRainFall", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
      var emblems = typeof(PrometheusUIRenderer).GetField("emblemRainFall", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
      Assert.NotNull(rain.GetValue(renderer));
      Assert.NotNull(emblems.GetValue(renderer));

      // Ok is the second of two 90 px buttons centred on the bottom row
      ImGuiStylePtr style = ImGui.GetStyle();
      float left = box.Left + box.Width / 2f - (2 * 90f + style.ItemInnerSpacing.X) / 2f + 90f + style.ItemSpacing.X;
      Click(new PointF(left + 45f, box.Top + box.Height - 40f + 1f + style.ItemSpacing.Y + ImGui.GetFrameHeight() / 2f));
      renderer.DrawFrame();

      Assert.False(DrawnWindows().ContainsKey("About Prometheus"));
      Assert.Null(rain.GetValue(renderer));
      Assert.Null(emblems.GetValue(renderer));
    }

    [Fact]
    public void MessagesShowTheLogAndTheContextMenuHidesALevel()
    {
      Mutation.Halo.Debugging.DebugLog.WriteLine(Mutation.Halo.Debugging.DebugLogLevel.Warning, "a warning to hide");
      for (int i = 0; i < 3; i++)
        renderer.DrawFrame();
      int shown = DrawnVertices("output_log_text");
      RectangleF messages = WindowSettings()["Messages"].Rect;
      var inside = new PointF(messages.Left + messages.Width / 2f, messages.Top + messages.Height / 2f);

      Send(0x0200, 0, inside); // WM_MOUSEMOVE
      renderer.DrawFrame();
      Send(0x0204, 2, inside); // WM_RBUTTONDOWN
      renderer.DrawFrame();
      Send(0x0205, 0, inside); // WM_RBUTTONUP
      renderer.DrawFrame();
      renderer.DrawFrame();
      // the popup lists Info, then Warnings one row down
      RectangleF popup = DrawnWindows().First(w => w.Key.StartsWith("##Popup")).Value;
      ImGuiStylePtr style = ImGui.GetStyle();
      Click(new PointF(popup.Left + style.WindowPadding.X + 20f, popup.Top + style.WindowPadding.Y + ImGui.GetFontSize() * 1.5f + style.ItemSpacing.Y));
      renderer.DrawFrame();

      Assert.True(shown > 0);
      Assert.True(DrawnVertices("output_log_text") < shown);
    }
  }
}
