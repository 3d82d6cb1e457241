using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.Tests.Rendering;
using Prometheus.Rendering;
using Xunit;

namespace Mutation.Halo.Tests
{
  /// <summary>The spawn jobs of the editor on a scenario folder: the Spawns and Spawn Palettes windows, the spawn placement tool, the camera keys.</summary>
  [Collection("ImGui context")]
  public class EditorSpawnJobsTests : EditorHarness, IDisposable
  {
    [DllImport("cimgui", CallingConvention = CallingConvention.Cdecl)]
    private static extern uint igGetHoveredID();

    [DllImport("cimgui", CallingConvention = CallingConvention.Cdecl)]
    private static extern uint igImHashStr(string data, UIntPtr size, uint seed);

    /// <summary>Leaves no unsaved tag behind for the tests after this one.</summary>
    public new void Dispose()
    {
      TagCache cache = renderer.ActiveTagCacheId == -1 ? null : TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId);
      if (cache?.TagModificationCache != null)
        foreach (var tag in cache.TagModificationCache.GetUnsavedTags())
          tag.Value.FlushUnsavedChanges();
      base.Dispose();
    }

    /// <summary>
    /// Writes the scenario folder (with <paramref name="change"/> made to the scenario), opens it and sets the scenario
    /// active as the editor does, then lets the layout settle.
    /// </summary>
    private scenario_block OpenScenario(Action<scenario_block> change = null, Action<scenario_structure_bsp_block> changeBsp = null)
    {
      ScenarioViewTests.WriteScenario(folder);
      foreach (var (path, changeTag) in new[] { (ScenarioViewTests.ScenarioPath, (Action<TagInstance>)(t => change?.Invoke((scenario_block)t))),
        (@"scenarios\test\a.scenario_structure_bsp", t => changeBsp?.Invoke((scenario_structure_bsp_block)t)) })
      {
        TagFile file = TagFile.ReadFromFile(folder, path);
        changeTag(file.TagInstance);
        Assert.True(file.Save());
      }
      renderer.OpenTagCollection(folder);
      for (int i = 0; i < 500 && renderer.ActiveTagCacheId == -1; i++)
      {
        renderer.DrawFrame();
        System.Threading.Thread.Sleep(10);
      }
      TagCache cache = TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId);
      renderer.LoadAndSetActiveScenario(renderer.ActiveTagCacheId, cache[cache.IndexOf(ScenarioViewTests.ScenarioPath)].Datum);
      for (int i = 0; i < 500 && (i < 3 || DrawnWindows().Keys.Any(w => w.StartsWith("Status"))); i++)
      {
        renderer.DrawFrame();
        System.Threading.Thread.Sleep(10);
      }
      Send(0x0007, 0, PointF.Empty); // WM_SETFOCUS
      return renderer.ActiveScenario;
    }

    /// <summary>The imgui id of an item, by the name of the window it is drawn in and the labels of the tree nodes round it.</summary>
    private static uint Id(string window, params string[] labels)
    {
      uint id = igImHashStr(window, UIntPtr.Zero, 0);
      foreach (string label in labels)
        id = igImHashStr(label, UIntPtr.Zero, id);
      return id;
    }

    /// <summary>The first window drawn whose name starts with the text.</summary>
    private static string Window(string name)
    {
      return DrawnWindows().Keys.First(w => w.StartsWith(name));
    }

    /// <summary>Where the item is, found by moving the mouse down the window at <paramref name="x"/> until imgui hovers it.</summary>
    private PointF Find(string window, float x, params string[] labels)
    {
      RectangleF area = DrawnWindows()[window];
      return Find(new PointF(x, area.Top + 6f), new PointF(x, area.Bottom - 4f), Id(window, labels));
    }

    /// <summary>Where the item is on the line between two points, found by moving the mouse along it until imgui hovers it.</summary>
    private PointF Find(PointF from, PointF to, uint id)
    {
      // imgui answers the item hovered in the frame before when none is hovered in this one
      Send(0x0200, 0, new PointF(from.X, from.Y - 6f)); // WM_MOUSEMOVE
      renderer.DrawFrame();
      int steps = (int)(Math.Max(Math.Abs(to.X - from.X), Math.Abs(to.Y - from.Y)) / 3f);
      for (int i = 0; i <= steps; i++)
      {
        var at = new PointF(from.X + (to.X - from.X) * i / steps, from.Y + (to.Y - from.Y) * i / steps);
        Send(0x0200, 0, at); // WM_MOUSEMOVE
        renderer.DrawFrame();
        if (igGetHoveredID() == id)
          return at;
      }
      throw new Xunit.Sdk.XunitException("no item " + id.ToString("X8") + " from " + from + " to " + to);
    }

    private void RightClick(PointF pixel)
    {
      Send(0x0200, 0, pixel); // WM_MOUSEMOVE
      renderer.DrawFrame();
      Send(0x0204, 2, pixel); // WM_RBUTTONDOWN
      renderer.DrawFrame();
      Send(0x0205, 0, pixel); // WM_RBUTTONUP
      renderer.DrawFrame();
      renderer.DrawFrame();
    }

    /// <summary>Where a point of the world is seen in the view.</summary>
    private PointF Pixel(SharpDX.Vector3 point)
    {
      SharpDX.Vector3 screen = SharpDX.Vector3.Project(point, 0f, 0f, Width, Height, 0f, 1f, renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
      return new PointF(screen.X, screen.Y);
    }

    /// <summary>Holds the left button down at one point of the view, moves to another and lets go.</summary>
    private void Drag(PointF from, PointF to)
    {
      Send(0x0200, 0, from); // WM_MOUSEMOVE
      renderer.DrawFrame();
      Send(0x0201, 1, from); // WM_LBUTTONDOWN
      renderer.DrawFrame();
      Send(0x0200, 1, to); // WM_MOUSEMOVE
      renderer.DrawFrame();
      Send(0x0202, 0, to); // WM_LBUTTONUP
      renderer.DrawFrame();
    }

    /// <summary>Shows the vehicles, picks the spawn placement tool on the toolbar and selects the jeep by clicking it in the view.</summary>
    private void SelectTheJeep(SharpDX.Vector3? at = null)
    {
      string tree = Window("Spawns/##scenario_spawn_tree");
      Click(Find(tree, DrawnWindows()[tree].Left + ImGui.GetStyle().WindowPadding.X + ImGui.GetFrameHeight() / 2f, "##vehicles.chk"));
      // the spawn placement tool is the first 32 px button of the toolbar
      RectangleF toolbar = DrawnWindows()["Toolbar"];
      float button = 32 + 2 * ImGui.GetStyle().FramePadding.X;
      Click(new PointF(toolbar.Left + ImGui.GetStyle().WindowPadding.X + button / 2f, toolbar.Top + ImGui.GetStyle().WindowPadding.Y + button / 2f));
      Click(Pixel(at ?? new SharpDX.Vector3(5, 0, 0)));
    }

    /// <summary>Scrolls the window to its end with the mouse wheel.</summary>
    private void ScrollDown(string window)
    {
      RectangleF area = DrawnWindows()[window];
      var inside = new PointF(area.Left + area.Width / 2f, area.Bottom - 20f);
      Send(0x0200, 0, inside); // WM_MOUSEMOVE
      for (int i = 0; i < 200; i++)
      {
        Send(0x020A, -120 << 16, inside); // WM_MOUSEWHEEL, down
        renderer.DrawFrame();
      }
      renderer.DrawFrame();
    }

    /// <summary>Clicks a menu item of the popup that is open.</summary>
    private void ClickMenuItem(string label)
    {
      string popup = Window("##Popup");
      Click(Find(popup, DrawnWindows()[popup].Left + 20f, label));
    }

    /// <summary>Right click on the floor beside the spawns, then Selection > the item.</summary>
    private void ClickSelectionMenuItem(string label)
    {
      RightClick(Pixel(new SharpDX.Vector3(3, 2, 0)));
      string popup = Window("##Popup");
      Send(0x0200, 0, Find(popup, DrawnWindows()[popup].Left + 20f, "Selection"));
      renderer.DrawFrame();
      string menu = Window("##Menu_00");
      Click(Find(menu, DrawnWindows()[menu].Left + 20f, label));
    }

    [Fact]
    public void TheSpawnsWindowShowsACategoryAndDoubleClickFliesTheCameraToASpawn()
    {
      scenario_block scenario = OpenScenario();
      string tree = Window("Spawns/##scenario_spawn_tree");
      float left = DrawnWindows()[tree].Left + ImGui.GetStyle().WindowPadding.X;

      // a category shows from when its box is ticked
      Assert.False(scenario.DrawScenarioPaletteSpawnFlags[1]);
      Click(Find(tree, left + ImGui.GetFrameHeight() / 2f, "##vehicles.chk"));
      Assert.True(scenario.DrawScenarioPaletteSpawnFlags[1]);

      Click(Find(tree, left + ImGui.GetFrameHeight() * 2f, "Vehicles"));
      PointF jeep = Find(tree, left + 60f, "Vehicles", "jeep##vehicles.0");
      DoubleClick(jeep);
      Assert.Equal(new SharpDX.Vector3(5, 5, 1), renderer.Camera.Position);
      SharpDX.Vector3 forward = renderer.Camera.CamForward;
      Assert.Equal(0f, forward.X, 3);
      Assert.True(forward.Y < -0.9f && forward.Z < 0f);
    }

    [Fact]
    public void TheSpawnsWindowContextMenuEditsDeletesAndDeletesAllSpawns()
    {
      scenario_block scenario = OpenScenario(s =>
      {
        for (int i = 0; i < 2; i++)
        {
          var jeep = s.vehicles.AddNewBlock();
          jeep.type = 0;
          jeep.object_data.position = new SharpDX.Vector3(5, 2 + i, 0);
        }
      });
      string tree = Window("Spawns/##scenario_spawn_tree");
      float left = DrawnWindows()[tree].Left + ImGui.GetStyle().WindowPadding.X;
      Click(Find(tree, left + ImGui.GetFrameHeight() * 2f, "Vehicles"));

      RightClick(Find(tree, left + 60f, "Vehicles", "jeep##vehicles.1"));
      ClickMenuItem("Edit");
      renderer.DrawFrame();
      Assert.Contains(DrawnWindows().Keys, w => w.StartsWith("Vehicles - 1"));

      RightClick(Find(tree, left + 60f, "Vehicles", "jeep##vehicles.1"));
      ClickMenuItem("Delete");
      Assert.Equal(new[] { 0f, 3f }, scenario.vehicles.Select(v => v.Position.Y));
      Assert.True(scenario.GetTagChangeHistory().UnsavedChanges);

      RightClick(Find(tree, left + ImGui.GetFrameHeight() * 2f, "Vehicles"));
      ClickMenuItem("Delete All");
      Assert.Empty(scenario.vehicles);
      Assert.Equal(1, scenario.TagCacheOwner.TagModificationCache.UnsavedTagCount);
    }

    [Fact]
    public void TheAiListsSelectOneSquadOrZoneAndCtrlAddsAnother()
    {
      scenario_block scenario = OpenScenario(s =>
      {
        for (int i = 0; i < 2; i++)
        {
          s.squads.AddNewBlock();
          s.zones.AddNewBlock();
        }
      });
      string tree = Window("Spawns/##scenario_spawn_tree");
      float left = DrawnWindows()[tree].Left + ImGui.GetStyle().WindowPadding.X;
      // each row is a check box and then a tree node; the Ai rows stand 22 pixels in
      float box = ImGui.GetFrameHeight() / 2f, node = ImGui.GetFrameHeight() + ImGui.GetStyle().ItemSpacing.X + 20f, sub = left + node + 2f;
      Click(Find(tree, left + node, "Ai"));
      ScrollDown(tree);

      Click(Find(tree, sub + node, "Ai", "Ai Squads"));
      Click(Find(tree, sub + node + 40f, "Ai", "Ai Squads", "Squad 0##ai_squad_0.btn"));
      Click(Find(tree, sub + node + 40f, "Ai", "Ai Squads", "Squad 1##ai_squad_1.btn"));
      Assert.Equal(new[] { 1 }, scenario.SelectedAiSquadIndices);
      Send(0x0100, 0x11, PointF.Empty); // WM_KEYDOWN control
      Click(Find(tree, sub + node + 40f, "Ai", "Ai Squads", "Squad 0##ai_squad_0.btn"));
      Send(0x0101, 0x11, PointF.Empty); // WM_KEYUP control
      Assert.Equal(new[] { 0, 1 }, scenario.SelectedAiSquadIndices.OrderBy(i => i));
      Click(Find(tree, sub + node, "Ai", "Ai Squads"));

      Assert.False(scenario.DrawAiSpawns);
      Click(Find(tree, sub + box, "Ai", "##ai_zones.chk"));
      Assert.True(scenario.DrawAiZones);
      Assert.True(scenario.DrawAiSpawns);
      Click(Find(tree, sub + node, "Ai", "Ai Zones"));
      ScrollDown(tree);
      Click(Find(tree, sub + node + 40f, "Ai", "Ai Zones", "Zone 1##ai_zone_1.btn"));
      Assert.Equal(new[] { 1 }, scenario.SelectedAiZoneIndices);
      Click(Find(tree, sub + node + 40f, "Ai", "Ai Zones", "Zone 1##ai_zone_1.btn"));
      Assert.Empty(scenario.SelectedAiZoneIndices);
    }

    [Fact]
    public void ThePlacementToolSelectsASpawnClickedInTheViewAndItsGizmoMovesAndTurnsIt()
    {
      scenario_block scenario = OpenScenario();
      SelectTheJeep();

      // the gizmo stands on the jeep; its Y handle reaches 1.25 times its scale
      float reach = 1.25f * (float)Math.Max(SharpDX.Vector3.Distance(renderer.Camera.Position, new SharpDX.Vector3(5, 0, 0)) / 5.0, 1.0);
      Drag(Pixel(new SharpDX.Vector3(5, reach, 0)), Pixel(new SharpDX.Vector3(5, reach + 1f, 0)));

      // the mouse moves in whole pixels
      Assert.Equal(5f, scenario.vehicles[0].Position.X, 2);
      Assert.InRange(scenario.vehicles[0].Position.Y, 0.95f, 1.05f);
      Assert.Equal("Transformed spawns", scenario.GetTagChangeHistory().UndoChanges.Peek().ChangeInfo);
      Assert.True(scenario.GetTagChangeHistory().UnsavedChanges);

      // Rotate, the second button of the tool's window, turns the gizmo into arrows; the Z arrow stands between X and Y
      string tool = Window("Spawn Placement Tool");
      ImGuiStylePtr style = ImGui.GetStyle();
      Click(Find(tool, DrawnWindows()[tool].Left + style.WindowPadding.X + 32f + style.FramePadding.X * 2f + style.ItemSpacing.X + 16f, "Rotate"));
      SharpDX.Vector3 jeep = scenario.vehicles[0].Position;
      reach = 1.25f * (float)Math.Max(SharpDX.Vector3.Distance(renderer.Camera.Position, jeep) / 5.0, 1.0) * 2f / 3f;
      Drag(Pixel(jeep + new SharpDX.Vector3(reach, reach, 0)), Pixel(jeep + new SharpDX.Vector3(-reach, reach, 0)));

      // a quarter turn about the jeep, which stays where it was
      Assert.InRange(Math.Abs(scenario.vehicles[0].Rotation.X), 1.45f, 1.7f);
      Assert.Equal(jeep.Y, scenario.vehicles[0].Position.Y, 2);
      Assert.Equal(2, scenario.GetTagChangeHistory().UndoChanges.Count(c => c.ChangeInfo == "Transformed spawns"));
    }

    [Fact]
    public void WithSnapToBspOnAMovedSpawnDropsOntoTheFloor()
    {
      scenario_block scenario = OpenScenario(s => s.vehicles[0].object_data.position = new SharpDX.Vector3(5, 0, 2), bsp =>
      {
        // the whole floor is surface 0
        var collision = bsp.collision_bsp[0];
        collision.leaves[0].bsp2d_reference_count = 1;
        collision.bsp2d_references.Add(new bsp2d_references_block { plane = 0, bsp2d_node = unchecked((short)0x8000) });
        collision.surfaces.Add(new surfaces_block { plane = 0, material = 0 });
      });
      var jeep = new SharpDX.Vector3(5, 0, 2);
      SelectTheJeep(jeep);
      string tool = Window("Spawn Placement Tool");
      Click(Find(tool, DrawnWindows()[tool].Left + ImGui.GetStyle().WindowPadding.X + 16f, "Snap to bsp"));

      float reach = 1.25f * (float)Math.Max(SharpDX.Vector3.Distance(renderer.Camera.Position, jeep) / 5.0, 1.0);
      Drag(Pixel(jeep + new SharpDX.Vector3(0, reach, 0)), Pixel(jeep + new SharpDX.Vector3(0, reach + 1f, 0)));

      Assert.InRange(scenario.vehicles[0].Position.Y, 0.95f, 1.05f);
      Assert.Equal(0f, scenario.vehicles[0].Position.Z);
    }

    [Fact]
    public void ThePlacementToolsContextMenuEditsDuplicatesCopiesPastesDeletesAndPlacesSpawnsAndAMiddleClickPlacesAgain()
    {
      scenario_block scenario = OpenScenario();
      scenario.vehicles[0].permutation_data.variant_name = scenario.StringIdCache.Add("default");
      SelectTheJeep();
      PointF jeep = Pixel(new SharpDX.Vector3(5, 0, 0)), floor = Pixel(new SharpDX.Vector3(3, 2, 0));

      RightClick(jeep);
      ClickMenuItem("Duplicate");
      Assert.Equal(2, scenario.vehicles.Count);
      Assert.Equal(scenario.vehicles[0].Position, scenario.vehicles[1].Position);
      Assert.Equal(scenario.vehicles[0].permutation_data.variant_name, scenario.vehicles[1].permutation_data.variant_name);

      RightClick(jeep);
      ClickMenuItem("Copy");
      RightClick(floor);
      ClickMenuItem("Paste");
      Assert.Equal(3, scenario.vehicles.Count);
      Assert.Equal(scenario.vehicles[0].Position, scenario.vehicles[2].Position);

      RightClick(jeep);
      ClickMenuItem("Delete");
      Assert.Equal(2, scenario.vehicles.Count);

      // New > Vehicles > the jeep of the palette places one five units along the mouse ray, where the item is clicked
      // (the floor point is left of the view's middle, so the menus open to the right)
      RightClick(floor);
      string popup = Window("##Popup");
      Send(0x0200, 0, Find(popup, DrawnWindows()[popup].Left + 20f, "New"));
      renderer.DrawFrame();
      string menu = Window("##Menu_00");
      Send(0x0200, 0, Find(menu, DrawnWindows()[menu].Left + 20f, "Vehicles"));
      renderer.DrawFrame();
      string vehicles = Window("##Menu_01");
      PointF item = Find(vehicles, DrawnWindows()[vehicles].Left + 20f, @"objects\jeep.vehicle");
      Click(item);
      Assert.Equal(3, scenario.vehicles.Count);
      SharpDX.Ray ray = renderer.CalculatePickingRay(new SharpDX.Vector2(item.X, item.Y), new SharpDX.Vector2(Width, Height));
      Assert.True(SharpDX.Vector3.Distance(ray.Position + ray.Direction * 5f, scenario.vehicles[2].Position) < 0.01f);

      // a middle click in the view places the last one placed again, along the mouse ray
      Send(0x0200, 0, floor); // WM_MOUSEMOVE
      renderer.DrawFrame();
      Send(0x0207, 0x10, floor); // WM_MBUTTONDOWN
      renderer.DrawFrame();
      Send(0x0208, 0, floor); // WM_MBUTTONUP
      renderer.DrawFrame();
      Assert.Equal(4, scenario.vehicles.Count);
      ray = renderer.CalculatePickingRay(new SharpDX.Vector2(floor.X, floor.Y), new SharpDX.Vector2(Width, Height));
      Assert.True(SharpDX.Vector3.Distance(ray.Position + ray.Direction * 5f, scenario.vehicles[3].Position) < 0.01f);
      Assert.Equal(new[] { "Duplicated scenario spawn", "Pasted spawn from clipboard", "Deleted scenario spawn", "Added spawn to scenario", "Added spawn to scenario" },
        scenario.GetTagChangeHistory().UndoChanges.Select(c => c.ChangeInfo).Reverse());

      // Edit opens the jeep's block in a tag editor (last: its window stands over the view)
      RightClick(jeep);
      ClickMenuItem("Edit");
      renderer.DrawFrame();
      Assert.Contains(DrawnWindows().Keys, w => w.StartsWith("Vehicles - 0"));
    }

    [Fact]
    public void TheSelectionMenuDuplicatesASelectedSpawnWhosePaletteTypeWasSetToNone()
    {
      scenario_block scenario = OpenScenario();
      SelectTheJeep();
      scenario.vehicles[0].type = -1;

      ClickSelectionMenuItem("Duplicate");
      Assert.Equal(2, scenario.vehicles.Count);
    }

    [Fact]
    public void CtrlClickAddsASpawnToTheSelectionWhichTheGizmoMovesAndTheSelectionMenuDuplicatesAndDeletes()
    {
      scenario_block scenario = OpenScenario(s =>
      {
        var second = s.vehicles.AddNewBlock();
        second.type = 0;
        second.object_data.position = new SharpDX.Vector3(5, -3, 0);
      });
      SelectTheJeep();
      Send(0x0100, 0x11, PointF.Empty); // WM_KEYDOWN control
      Click(Pixel(new SharpDX.Vector3(5, -3, 0)));
      Send(0x0101, 0x11, PointF.Empty); // WM_KEYUP control

      // the gizmo stands on the last one selected and moves both
      var last = new SharpDX.Vector3(5, -3, 0);
      float reach = 1.25f * (float)Math.Max(SharpDX.Vector3.Distance(renderer.Camera.Position, last) / 5.0, 1.0);
      Drag(Pixel(last + new SharpDX.Vector3(0, 0, reach)), Pixel(last + new SharpDX.Vector3(0, 0, reach + 1f)));
      Assert.All(scenario.vehicles, v => Assert.InRange(v.Position.Z, 0.95f, 1.05f));

      ClickSelectionMenuItem("Duplicate");
      Assert.Equal(new[] { 0f, -3f, 0f, -3f }, scenario.vehicles.Select(v => v.Position.Y));
      Assert.Equal(scenario.vehicles[0].Position, scenario.vehicles[2].Position);

      // the copies are the selection now
      ClickSelectionMenuItem("Delete");
      Assert.Equal(2, scenario.vehicles.Count);
      Assert.Equal(new[] { "Transformed spawns", "Duplicated scenario spawn", "Duplicated scenario spawn", "Deleted scenario spawn", "Deleted scenario spawn" },
        scenario.GetTagChangeHistory().UndoChanges.Select(c => c.ChangeInfo).Reverse());
    }

    [Fact]
    public void ATagTickedInThePaletteEditorShowsInTheSpawnPalettesAndDraggingItIntoTheViewPlacesASpawnOfIt()
    {
      scenario_block scenario = OpenScenario();
      SelectTheJeep();
      RightClick(Pixel(new SharpDX.Vector3(3, 2, 0)));
      string popup = Window("##Popup");
      Send(0x0200, 0, Find(popup, DrawnWindows()[popup].Left + 20f, "New"));
      renderer.DrawFrame();
      string menu = Window("##Menu_00");
      Click(Find(menu, DrawnWindows()[menu].Left + 20f, "Add to palette..."));
      renderer.DrawFrame();
      // the palette editor lists the folder's vehicles: tick the tank, then Ok
      string files = DrawnWindows().Keys.First(w => w.StartsWith("Spawn Palette Editor/") && w.Contains("/tag_file_tree"));
      Click(Find(files, DrawnWindows()[files].Left + ImGui.GetStyle().WindowPadding.X + ImGui.GetFrameHeight() / 2f, "##chk_tank.vehicle"));
      RectangleF editor = DrawnWindows()["Spawn Palette Editor"];
      Click(Find("Spawn Palette Editor", editor.Left + editor.Width / 2f, "Ok"));
      Assert.Equal(2, scenario.vehicle_palette.Count);

      // Spawn Palettes is the tab after Spawns
      RectangleF spawns = WindowSettings()["Spawns"].Rect;
      float tabs = spawns.Top + ImGui.GetFrameHeight() / 2f;
      Click(Find(new PointF(spawns.Left + 4f, tabs), new PointF(spawns.Right - 4f, tabs), Id("Spawn Palettes", "#TAB")));
      string tree = Window("Spawn Palettes/##scenario_spawn_tree");
      float left = DrawnWindows()[tree].Left + ImGui.GetStyle().WindowPadding.X;
      Click(Find(tree, left + 30f, "Vehicles (2)###vehicles_spawn_palette"));
      PointF tank = Find(tree, left + 40f, "Vehicles (2)###vehicles_spawn_palette", "tank.vehicle##tank.vehicle");

      var drop = new PointF(Width / 2f - 100f, Height / 2f + 50f);
      Send(0x0201, 1, tank); // WM_LBUTTONDOWN
      renderer.DrawFrame();
      Send(0x0200, 1, new PointF(tank.X + 5f, tank.Y)); // WM_MOUSEMOVE
      renderer.DrawFrame();
      Send(0x0200, 1, drop);
      renderer.DrawFrame();
      Send(0x0202, 0, drop); // WM_LBUTTONUP
      renderer.DrawFrame();
      renderer.DrawFrame();

      Assert.Equal(2, scenario.vehicles.Count);
      SharpDX.Ray ray = renderer.CalculatePickingRay(new SharpDX.Vector2(drop.X, drop.Y), new SharpDX.Vector2(Width, Height));
      Assert.True(SharpDX.Vector3.Distance(ray.Position + ray.Direction * 5f, scenario.vehicles[1].Position) < 0.01f);
      Assert.Equal(1, scenario.vehicles[1].type);
      Assert.True(scenario.DrawScenarioPaletteSpawnFlags[1]);
      Assert.Contains("Spawn Placement Tool", DrawnWindows().Keys);
      Assert.Equal("Added spawn to scenario", scenario.GetTagChangeHistory().UndoChanges.Peek().ChangeInfo);
      // the new spawn is the one selected: the gizmo on it moves it
      float reach = 1.25f * (float)Math.Max(SharpDX.Vector3.Distance(renderer.Camera.Position, scenario.vehicles[1].Position) / 5.0, 1.0);
      SharpDX.Vector3 placed = scenario.vehicles[1].Position;
      Drag(Pixel(placed + new SharpDX.Vector3(0, 0, reach)), Pixel(placed + new SharpDX.Vector3(0, 0, reach + 0.5f)));
      Assert.InRange(scenario.vehicles[1].Position.Z - placed.Z, 0.45f, 0.55f);
    }

    [Fact]
    public void TheMoveKeysOfTheConfigMoveTheCameraAlongItsView()
    {
      OpenScenario();
      Send(0x0200, 0, new PointF(Width / 2f, Height / 2f)); // WM_MOUSEMOVE, over the view
      renderer.DrawFrame();
      SharpDX.Vector3 start = renderer.Camera.Position, forward = renderer.Camera.CamForward;

      Send(0x0100, 'W', PointF.Empty); // WM_KEYDOWN
      for (int i = 0; i < 5; i++)
      {
        renderer.DrawFrame();
        System.Threading.Thread.Sleep(5);
      }
      Send(0x0101, 'W', PointF.Empty); // WM_KEYUP
      renderer.DrawFrame();
      SharpDX.Vector3 moved = renderer.Camera.Position - start;
      Assert.True(moved.Length() > 0f);
      Assert.Equal(1f, SharpDX.Vector3.Dot(SharpDX.Vector3.Normalize(moved), forward), 3);

      start = renderer.Camera.Position;
      Send(0x0100, 'R', PointF.Empty); // WM_KEYDOWN
      for (int i = 0; i < 5; i++)
      {
        renderer.DrawFrame();
        System.Threading.Thread.Sleep(5);
      }
      Send(0x0101, 'R', PointF.Empty); // WM_KEYUP
      renderer.DrawFrame();
      moved = renderer.Camera.Position - start;
      Assert.True(moved.Z > 0f);
      Assert.Equal(0f, moved.X, 4);
    }

    [Fact]
    public void UndoInUnsavedChangesPutsBackAMovedAndDeletedSpawnWhichCanThenBeSelectedAgain()
    {
      scenario_block scenario = OpenScenario();
      SelectTheJeep();
      var jeep = new SharpDX.Vector3(5, 0, 0);
      float reach = 1.25f * (float)Math.Max(SharpDX.Vector3.Distance(renderer.Camera.Position, jeep) / 5.0, 1.0);
      Drag(Pixel(jeep + new SharpDX.Vector3(0, reach, 0)), Pixel(jeep + new SharpDX.Vector3(0, reach + 1f, 0)));
      RightClick(Pixel(scenario.vehicles[0].Position));
      ClickMenuItem("Delete");
      Assert.Empty(scenario.vehicles);

      // Unsaved Changes is the third tab over the Spawns window; the undo button is 25 pixels after the save button in the
      // scenario's row
      RectangleF spawns = WindowSettings()["Spawns"].Rect;
      float tabs = spawns.Top + ImGui.GetFrameHeight() / 2f;
      Click(Find(new PointF(spawns.Left + 4f, tabs), new PointF(spawns.Right - 4f, tabs), Id("###unsaved_changes_window", "#TAB")));
      string tree = Window("Unsaved Changes");
      var caches = TagCacheCollection.GetTagCacheList();
      int cache = Array.FindIndex(caches, c => c.Key == renderer.ActiveTagCacheId);
      string node = $"{caches[cache].Value.Name} (1)##tag_cache_{cache}";
      ScrollDown(tree); // the folders other tests opened come first
      Click(Find(tree, DrawnWindows()[tree].Left + ImGui.GetStyle().WindowPadding.X + ImGui.GetStyle().IndentSpacing + 25f + 12f, node, $"undo_btn_{cache}_0"));

      Assert.Equal(jeep, Assert.Single(scenario.vehicles).Position);
      Assert.False(scenario.GetTagChangeHistory().UnsavedChanges);

      // the jeep back in the scenario is selected by a click again, so its gizmo moves it
      Click(Pixel(jeep));
      Drag(Pixel(jeep + new SharpDX.Vector3(0, reach, 0)), Pixel(jeep + new SharpDX.Vector3(0, reach + 1f, 0)));
      Assert.InRange(scenario.vehicles[0].Position.Y, 0.95f, 1.05f);
    }
  }
}
