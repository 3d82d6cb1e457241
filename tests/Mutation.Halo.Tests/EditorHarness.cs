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
  public abstract class EditorHarness : IDisposable
  {
    protected const int Width = 1280;
    protected const int Height = 720;

    protected readonly string folder = Path.Combine(Path.GetTempPath(), "editor_" + Guid.NewGuid().ToString("N"));
    protected readonly System.Windows.Forms.Control window = new System.Windows.Forms.Control();
    protected readonly PrometheusUIRenderer renderer;
    protected readonly string updateAddress = Config.Instance().UpdateAddress;

    protected unsafe EditorHarness()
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
    internal static unsafe Dictionary<string, RectangleF> DrawnWindows()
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

    protected void Send(int message, int wParam, PointF pixel)
    {
      int lParam = ((int)Math.Round(pixel.Y) << 16) | ((int)Math.Round(pixel.X) & 0xFFFF);
      renderer.WndProcMessageUpdate(window.Handle, (WindowMessage)message, new IntPtr(wParam), new IntPtr(lParam));
    }

    protected void Click(PointF pixel)
    {
      Send(0x0200, 0, pixel); // WM_MOUSEMOVE
      renderer.DrawFrame();
      Send(0x0201, 1, pixel); // WM_LBUTTONDOWN
      renderer.DrawFrame();
      Send(0x0202, 0, pixel); // WM_LBUTTONUP
      renderer.DrawFrame();
    }

    /// <summary>A double click as the window sends it: the second press comes as WM_LBUTTONDBLCLK.</summary>
    protected void DoubleClick(PointF pixel)
    {
      Click(pixel);
      Send(0x0203, 1, pixel); // WM_LBUTTONDBLCLK
      renderer.DrawFrame();
      Send(0x0202, 0, pixel); // WM_LBUTTONUP
      renderer.DrawFrame();
    }

    /// <summary>The middle of a main menu bar item, laid out after the items before it.</summary>
    protected static PointF MenuBarItem(params string[] labels)
    {
      ImGuiStylePtr style = ImGui.GetStyle();
      float x = Math.Max(Math.Max(style.WindowPadding.X, style.ItemSpacing.X), style.DisplaySafeAreaPadding.X);
      for (int i = 0; i < labels.Length - 1; i++)
        x += ImGui.CalcTextSize(labels[i]).X + style.ItemSpacing.X;
      return new PointF(x + (ImGui.CalcTextSize(labels[labels.Length - 1]).X + style.ItemSpacing.X) / 2f, ImGui.GetFrameHeight() / 2f);
    }

    /// <summary>How many vertices the windows whose name contains the text drew in the last frame.</summary>
    protected static unsafe int DrawnVertices(string name)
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
    protected static Dictionary<string, (RectangleF Rect, bool Docked)> WindowSettings()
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

    /// <summary>
    /// Where the last frame drew the text: the glyph quads of its characters in a row, matched by their place in the font
    /// atlas. Empty when it was not drawn.
    /// </summary>
    internal static unsafe RectangleF Find(string text)
    {
      ImFontPtr font = ImGui.GetIO().Fonts.Fonts[0];
      // the glyph's native layout: one word of bits, the advance, X0 Y0 X1 Y1, then U0 V0 U1 V1
      IntPtr[] glyphs = text.Where(c => c != ' ').Select(c => (IntPtr)((float*)font.FindGlyph(c).NativePtr + 6)).ToArray();
      ImDrawDataPtr drawData = ImGui.GetDrawData();
      for (int l = drawData.CmdListsCount - 1; l >= 0; l--)
      {
        var vertices = drawData.CmdListsRange[l].VtxBuffer;
        for (int v = 0; v + 4 * glyphs.Length <= vertices.Size; v++)
        {
          int g = 0;
          while (g < glyphs.Length && vertices[v + 4 * g].uv == *(System.Numerics.Vector2*)glyphs[g] &&
            vertices[v + 4 * g + 2].uv == *((System.Numerics.Vector2*)glyphs[g] + 1))
            g++;
          if (g == glyphs.Length)
          {
            System.Numerics.Vector2 a = vertices[v].pos, b = vertices[v + 4 * g - 2].pos;
            return RectangleF.FromLTRB(a.X, a.Y, b.X, b.Y);
          }
        }
      }
      return RectangleF.Empty;
    }
  }
}
