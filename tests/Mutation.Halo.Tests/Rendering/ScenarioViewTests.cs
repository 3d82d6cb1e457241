/*
 * Writes a scenario, its bsps, a sky, a vehicle and globals as tag files in a temporary folder and
 * loads them as a tag cache. A renderer subclass then shows them, and the tests check bsp
 * switching, render issues, the globals lookup, water targets, decorators, spawn picking, sky
 * selection and the spawn palette dialog. The constructor gives each test a fresh folder, cache
 * and renderer, and Dispose removes them. Tests that need other tags write a second copy of the
 * scenario to a sibling folder, edit it, and delete it in finally. The ImGui context is shared, so
 * the class sits in an xUnit collection whose tests do not run in parallel.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.Rendering.UI.Dialogs;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using Xunit;
using NVector2 = System.Numerics.Vector2;

namespace Mutation.Halo.Tests.Rendering
{
  /// <summary>
  /// A scenario with two bsps, a sky whose render model data is corrupt and a vehicle, in a tag folder, shown by the
  /// editor's renderer on the stand-in device.
  /// </summary>
  [Collection("ImGui context")]
  public class ScenarioViewTests : IDisposable
  {
    internal const string ScenarioPath = @"scenarios\test\test.scenario";

    /// <summary>
    /// A new GUID for each instance gives each test its own folder, so tests do not share tag
    /// files.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "scenarioview_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// The control supplies the window handle for the renderer, and it is disposed after the
    /// renderer's cleanup.
    /// </summary>
    private readonly System.Windows.Forms.Control window = new System.Windows.Forms.Control();
    private readonly ScenarioRenderer renderer;
    private readonly int cacheId;
    private readonly datum_index scenarioDatum;

    private class ScenarioRenderer : PrometheusRenderer
    {
      public ScenarioRenderer(System.Windows.Forms.Control window)
        : base(window.Handle, new Size(640, 480), new RenderConfig { UpAxis = UpAxis.Z, RightHandPerspective = true, DrawDistanceMinimum = 0.01f })
      {
      }

      /// <summary>
      /// All remapped action queries report false, so no bound action fires during the tests.
      /// </summary>
      public override bool GetRemappedButtonPress(InputAction action) => false;

      public override bool GetRemappedButtonHeld(InputAction action) => false;

      public override bool GetRemappedButtonReleased(InputAction action) => false;

      protected override unsafe void InitializeImGuiFont(ImGuiIOPtr io)
      {
        // A null ini file name stops ImGui from loading or saving window settings, so window
        // layouts do not carry from one run into the next.
        io.NativePtr->IniFilename = null;
        base.InitializeImGuiFont(io);
      }

      public void DrawInLayer(PrometheusRenderLayer layer, Action draw)
      {
        // The callback is added to the layer's list, runs draw and returns true; a test uses it to
        // read the device state while that layer draws.
        renderLayerList[layer].Add((l, m) => { draw(); return true; });
      }
    }

    /// <summary>
    /// Calls cimgui directly to read the ID of the item that ImGui took as hovered in the last
    /// frame.
    /// </summary>
    [DllImport("cimgui", CallingConvention = CallingConvention.Cdecl)]
    private static extern uint igGetHoveredID();

    private static TagFile NewTag(string folder, string tagFilePath)
    {
      // The tag group is found from the extension without its dot, and the tag's path drops the
      // extension; CreateNew then places the tag in the folder.
      GroupTag group = TagGroups.TagGroups.TagGroupFromFromName(Path.GetExtension(tagFilePath).Substring(1)).GroupTag;
      TagInstance tag = TagGroups.TagGroups.CreateTagInstance(group);
      tag.TagFilePath = tagFilePath.Substring(0, tagFilePath.LastIndexOf('.'));
      return TagFile.CreateNew(folder, tagFilePath, tag);
    }

    private static void Reference(TagFile owner, TagReference reference, string tagFilePath)
    {
      // The group is set from the extension before AssignTagReference records the path for the
      // reference's datum.
      reference.GroupTag = TagGroups.TagGroups.TagGroupFromFromName(Path.GetExtension(tagFilePath).Substring(1)).GroupTag;
      owner.AssignTagReference(reference.Datum, tagFilePath);
    }

    public ScenarioViewTests()
    {
      // The tag files are written before the collection is built over the folder. The collection
      // is registered as a cache and the scenario's datum is looked up before the renderer is
      // created.
      WriteScenario(folder);
      var collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      cacheId = TagCacheCollection.AddTagCache(collection);
      scenarioDatum = collection[collection.IndexOf(ScenarioPath)].Datum;

      renderer = new ScenarioRenderer(window);
      Assert.True(renderer.InitializeGraphics());
    }

    /// <summary>Writes the scenario, its bsps, sky and vehicle and a tank outside its palette as tag files in the folder.</summary>
    internal static void WriteScenario(string folder)
    {
      // This local NewTag shadows the static one and binds the folder, so the calls below need
      // only a path.
      TagFile NewTag(string tagFilePath) => ScenarioViewTests.NewTag(folder, tagFilePath);
      Directory.CreateDirectory(folder);
      TagFile globals = NewTag(@"globals\globals.globals");
      ((globals_block)globals.TagInstance).rasterizer_data.AddNewBlock();

      TagFile scenarioFile = NewTag(ScenarioPath);
      var scenario = (scenario_block)scenarioFile.TagInstance;
      TagFile[] bsps = { NewTag(@"scenarios\test\a.scenario_structure_bsp"), NewTag(@"scenarios\test\b.scenario_structure_bsp") };
      for (short i = 0; i < 2; i++)
      {
        // Each bsp is referenced by its path plus extension, a first and then b, so bsp index 0 is
        // a and index 1 is b.
        Reference(scenarioFile, scenario.structure_bsps.AddNewBlock().structure_bsp, bsps[i].TagInstance.TagFilePath + ".scenario_structure_bsp");
        // open space above the floor z = 0 is leaf 0, cluster 0, which sees the sky
        var bsp = (scenario_structure_bsp_block)bsps[i].TagInstance;
        var collision = bsp.collision_bsp.AddNewBlock();
        // The node splits space on one plane, z = 0, facing up.
        collision.planes.Add(new planes_block { plane = new RealPlane3d(0, 0, 1, 0) });
        collision.bsp3d_nodes.Add(new bsp3d_nodes_block { plane = 0, front_child = 0, front_child_flags = 0x80, back_child = -1, back_child_flags = 0xFF });
        collision.leaves.AddNewBlock();
        bsp.leaves.AddNewBlock();
        bsp.clusters.AddNewBlock();
        var start = scenario.player_starting_locations.AddNewBlock();
        // There is one player start per bsp, at x 0 for bsp 0 and x 10 for bsp 1; the first test
        // expects the camera half a unit above the start of the active bsp.
        start.position = new Vector3(10 * i, 0, 0);
        start.bsp_index = i;
      }

      // the sky's render model has a section whose data is no geometry block
      TagFile sky = NewTag(@"sky\sky.sky");
      // The sky's render model gets one section whose raw data is 16 zero bytes, and the first
      // test expects this model to be logged as an issue.
      TagFile skyModel = NewTag(@"sky\sky.render_model");
      Reference(sky, ((sky_block)sky.TagInstance).render_model, @"sky\sky.render_model");
      ((render_model_block)skyModel.TagInstance).sections.AddNewBlock().geometry_block_info.raw_data.Data = new byte[16];
      Reference(scenarioFile, scenario.skies.AddNewBlock().sky, @"sky\sky.sky");

      // a vehicle whose model spans one unit round its origin, at (5, 0, 0)
      TagFile vehicle = NewTag(@"objects\jeep.vehicle");
      TagFile model = NewTag(@"objects\jeep.model");
      TagFile renderModel = NewTag(@"objects\jeep.render_model");
      Reference(vehicle, ((vehicle_block)vehicle.TagInstance).model, @"objects\jeep.model");
      Reference(model, ((model_block)model.TagInstance).render_model, @"objects\jeep.render_model");
      // Only compression bounds are given, ±1 on each axis. With the vehicle at (5, 0, 0), the
      // picking tests rely on this box spanning x 4 to 6 with its top at z 1.
      var bounds = ((render_model_block)renderModel.TagInstance).compression_info.AddNewBlock();
      bounds.position_bounds_x = new RealBounds(-1, 1);
      bounds.position_bounds_y = new RealBounds(-1, 1);
      bounds.position_bounds_z = new RealBounds(-1, 1);
      Reference(scenarioFile, scenario.vehicle_palette.AddNewBlock().name, @"objects\jeep.vehicle");
      var jeep = scenario.vehicles.AddNewBlock();
      // type 0 is the index of the jeep in the vehicle palette entry just added.
      jeep.type = 0;
      jeep.object_data.position = new Vector3(5, 0, 0);

      // The tank is written but not put in the palette; the palette editor test adds it.
      TagFile tank = NewTag(@"tank.vehicle");

      // Every file must save, or the constructor fails.
      foreach (TagFile file in new[] { globals, scenarioFile, sky, skyModel, vehicle, model, renderModel, tank }.Concat(bsps))
        Assert.True(file.Save());
    }

    public void Dispose()
    {
      // The renderer is cleaned up before its window is disposed, and the folder is removed
      // together with everything in it.
      renderer.Cleanup();
      window.Dispose();
      Directory.Delete(folder, true);
    }

    [Fact]
    public void TheScenarioAndItsBspsAreShownAndTheCorruptSkyIsAnIssueThatRetryReruns()
    {
      // The camera starts half a unit above bsp 0's player start at the origin.
      renderer.SetActiveScenario(cacheId, scenarioDatum);
      Assert.Equal(@"scenarios\test\test", renderer.ActiveScenario.TagFilePath);
      Assert.Equal(@"scenarios\test\a", renderer.ActiveBsp.TagFilePath);
      Assert.Equal(new Vector3(0, 0, 0.5f), renderer.Camera.Position);
      renderer.DrawFrame();
      renderer.DrawFrame();

      renderer.SwitchBsp(1);
      Assert.Equal(@"scenarios\test\b", renderer.ActiveBsp.TagFilePath);
      // Switching to bsp 1 moves the camera above that bsp's start at x 10.
      Assert.Equal(new Vector3(10, 0, 0.5f), renderer.Camera.Position);
      renderer.DrawFrame();

      // Over the three frames only the sky's render model fails, and it is logged exactly once.
      var issue = Assert.Single(RenderIssuesLog.GetRenderingIssues());
      Assert.Equal(@"sky\sky.render_model", issue.Source);
      Assert.True(RenderIssuesLog.RemoveIssue(issue));
      // The retry runs on the same corrupt data, so it fails again and logs a new issue for the
      // same render state.
      issue.RetryOperation();
      Assert.Same(((ResourceInitializationFailedIssue)issue).RenderState, ((ResourceInitializationFailedIssue)Assert.Single(RenderIssuesLog.GetRenderingIssues())).RenderState);
    }

    [Fact]
    public void AScenarioOfAnotherFolderTakesThatFoldersGlobals()
    {
      renderer.SetActiveScenario(cacheId, scenarioDatum);
      // MatchGlobals comes from the first folder's globals, and the second scenario must replace
      // it.
      globals_block first = renderer.MatchGlobals;
      string other = folder + "_other";
      WriteScenario(other);
      try
      {
        var collection = new TagFileCollection<TagFile>(other, false, false);
        collection.Initialize();
        // Each folder is its own cache with its own globals tag, so MatchGlobals must become the
        // instance from the new collection.
        renderer.SetActiveScenario(TagCacheCollection.AddTagCache(collection), collection[collection.IndexOf(ScenarioPath)].Datum);
        Assert.NotSame(first, renderer.MatchGlobals);
        Assert.Same(collection.GetTagFile(@"globals\globals.globals").TagInstance, renderer.MatchGlobals);
      }
      finally
      {
        Directory.Delete(other, true);
      }
    }

    [Fact]
    public void TheWaterLayerDrawsAtItsTargetsSizeAndAResizeReleasesTheOldTargets()
    {
      var viewports = new System.Collections.Generic.List<SharpDX.Mathematics.Interop.RawViewportF>();
      // While the water layer draws, the callback reads the first viewport; it runs once in the
      // one frame drawn.
      renderer.DrawInLayer(PrometheusRenderLayer.water, () => viewports.Add(renderer.Device.ImmediateContext.Rasterizer.GetViewports<SharpDX.Mathematics.Interop.RawViewportF>()[0]));
      renderer.DrawFrame();
      // The water layer's viewport is 1024x512 even though the view is 640x480.
      Assert.Equal((1024f, 512f), (viewports.Single().Width, viewports.Single().Height));

      // The back buffer and the water reflection and refraction targets, with their resources, are
      // kept before the resize, and the resize must dispose each of them.
      SharpDX.DisposeBase[] targets = { renderer.GlobalBackBufferResource, renderer.GlobalBackBufferTarget, renderer.GlobalWaterReflectionResource, renderer.GlobalWaterReflectionTarget, renderer.GlobalWaterRefractionResource, renderer.GlobalWaterRefractionTarget };
      renderer.ResizeView(new Size(800, 600));
      Assert.All(targets, target => Assert.True(target.IsDisposed));
    }

    [Fact]
    public void ADecalDecoratorWithoutAShaderIsPassedOver()
    {
      // the first bsp's one decorator cell holds a group of a floating decal whose permutation has no shader
      string other = folder + "_decorators";
      WriteScenario(other);
      try
      {
        // The set gets one floating-decal class whose only permutation is left without a shader.
        TagFile set = NewTag(other, @"decorators\grass.decorator_set");
        ((decorator_set_block)set.TagInstance).geometry_section_info.raw_data.Data = BitConverter.GetBytes(0x626C6B68).Concat(new byte[60]).ToArray(); // 'blkh', no vertices
        decorator_classes_block decal = ((decorator_set_block)set.TagInstance).classes.AddNewBlock();
        decal.type = decorator_classes_block.e_type.floating_decal;
        decal.permutations.AddNewBlock();
        // The scenario and bsp are read back from the copy, edited, and saved again before the
        // collection is built.
        TagFile scenarioFile = TagFile.ReadFromFile(other, ScenarioPath);
        Reference(scenarioFile, ((scenario_block)scenarioFile.TagInstance).decorator_palette.AddNewBlock().decorator_set, @"decorators\grass.decorator_set");
        TagFile bspFile = TagFile.ReadFromFile(other, @"scenarios\test\a.scenario_structure_bsp");
        decorator_placement_definition_block decorators = ((scenario_structure_bsp_block)bspFile.TagInstance).decorators1.AddNewBlock();
        // The cell has no children and holds one group, and that group points at decorator palette
        // entry 0, the set just added.
        decorators.cells.Add(new decorator_cell_collection_block { child_index = -1, child_index1 = -1, child_index2 = -1, child_index3 = -1, child_index4 = -1, child_index5 = -1, child_index6 = -1, child_index7 = -1, group_count = 1 });
        decorators.groups.Add(new decorator_group_block { decorator_set = 0 });
        Assert.True(set.Save() && scenarioFile.Save() && bspFile.Save());

        var collection = new TagFileCollection<TagFile>(other, false, false);
        collection.Initialize();
        renderer.SetActiveScenario(TagCacheCollection.AddTagCache(collection), collection[collection.IndexOf(ScenarioPath)].Datum);
        renderer.Camera.UpdatePositionRotation(new Vector3(-3, 0, 0.5f), Vector2.Zero); // the cluster's bounds (at the origin) and the group in sight
        renderer.DrawFrame();
        // The frame must finish with the cluster in view, even though the decal has no shader.
        Assert.False(renderer.ActiveBsp.clusters[0].culled);
      }
      finally
      {
        Directory.Delete(other, true);
      }
    }

    [Fact]
    public void ARayThroughTheVehicleSpawnPicksItAndARayBesideItDoesNot()
    {
      // Picking uses the scenario instance from the cache; SetActiveScenario is not called.
      var scenario = TagCacheCollection.GetTagCacheFromId(cacheId).GetTagInstance<scenario_block>(scenarioDatum, SerializationFlags.None);
      scenario_vehicle_block jeep = scenario.vehicles[0];

      // A ray going down from z 10 at x 5 meets the top of the ±1 box round (5, 0, 0) at z 1,
      // which is 9 units on.
      Assert.True(jeep.DoPickingTest(renderer, new Ray(new Vector3(5, 0, 10), -Vector3.UnitZ), scenario, out float distance, out object picked));
      Assert.Equal(9f, distance, 3);
      Assert.Same(jeep, ((ScenarioSpawnHitTestResult)picked).SpawnBlockInstance);
      // At x 7 the ray passes outside the box's x range of 4 to 6, and a miss leaves picked null.
      Assert.False(jeep.DoPickingTest(renderer, new Ray(new Vector3(7, 0, 10), -Vector3.UnitZ), scenario, out _, out picked));
      Assert.Null(picked);
    }

    [Fact]
    public void APlayerStartWithoutItsModelIsNotPickedAndNetgameEquipmentNamingAVehicleIs()
    {
      var scenario = TagCacheCollection.GetTagCacheFromId(cacheId).GetTagInstance<scenario_block>(scenarioDatum, SerializationFlags.None);
      // The player start at the origin has no model to test against, so the ray through it picks
      // nothing.
      Assert.False(scenario.player_starting_locations[0].DoPickingTest(renderer, new Ray(new Vector3(0, 0, 10), -Vector3.UnitZ), scenario, out _, out object picked));
      Assert.Null(picked);

      var equipment = scenario.netgame_equipment.AddNewBlock();
      // The equipment names the jeep's vehicle tag, so it is picked using the jeep's bounds at its
      // own position.
      equipment.item_vehicle_collection.Datum = scenario.vehicle_palette[0].name.Datum;
      equipment.position = new Vector3(5, 0, 0);
      Assert.True(equipment.DoPickingTest(renderer, new Ray(new Vector3(5, 0, 10), -Vector3.UnitZ), scenario, out float distance, out picked));
      Assert.Equal(9f, distance, 3);
      // GetBoundingBox gives the model's box round the origin, not shifted to the equipment's
      // position.
      Assert.Equal(new Vector3(-1), equipment.GetBoundingBox(scenario).Minimum);
    }

    [Fact]
    public void AlwaysDrawSkyWithNoSkyDrawsNone()
    {
      renderer.SetActiveScenario(cacheId, scenarioDatum);
      scenario_block scenario = renderer.ActiveScenario;
      // With always_draw_sky set, no skies and a cluster sky index of 255, the visible sky index
      // must be -1 and the frame must still draw.
      scenario.flags |= scenario_block.b_flags.always_draw_sky;
      scenario.skies.Clear();
      renderer.ActiveBsp.clusters[0].scenario_visible_sky_index = 255;

      Assert.Equal(-1, scenario.GetVisibleSkyIndex(new Vector3(0, 0, 0.5f)));
      renderer.DrawFrame();
    }

    /// <summary>
    /// Runs one ImGui frame: it begins the frame, draws the dialog and ends with Render.
    /// </summary>
    private static void Frame(ImGuiDialogBox dialog)
    {
      ImGui.NewFrame();
      dialog.DrawDialog();
      ImGui.Render();
    }

    [Fact]
    public void TheSpawnPaletteEditorAddsACheckedVehicleToTheScenarioPalette()
    {
      renderer.SetActiveScenario(cacheId, scenarioDatum);
      var editor = new SpawnPaletteEditorDialog(renderer, ScenarioSpawnPalette.vehicle);
      // The first frame shows the window.
      editor.ShowDialog();
      Frame(editor);

      // the tree lists the folder "objects" (jeep, in the palette) and then tank, which is not
      ImGui.NewFrame();
      editor.DrawDialog();
      // Repeats the window and child names in the dialog's order so that GetID hashes the
      // checkbox's name on the same ID stack the dialog builds.
      ImGui.Begin("Spawn Palette Editor");
      NVector2 pos = ImGui.GetWindowPos(), size = ImGui.GetWindowSize();
      ImGui.BeginChild("tag_selection_tree", new NVector2(renderer.ViewSize.Width / 4.0f, renderer.ViewSize.Height / 2.0f));
      ImGui.BeginChild("tag_file_tree", new NVector2(0, 0), true);
      uint id = ImGui.GetID("##chk_tank.vehicle");
      ImGui.EndChild();
      ImGui.EndChild();
      ImGui.End();
      ImGui.Render();

      var io = ImGui.GetIO();
      NVector2 at = default;
      // Scans the window in 4-pixel steps and draws a frame at each mouse position until ImGui
      // reports the tank's checkbox as hovered. Both loops stop once at is set.
      for (float y = pos.Y + 4; y < pos.Y + size.Y && at == default; y += 4)
        for (float x = pos.X + 4; x < pos.X + size.X && at == default; x += 4)
        {
          io.AddMousePosEvent(x, y);
          Frame(editor);
          if (igGetHoveredID() == id)
            at = new NVector2(x, y);
        }
      // at stays at its default only if no point in the window hovered the checkbox.
      Assert.NotEqual(default, at);
      // One press frame and one release frame make the click.
      io.AddMouseButtonEvent(0, true);
      Frame(editor);
      io.AddMouseButtonEvent(0, false);
      Frame(editor);

      scenario_block scenario = renderer.ActiveScenario;
      // The tank is added after the jeep, and the scenario is marked as having unsaved changes.
      Assert.Equal(new[] { @"objects\jeep.vehicle", "tank.vehicle" }, scenario.vehicle_palette.Select(p => scenario.TagCacheOwner[p.name.Datum].GetFullTagPath()));
      Assert.Equal("vehi", scenario.vehicle_palette[1].name.GroupTag.AsString());
      Assert.True(scenario.GetTagChangeHistory().UnsavedChanges);
    }
  }
}
