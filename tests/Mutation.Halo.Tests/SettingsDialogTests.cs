/*
 * Drives the Settings dialog on a headless ImGui context for six frames, counting vertices drawn
 * in one colour and clicking Save, then reads the written config file back and checks the resource
 * map cache. It changes shared state: the Config.Instance singleton, the private static
 * ResourceMapLocations table, the config file and a temp file. All of it is captured first and put
 * back in the finally block, so later tests see the old state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameToolsDotNet.Input;
using ImGuiNET;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Prometheus;
using Prometheus.Rendering.UI.Dialogs;
using Xunit;
using NVector2 = System.Numerics.Vector2;

namespace Mutation.Halo.Tests
{
  public class SettingsDialogTests
  {
    /// <summary>
    /// Opens the Settings dialog on a headless ImGui context, with a main menu map that exists and two that do not, and
    /// clicks Save; the file it writes is what the next start reads.
    /// </summary>
    [Fact]
    public unsafe void SaveWritesWhatTheNextStartReadsAndMissingMapsShowInvalid()
    {
      Config config = Config.Instance();
      ResourceMapPaths oldPaths = config.XboxMapPaths;
      // GetTempFileName creates an empty file, so this main menu path exists while the other two
      // do not.
      string mainMenu = Path.GetTempFileName();
      config.XboxMapPaths = new ResourceMapPaths { MainMenuPath = mainMenu, MultiplayerSharedPath = "/missing/shared.map", SingleplayerSharedPath = "/missing/single_player_shared.map" };
      config.TagDirectories.Add("/tags/first");
      // Save registers the paths with the resource map cache: put back what other tests may find there
      var xboxMaps = ((Dictionary<EngineVersion, Dictionary<cache_file_offset_location, string>>)typeof(ResourceMapCache)
        .GetField("ResourceMapLocations", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[EngineVersion.Halo2Xbox];
      // ResourceMapLocations is private and is read by reflection. The copy is needed because
      // xboxMaps is the live Halo2Xbox table that the finally block clears and refills.
      var oldXboxMaps = new Dictionary<cache_file_offset_location, string>(xboxMaps);

      IntPtr context = ImGui.CreateContext();
      try
      {
        ImGuiIOPtr io = ImGui.GetIO();
        // A null IniFilename keeps ImGui from writing window settings to disk.
        io.NativePtr->IniFilename = null;
        io.DisplaySize = new NVector2(1280, 800);
        io.Fonts.AddFontDefault();
        // The font atlas has to be built before ImGui.NewFrame can run; the pixel data itself is
        // not used.
        io.Fonts.GetTexDataAsRGBA32(out IntPtr pixels, out int width, out int height);

        var dialog = new SettingsDialog();
        dialog.ShowDialog();

        // the 900x600 dialog is centred: Save is the left of the two buttons on its bottom row
        var save = new NVector2(640 - 450 + 408, 400 - 300 + 574);
        int redVertices = 0;
        // Save sits at (640 - 450 + 408, 400 - 300 + 574) = (598, 674). The mouse moves there on
        // frame 2, goes down on frame 3 and up on frame 4, so moving, pressing and releasing each
        // happen in their own frame.
        for (int frame = 0; frame < 6; frame++)
        {
          io.DeltaTime = 1 / 60f;
          if (frame == 2)
            io.AddMousePosEvent(save.X, save.Y);
          if (frame == 3 || frame == 4)
            io.AddMouseButtonEvent(0, frame == 3);
          ImGui.NewFrame();
          dialog.DrawDialog();
          ImGui.Render();
          // Counted on frame 1, before any click, from the draw data that ImGui.Render has just
          // produced.
          if (frame == 1)
            redVertices = CountVertices(ImGui.GetColorU32(0xE37272D0u));
        }

        Assert.True(redVertices > 0);
        Config read = Config.LoadFromFile(Config.FileName);
        Assert.Equal(mainMenu, read.XboxMapPaths.MainMenuPath);
        Assert.Equal("/missing/shared.map", read.XboxMapPaths.MultiplayerSharedPath);
        Assert.Equal("/missing/single_player_shared.map", read.XboxMapPaths.SingleplayerSharedPath);
        Assert.Equal(config.TagDirectories, read.TagDirectories);
        Assert.Equal(VkKeyCode.R, read.KeyBindings[(int)InputAction.MoveUp].KeyCode);
        Assert.Equal((MouseButton)(-1), read.KeyBindings[(int)InputAction.MoveUp].MouseButton);
        Assert.Equal(mainMenu, ResourceMapCache.GetResourceMapPath(EngineVersion.Halo2Xbox, cache_file_offset_location._cache_file_location_main_menu));
      }
      finally
      {
        ImGui.DestroyContext(context);
        xboxMaps.Clear();
        foreach (var map in oldXboxMaps)
          xboxMaps.Add(map.Key, map.Value);
        config.TagDirectories.Remove("/tags/first");
        config.XboxMapPaths = oldPaths;
        // Removes the file that Save wrote, so the next start does not read this test's paths.
        File.Delete(Config.FileName);
        File.Delete(mainMenu);
      }
    }

    /// <summary>
    /// Walks every draw list of the last rendered frame and counts the vertices whose packed colour
    /// equals colour exactly. The caller passes the value through GetColorU32 so it is packed the
    /// way ImGui packs it.
    /// </summary>
    private static unsafe int CountVertices(uint colour)
    {
      int count = 0;
      ImDrawDataPtr data = ImGui.GetDrawData();
      for (int list = 0; list < data.CmdListsCount; list++)
      {
        ImDrawListPtr drawList = data.CmdListsRange[list];
        for (int i = 0; i < drawList.VtxBuffer.Size; i++)
        {
          if (drawList.VtxBuffer[i].col == colour)
            count++;
        }
      }
      return count;
    }
  }
}
