using System;
using System.Runtime.InteropServices;
using ImGuiNET;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class ImGuiGlueTests
  {
    [DllImport("cimgui", CallingConvention = CallingConvention.Cdecl)]
    private static extern byte ImGuiDockNode_IsHiddenTabBar(IntPtr node);

    [DllImport("cimgui", CallingConvention = CallingConvention.Cdecl)]
    private static extern byte ImGuiDockNode_IsCentralNode(IntPtr node);

    /// <summary>
    /// Lays out docks on a headless context the way the editor's main window does, through the glue's calls into the
    /// package's native library, and draws a window into them; marks a font glyph coloured as the icon font does.
    /// </summary>
    [Fact]
    public unsafe void GlueCallsReachTheNativeLibraryInAHeadlessFrame()
    {
      IntPtr context = ImGui.CreateContext();
      try
      {
        ImGuiIOPtr io = ImGui.GetIO();
        io.NativePtr->IniFilename = null;
        io.ConfigFlags |= ImGuiConfigFlags.DockingEnable;
        io.DisplaySize = new System.Numerics.Vector2(800, 600);
        ImFontPtr font = io.Fonts.AddFontDefault();
        io.Fonts.GetTexDataAsRGBA32(out IntPtr pixels, out int width, out int height);
        // Colored shares a word with Visible and Codepoint, which the package reads whole as its Colored.
        ImFontGlyphPtr glyph = font.FindGlyph('A');
        glyph.SetColored(true);
        Assert.Equal(('A' << 2) | 2u | 1u, glyph.Colored);

        uint dockspace = 0, side = 0, rest = 0;
        for (int frame = 0; frame < 2; frame++)
        {
          ImGui.NewFrame();
          ImGui.Begin("host");
          dockspace = ImGui.GetID("dockspace");
          if (frame == 0)
          {
            ImGui.DockBuilderRemoveNode(dockspace);
            dockspace = ImGui.DockBuilderAddNode(dockspace, ImGuiDockNodeFlags.PassthruCentralNode | ImGuiDockNodeFlags.CentralNode);
            ImGui.DockBuilderSetNodeSize(dockspace, io.DisplaySize);
            ImGui.DockBuilderSplitNode(dockspace, ImGuiDir.Left, 0.25f, out side, out rest);
            ImGui.DockBuilderDockWindow("tools", side);
            ImGui.DockBuilderGetNode(side).LocalFlags |= ImGuiDockNodeFlags.HiddenTabBar;
            ImGui.DockBuilderFinish(dockspace);
          }
          ImGui.DockSpace(dockspace);
          ImGui.End();

          ImGui.Begin("tools");
          ImGui.Button("button", new SharpDX.Vector2(120, 30));
          if (frame == 1)
          {
            Assert.Equal(side, ImGui.GetWindowDockID());
            Assert.Equal(new System.Numerics.Vector2(120, 30), ImGui.GetItemRectSize());
          }
          ImGui.End();
          ImGui.Render();
        }

        Assert.NotEqual(side, rest);
        // The split hands the central node flag given to the root on to the part opposite the split side.
        Assert.Equal(1, ImGuiDockNode_IsCentralNode(ImGui.DockBuilderGetNode(rest).NativePtr));
        Assert.Equal(0, ImGuiDockNode_IsCentralNode(ImGui.DockBuilderGetNode(side).NativePtr));
        Assert.Equal(1, ImGuiDockNode_IsHiddenTabBar(ImGui.DockBuilderGetNode(side).NativePtr));
        Assert.True(ImGui.GetDrawData().CmdListsCount > 0);
      }
      finally
      {
        ImGui.DestroyContext(context);
      }
    }
  }
}
