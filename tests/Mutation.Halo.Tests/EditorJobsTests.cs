/*
 * Drives the editor end to end, the way a user would. Each test writes tags into its own temporary
 * folder and starts the renderer on a hidden window. It then clicks menus, tree nodes and tool
 * buttons by sending window messages, and it finds these controls by the text ImGui drew in the
 * last frame. Results are checked on the renderer's state and on tag files read back from disk.
 * Background jobs are awaited with Until, which draws frames and runs callbacks queued on
 * MessageLoop. Dispose throws away any unsaved edits in the folder's collection, restores the
 * global config values the tests change, and deletes the folder.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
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
using static Mutation.Halo.Tests.EditorHarness;

namespace Mutation.Halo.Tests
{
  /// <summary>
  /// The editor's jobs driven from its window: the renderer on a hidden window and the stand-in device, mouse and keys
  /// sent as window messages, and items found by the text ImGui drew for them.
  /// </summary>
  [Collection("ImGui context")]
  public class EditorJobsTests : IDisposable
  {
    /// <summary>
    /// The paths are relative to the test folder; the vehicle collection is written for every test
    /// by the constructor.
    /// </summary>
    private const string VehiclesPath = @"vehicles\set.vehicle_collection";
    private const string ScenarioPath = @"scenarios\test\test.scenario";

    /// <summary>
    /// A new GUID gives each test instance its own folder, so tests never see each other's tags.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "jobs_" + Guid.NewGuid().ToString("N"));
    private readonly System.Windows.Forms.Control window = new System.Windows.Forms.Control();
    private readonly PrometheusUIRenderer renderer;
    /// <summary>
    /// These two config values are captured before any test changes them, so that Dispose can put
    /// them back.
    /// </summary>
    private readonly string updateAddress = Config.Instance().UpdateAddress;
    private readonly string[] tagDirectories = Config.Instance().TagDirectories.ToArray();
    private readonly MessageLoop loop = new MessageLoop();

    /// <summary>What the main window's message loop is to a background worker: its reports wait for the loop.</summary>
    private class MessageLoop : SynchronizationContext
    {
      /// <summary>
      /// Posted callbacks are held here rather than run, until Until drains them on the test thread
      /// between frames.
      /// </summary>
      public readonly ConcurrentQueue<(SendOrPostCallback Callback, object State)> Posted = new ConcurrentQueue<(SendOrPostCallback, object)>();

      public override void Post(SendOrPostCallback callback, object state)
      {
        Posted.Enqueue((callback, state));
      }
    }

    /// <summary>
    /// The folder and its vehicle collection exist before the renderer starts, so any folder opened
    /// afterwards already contains a tag.
    /// </summary>
    public unsafe EditorJobsTests()
    {
      Directory.CreateDirectory(folder);
      NewTag(VehiclesPath).Save();
      // The update check on start is pointed at a local port where no server listens, before the
      // renderer is created.
      Config.Instance().UpdateAddress = "http://127.0.0.1:1/version.json";
      renderer = new PrometheusUIRenderer(window.Handle, new Size(1280, 720),
        new RenderConfig { DebugLayerEnabled = false, UpAxis = UpAxis.Z, RightHandPerspective = true, DrawDistanceMinimum = 0.01f });
      Assert.True(renderer.InitializeGraphics());
      // With no ini file name, ImGui neither reads nor writes layout settings to disk.
      ImGui.GetIO().NativePtr->IniFilename = null;
      // Three frames are drawn so that windows have laid out before any test looks for drawn text.
      Frames(3);
    }

    public void Dispose()
    {
      // edits left in this folder's collection would be asked about at every later exit
      foreach (var cache in TagCacheCollection.GetTagCachesWithUnsavedChanges().Where(c => c.Value.Name == folder))
        foreach (var tag in cache.Value.TagModificationCache.GetUnsavedTags())
          tag.Value.TagInstance.GetTagChangeHistory().DiscardUnsavedChanges();
      // Unsaved edits are discarded before cleanup; the config values are then restored in place
      // and the folder is deleted last.
      renderer.Cleanup();
      window.Dispose();
      Config.Instance().UpdateAddress = updateAddress;
      // The list is refilled in place rather than replaced, undoing the folder that some tests add
      // to it.
      Config.Instance().TagDirectories.Clear();
      Config.Instance().TagDirectories.AddRange(tagDirectories);
      Directory.Delete(folder, true);
    }

    private TagFile NewTag(string tagFilePath)
    {
      // The tag group comes from the extension without its dot; for example,
      // "vehicles\set.vehicle_collection" gives "vehicle_collection".
      TagInstance tag = TagGroups.TagGroups.CreateTagInstance(TagGroups.TagGroups.TagGroupFromFromName(Path.GetExtension(tagFilePath).Substring(1)).GroupTag);
      // The tag's own path drops the extension, so the example above becomes "vehicles\set".
      tag.TagFilePath = tagFilePath.Substring(0, tagFilePath.LastIndexOf('.'));
      return TagFile.CreateNew(folder, tagFilePath, tag);
    }

    /// <summary>
    /// A scenario with one bsp (an open floor, in one empty cluster for the view; a map is built from a bsp without
    /// clusters) and one vehicle spawn, beside the globals.
    /// </summary>
    private void WriteScenario(bool cluster = true)
    {
      // The globals tag gets one block in each of its rasterizer, interface, AI and sound lists,
      // and its sound classes reference points at the sound classes tag.
      TagFile globals = NewTag(@"globals\globals.globals"), soundClasses = NewTag(@"sound\classes.sound_classes");
      var globalsBlock = (globals_block)globals.TagInstance;
      globalsBlock.rasterizer_data.AddNewBlock();
      globalsBlock.interface_tags.AddNewBlock();
      globalsBlock.ai_globals.AddNewBlock();
      var classes = globalsBlock.sound_globals.AddNewBlock().sound_classes;
      // Each reference gets its group tag before AssignTagReference links it to a path.
      classes.GroupTag = "sncl";
      globals.AssignTagReference(classes.Datum, @"sound\classes.sound_classes");
      TagFile scenarioFile = NewTag(ScenarioPath), bspFile = NewTag(@"scenarios\test\bsp.scenario_structure_bsp");
      var scenario = (scenario_block)scenarioFile.TagInstance;
      var reference = scenario.structure_bsps.AddNewBlock().structure_bsp;
      reference.GroupTag = "sbsp";
      scenarioFile.AssignTagReference(reference.Datum, @"scenarios\test\bsp.scenario_structure_bsp");
      var bsp = (scenario_structure_bsp_block)bspFile.TagInstance;
      var collision = bsp.collision_bsp.AddNewBlock();
      // The floor plane and its single 3d node repeat the ones in the collision tests, but with no
      // 2d nodes or surfaces.
      collision.planes.Add(new planes_block { plane = new RealPlane3d(0, 0, 1, 0) });
      collision.bsp3d_nodes.Add(new bsp3d_nodes_block { plane = 0, front_child = 0, front_child_flags = 0x80, back_child = -1, back_child_flags = 0xFF });
      bsp.leaves.AddNewBlock();
      // Only the compile test passes false, so that the map is built from a bsp without clusters.
      if (cluster)
        bsp.clusters.AddNewBlock();
      var palette = scenario.vehicle_palette.AddNewBlock().name;
      palette.GroupTag = "vehi";
      scenarioFile.AssignTagReference(palette.Datum, @"objects\jeep.vehicle");
      // Type 0 is the index of the jeep's entry in the vehicle palette.
      scenario.vehicles.AddNewBlock().type = 0;
      // All five tags must save, or the test stops here.
      foreach (TagFile file in new[] { globals, soundClasses, scenarioFile, bspFile, NewTag(@"objects\jeep.vehicle") })
        Assert.True(file.Save());
    }

    private TagFileCollection<TagFile> OpenFolder()
    {
      // The folder opens in the background, so the test waits until the renderer has an active
      // cache before casting it.
      renderer.OpenTagCollection(folder);
      Until(() => renderer.ActiveTagCacheId != -1);
      Frames(2);
      return (TagFileCollection<TagFile>)TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId);
    }

    private scenario_block OpenScenario()
    {
      WriteScenario();
      TagFileCollection<TagFile> tags = OpenFolder();
      // The scenario is found by its path in the collection and loaded through its datum; its bsp
      // arrives later, which is why the test waits on ActiveBsp.
      renderer.LoadAndSetActiveScenario(renderer.ActiveTagCacheId, tags[tags.IndexOf(ScenarioPath)].Datum);
      Until(() => renderer.ActiveBsp != null);
      Frames(3);
      return renderer.ActiveScenario;
    }

    /// <summary>Where the window whose draw list has this name drew, in the last frame.</summary>
    private static RectangleF WindowRect(string name)
    {
      // The rectangle is empty when no draw list has that owner name, for example when the window
      // is hidden or did not draw.
      return DrawnWindows().TryGetValue(name, out RectangleF rect) ? rect : RectangleF.Empty;
    }

    /// <summary>Sets the spawn time of the vehicle collection as the tag editor does, leaving it unsaved.</summary>
    private vehicle_collection_block Edit(TagFileCollection<TagFile> tags, short value)
    {
      var set = (vehicle_collection_block)tags.GetTagFile(VehiclesPath).TagInstance;
      // The change is recorded in the history with a getter and setter so that the unsaved list
      // and undo both see it; the field itself is set on the next line.
      set.GetTagChangeHistory().AddChange(new GenericTagChangeRecord(TagChangeSource.User, TagChangeType.GeneralFieldChange,
        () => set.spawn_time__in_seconds__0___default, v => set.spawn_time__in_seconds__0___default = (short)v) { NewValue = value });
      set.spawn_time__in_seconds__0___default = value;
      Frames(2);
      return set;
    }

    private void Frames(int count)
    {
      for (int i = 0; i < count; i++)
        renderer.DrawFrame();
    }

    /// <summary>Draws frames until the condition holds (background tasks finish between frames).</summary>
    private void Until(Func<bool> condition)
    {
      // The loop runs at most 500 rounds of 10 ms plus a frame each, a bit over five seconds; the
      // assert after it fails the test if the condition never held.
      for (int i = 0; i < 500 && !condition(); i++)
      {
        Thread.Sleep(10);
        // Reports posted by workers run here on the test thread, before the frame that would show
        // them.
        while (loop.Posted.TryDequeue(out var call))
          call.Callback(call.State);
        renderer.DrawFrame();
      }
      Assert.True(condition());
    }

    private void Send(int message, int wParam, PointF pixel)
    {
      // The y coordinate goes in the high 16 bits and x in the low 16 bits: (100.4, 50.6) rounds
      // to x=100, y=51, giving (51 << 16) | 100.
      int lParam = ((int)Math.Round(pixel.Y) << 16) | ((int)Math.Round(pixel.X) & 0xFFFF);
      renderer.WndProcMessageUpdate(window.Handle, (WindowMessage)message, new IntPtr(wParam), new IntPtr(lParam));
    }

    /// <summary>Moves to the pixel and clicks it (left or right), then draws frames until what opened shows.</summary>
    private void Click(PointF pixel, bool right = false)
    {
      Send(0x0200, 0, pixel); // WM_MOUSEMOVE
      renderer.DrawFrame();
      // The wParam gives the button that is held during the press: 1 for left, 2 for right.
      Send(right ? 0x0204 : 0x0201, right ? 2 : 1, pixel); // WM_RBUTTONDOWN / WM_LBUTTONDOWN
      renderer.DrawFrame();
      Send(right ? 0x0205 : 0x0202, 0, pixel); // WM_RBUTTONUP / WM_LBUTTONUP
      // After the release, three frames let a popup or window that the click opened appear before
      // the next Find.
      Frames(3);
    }

    private void Click(string text, bool right = false)
    {
      RectangleF found = Find(text);
      // The text is passed as the assert message, so a failure names the label that was not drawn.
      Assert.False(found.IsEmpty, text);
      Click(new PointF(found.X + found.Width / 2, found.Y + found.Height / 2), right);
    }

    /// <summary>Clicks the arrow left of a tree node's label, which opens or closes the node.</summary>
    private void Expand(string label)
    {
      RectangleF found = Find(label);
      // The arrow is taken to sit half a font size plus the frame padding left of the label's
      // first glyph.
      Click(new PointF(found.Left - ImGui.GetFontSize() / 2 - ImGui.GetStyle().FramePadding.X, found.Y + found.Height / 2));
    }

    [Fact]
    public void FileOpenFolderListsTheTagsAndRefusesTheSameFolderTwice()
    {
      // The folder is added to the tag directories so the Open Folder menu lists it, and the click
      // then hits its path text.
      Config.Instance().TagDirectories.Add(folder);
      Click("File");
      Click("Open Folder");
      Click(folder);
      Until(() => !Find("vehicles").IsEmpty);
      Assert.Equal(folder, TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId).Name);

      Click("File");
      Click("Open Folder");
      Click(folder);
      // Opening the folder that is already open shows an error instead of a second collection.
      Assert.False(Find("Tag collection error").IsEmpty);
    }

    [Fact]
    public void OpenFolderOpensAFolderWhoseNameExtendsAnOpenOnesAndReportsAFolderThatIsGone()
    {
      // "tags2" begins with "tags", so a plain prefix comparison of the two paths would wrongly
      // treat them as the same folder.
      string tags = Path.Combine(folder, "tags"), moreTags = Path.Combine(folder, "tags2", "tags");
      Directory.CreateDirectory(tags);
      Directory.CreateDirectory(moreTags);
      renderer.OpenTagCollection(tags);
      Until(() => renderer.ActiveTagCacheId != -1);
      renderer.OpenTagCollection(moreTags);
      Until(() => TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId).Name == moreTags);
      Assert.True(Find("Tag collection error").IsEmpty);

      // A folder that does not exist is reported in a separate folder error.
      renderer.OpenTagCollection(Path.Combine(folder, "gone"));
      Until(() => !Find("Tag folder error").IsEmpty);
    }

    [Fact]
    public void TreeNewTagWritesTheTagAndAnExistingPathAsksBeforeOverwriting()
    {
      TagFileCollection<TagFile> tags = OpenFolder();
      Click("vehicles", true);
      Click("New tag");
      Click("Ok");
      // The dialog's default name is accepted, so exactly one "new_tag" file is written; the
      // collection count of 2 includes the vehicle collection.
      string[] written = Directory.GetFiles(Path.Combine(folder, "vehicles"), "new_tag.*");
      Assert.Single(written);
      Assert.Equal(2, tags.ToArray().Length);

      Click("vehicles", true);
      Click("New tag");
      Click("Ok");
      Assert.False(Find("do you want to overwrite it?").IsEmpty);
      Click("No");
      Assert.True(Find("do you want to overwrite it?").IsEmpty);
      Click("Cancel");
      Assert.Equal(2, tags.ToArray().Length);

      // Yes puts a new default tag in place of the edited one
      byte[] fresh = File.ReadAllBytes(written[0]);
      TagFile edited = tags.GetTagFile(tags[tags.IndexOf(@"vehicles\" + Path.GetFileName(written[0]))].Datum);
      TagFileTests.AddBlockElements(edited.TagInstance, 0);
      edited.Save();
      Assert.NotEqual(fresh.Length, new FileInfo(written[0]).Length);
      Click("vehicles", true);
      Click("New tag");
      Click("Ok");
      Click("Yes");
      Assert.Equal(fresh, File.ReadAllBytes(written[0]));
      Assert.Equal(2, tags.ToArray().Length);
    }

    [Fact]
    public void TreeEditOpensTheTagInTheTagEditor()
    {
      OpenFolder();
      Expand("vehicles");
      // Before Edit, there is no window titled with the tag path and the "###0" id.
      Assert.True(WindowRect(VehiclesPath + "###0").IsEmpty);
      Click("set.vehicle", true); // the tree is narrower than the whole name
      Click("Edit");
      Frames(2); // a new window shows from its second frame

      // the editor window is titled with the tag's path and shows its fields
      Assert.False(WindowRect(VehiclesPath + "###0").IsEmpty);
      Assert.False(Find("spawn time").IsEmpty);
    }

    [Fact]
    public void TreeDeleteRemovesTheTagFileAndItsNode()
    {
      TagFileCollection<TagFile> tags = OpenFolder();
      Expand("vehicles");
      Click("set.vehicle", true); // the tree is narrower than the whole name
      Click("Delete");
      // The delete may finish after the click, so frames are drawn until the node's text is gone.
      Until(() => Find("set.vehicle").IsEmpty);
      Assert.Equal(-1, tags.IndexOf(VehiclesPath));
      Assert.False(File.Exists(Path.Combine(folder, "vehicles", "set.vehicle_collection")));
    }

    [Fact]
    public void TreeSetActiveScenarioLoadsTheScenarioItsBspAndItsSpawns()
    {
      WriteScenario();
      OpenFolder();
      Expand("scenarios");
      Expand("test");
      Click("test.scenario", true);
      Click("Set active scenario");
      Until(() => renderer.ActiveBsp != null);
      Frames(3);
      Assert.Equal(@"scenarios\test\test", renderer.ActiveScenario.TagFilePath);
      Assert.Equal(@"scenarios\test\bsp", renderer.ActiveBsp.TagFilePath);
      // The Vehicles entry is drawn only once the scenario's spawns have loaded.
      Assert.False(Find("Vehicles").IsEmpty);
    }

    [Fact]
    public void TreeFindReferencesListsTheTagsThatReferToIt()
    {
      // the window's worker reports to the loop of the thread that starts it, which Until runs between frames as the main window's loop does
      SynchronizationContext previous = SynchronizationContext.Current;
      // The loop is installed before any window starts its worker, so the worker's reports are
      // posted to it.
      SynchronizationContext.SetSynchronizationContext(loop);
      WriteScenario();
      OpenFolder();
      Expand("objects");
      Click("jeep.vehicle", true);
      Click("Find references");
      Until(() => !Find("Done.").IsEmpty);
      Assert.False(Find(@"Find references to objects\jeep.vehicle").IsEmpty);
      Assert.False(Find(@"scenarios\test\test.scenario").IsEmpty);
      // Only the scenario refers to the jeep through its vehicle palette; the bsp has no reference
      // to it, so it is not listed.
      Assert.True(Find(@"bsp.scenario_structure_bsp").IsEmpty);
      SynchronizationContext.SetSynchronizationContext(previous);
    }

    [Fact]
    public void UnsavedChangesSaveWritesTheTagAndUndoRevertsIt()
    {
      TagFileCollection<TagFile> tags = OpenFolder();
      vehicle_collection_block set = Edit(tags, 45);
      Click("Unsaved"); // the tab is too narrow for the whole title
      ImGuiStylePtr style = ImGui.GetStyle();
      // The x position steps left from the row's text past item spacing, frame padding and a
      // further 8 pixels; the offset then picks a button, 0 for undo and 25 for save.
      Func<float, PointF> besideRow = offset =>
      {
        RectangleF row = Find(@"vehicles\set");
        return new PointF(row.Left - style.ItemSpacing.X - style.FramePadding.X - 8 - offset, row.Y + row.Height / 2);
      };
      Click(besideRow(25)); // save
      Assert.Equal(0, tags.TagModificationCache.UnsavedTagCount);
      // Reading the file back from disk shows 45, proving the save wrote the change and did not
      // just clear the flag.
      Assert.Equal(45, ((vehicle_collection_block)TagFile.ReadFromFile(folder, VehiclesPath).TagInstance).spawn_time__in_seconds__0___default);

      Edit(tags, 60);
      Click(besideRow(0)); // undo
      // Undo brings 60 back to the saved 45 and leaves no unsaved tags.
      Assert.Equal(0, tags.TagModificationCache.UnsavedTagCount);
      Assert.Equal(45, set.spawn_time__in_seconds__0___default);
    }

    [Fact]
    public void SpawnsDeleteRemovesTheSpawnAndLeavesTheScenarioUnsaved()
    {
      scenario_block scenario = OpenScenario();
      Click("Vehicles");
      Click("jeep", true);
      Click("Delete");
      Assert.Empty(scenario.vehicles);
      // Deleting the spawn marks the scenario as unsaved, without writing it.
      Assert.Equal(1, scenario.TagCacheOwner.TagModificationCache.UnsavedTagCount);
      Assert.True(Find("jeep").IsEmpty);
    }

    [Fact]
    public void PathfindingToolSavesASectorOfAClickedTriangleToTheBspAndClearsIt()
    {
      OpenScenario();
      // the bsp's cluster, as parsed: a square floor of two triangles
      var corners = new[] { new SharpDX.Vector3(-20, -20, 0), new SharpDX.Vector3(20, -20, 0), new SharpDX.Vector3(20, 20, 0), new SharpDX.Vector3(-20, 20, 0) };
      // Only the first cluster's render data is replaced, with two triangles (0,1,2) and (0,2,3)
      // across a 40 by 40 square.
      renderer.ActiveBsp.clusters[0].render_data = new global_geometry_section_struct_block { mesh_vertices = corners, unpacked_indices = new ushort[] { 0, 1, 2, 0, 2, 3 } };
      RectangleF toolbar = WindowRect("Toolbar");
      ImGuiStylePtr style = ImGui.GetStyle();
      // Each toolbar button is 32 pixels wide plus frame padding on both sides; y is the centre of
      // the first row, below the window padding.
      float button = 32 + 2 * style.FramePadding.X, y = toolbar.Top + style.WindowPadding.Y + button / 2;
      // The pathfinding button is the second one, one button and one item spacing right of the
      // first.
      var pathfinding = new PointF(toolbar.Left + style.WindowPadding.X + button + style.ItemSpacing.X + button / 2, y);
      // Hovering before clicking makes the button's tooltip show.
      Send(0x0200, 0, pathfinding);
      Frames(2);
      Assert.False(Find("AI pathfinding tools").IsEmpty);
      Click(pathfinding);
      Click("+");
      Assert.False(Find("Sector 0").IsEmpty);
      Click("+S");
      // a point of the first triangle (y < x), where the view shows it
      SharpDX.Vector3 screen = SharpDX.Vector3.Project(new SharpDX.Vector3(6, -3, 0), 0f, 0f, 1280, 720, 0f, 1f, renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
      Click(new PointF(screen.X, screen.Y));
      Assert.False(Find("Hovered triangle: 0").IsEmpty);
      Click("Save to bsp");

      pathfinding_data_block ReadBack() => ((scenario_structure_bsp_block)TagFile.ReadFromFile(folder, @"scenarios\test\bsp.scenario_structure_bsp").TagInstance).pathfinding_data.Single();
      pathfinding_data_block saved = ReadBack();
      Assert.Single(saved.sectors);
      Assert.NotEmpty(saved.links);
      Assert.NotEmpty(saved.vertices);
      // Only triangle 0 was added, so every saved vertex is one of corners 0, 1 and 2.
      Assert.All(saved.vertices, v => Assert.Contains(new SharpDX.Vector3(v.point.x, v.point.y, v.point.z), corners.Take(3)));

      Click("Clear pathfinding data");
      Assert.Empty(ReadBack().sectors);
      Assert.True(Find("Sector 0").IsEmpty);

      // "+S" stays picked with no sector left: a click on the triangle adds to none; an empty sector is saved alone
      Click(new PointF(screen.X, screen.Y));
      Assert.True(Find("Sector 0").IsEmpty);
      Click("+");
      Click("Save to bsp");
      Assert.Single(ReadBack().sectors);
      Assert.Empty(ReadBack().links);

      // seen from above, sector 0 of both triangles and sector 1 of the first alone share the edge from corner 1 to corner 2: each keeps its own ring of links
      renderer.Camera.UpdatePositionRotation(new SharpDX.Vector3(0, 0, 30), new SharpDX.Vector2(0, -1.5f));
      PointF Pixel(float x, float y)
      {
        SharpDX.Vector3 pixel = SharpDX.Vector3.Project(new SharpDX.Vector3(x, y, 0), 0f, 0f, 1280, 720, 0f, 1f, renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);
        return new PointF(pixel.X, pixel.Y);
      }
      Click(Pixel(6, -3));
      Assert.False(Find("Hovered triangle: 0").IsEmpty);
      // (-6,3) has y > x, so it lies in triangle 1, made from corners 0, 2 and 3.
      Click(Pixel(-6, 3));
      Assert.False(Find("Hovered triangle: 1").IsEmpty);
      // A second sector is added, and a click on triangle 0 puts that triangle in it as well.
      Click("+");
      Click(Pixel(6, -3));
      Click("Save to bsp");
      saved = ReadBack();
      Assert.Equal(2, saved.sectors.Count);
      int first = saved.sectors[0].first_link__do_not_set_manually;
      Func<int, int> next = link => saved.links[link].forward_link;
      Assert.NotEqual(first, next(first));
      // A triangle's sector has three edges, so following forward links three times returns to the
      // first link while a single step does not.
      Assert.Equal(first, next(next(next(first))));

      // The first toolbar button switches back to the transform tools, which closes the
      // pathfinding window.
      Click(new PointF(toolbar.Left + style.WindowPadding.X + button / 2, y));
      Assert.True(Find("AI Pathfinding Tools").IsEmpty);
      Assert.False(Find("Transform options").IsEmpty);
    }

    [Fact]
    public void IssuesRetryRemovesTheIssueAndRerunsItsInitialization()
    {
      // The log is cleared first so the single created issue makes the tab read "Issues (1)".
      Mutation.Halo.Rendering.RenderIssuesLog.ClearIssueLog();
      Prometheus.Rendering.UI.Windows.RenderIssuesWindowTest.CreateIssue(renderer);
      Frames(2);
      Click("Issues (1)");
      RectangleF action = Find("Action"), row = Find("Render model");
      // The Action column's button is clicked on the render model's row, a little right of where
      // the column header starts.
      Click(new PointF(action.Left + ImGui.GetStyle().FramePadding.X + 8, row.Y + row.Height / 2));
      Assert.Empty(Mutation.Halo.Rendering.RenderIssuesLog.GetRenderingIssues());
      Assert.False(Find("Issues (0)").IsEmpty);
    }

    [Fact]
    public void SettingsLayersSwitchTheBspDecoratorsAndTheLightmap()
    {
      OpenScenario();
      RectangleF settings = WindowRect("Settings");
      Send(0x0200, 0, new PointF(settings.X + settings.Width / 2, settings.Y + settings.Height / 2));
      // The wheel delta sits in wParam's high word: -10 * 120 is -1200, and the multiplication
      // happens before the shift, so this is ten notches down.
      Send(0x020A, -10 * 120 << 16, PointF.Empty); // WM_MOUSEWHEEL: scroll to the layers at the bottom
      Frames(2);
      Assert.True(renderer.ActiveBsp.drawDecorators);
      Click("Bsp decorators");
      Assert.False(renderer.ActiveBsp.drawDecorators);
      Assert.True(renderer.RenderOptions.DrawLightmap);
      RectangleF lightmap = Find("Lightmap");
      ImGuiStylePtr style = ImGui.GetStyle();
      // its checkbox and colour come first on the row: a square frame each, spaced by the item spacing
      float frame = ImGui.GetFrameHeight();
      // The checkbox centre is half a frame left of the colour box, which takes one frame plus two
      // item spacings left of the label.
      Click(new PointF(lightmap.Left - 2 * style.ItemSpacing.X - frame - frame / 2, lightmap.Y + lightmap.Height / 2));
      Assert.False(renderer.RenderOptions.DrawLightmap);
    }

    [Fact]
    public void SettingsCameraSpeedAndFieldOfViewSetTheCameraAndTheView()
    {
      // a number field sits left of its (here clipped) label and selects its whole text when typing starts: a click
      // starts it in an input field, a double click in a drag field
      foreach (var (label, text, clicks) in new[] { ("Movement", "25", 2), ("Field", "55", 1) })
      {
        RectangleF found = Find(label);
        Assert.False(found.IsEmpty, label);
        for (int i = 0; i < clicks; i++)
          Click(new PointF(found.Left - ImGui.GetStyle().ItemInnerSpacing.X - 20, found.Y + found.Height / 2));
        foreach (char c in text)
          Send(0x0102, c, PointF.Empty); // WM_CHAR
        Send(0x0100, 0x0D, PointF.Empty); // WM_KEYDOWN Enter
        Send(0x0101, 0x0D, PointF.Empty); // WM_KEYUP
        Frames(2);
      }

      Assert.Equal(25f, renderer.Camera.Speed);
      Assert.Equal(55f, renderer.FieldOfView);
    }

    [Fact]
    public void ViewWindowsHideAndShowTheToolbarAndTheMessages()
    {
      Assert.False(WindowRect("Toolbar").IsEmpty);
      Assert.False(Find("Messages").IsEmpty);
      foreach (string window in new[] { "Tools", "Messages" })
      {
        Click("View");
        Click("Windows");
        Click(window);
      }
      // Hiding Tools removes the toolbar window, so no draw list is named "Toolbar" any more.
      Assert.True(WindowRect("Toolbar").IsEmpty);
      Assert.True(Find("Messages").IsEmpty);

      Click("View");
      Click("Windows");
      Click("Messages");
      Assert.False(Find("Messages").IsEmpty);
    }

    [Fact]
    public void TreeCompileScenarioSavesWhenAskedAndWritesTheMap()
    {
      WriteScenario(false);
      // The unsaved edit makes Compile ask to save first, and Yes writes 45 to disk before the map
      // is built.
      Edit(OpenFolder(), 45);
      Expand("scenarios");
      Expand("test");
      Click("test.scenario", true);
      Click("Compile scenario");
      Click("Yes");
      Assert.Equal(45, ((vehicle_collection_block)TagFile.ReadFromFile(folder, VehiclesPath).TagInstance).spawn_time__in_seconds__0___default);
      Until(() => !Find("Map compiled successfully!").IsEmpty);
      // The map is written to the root of the tag folder, named after the scenario.
      Assert.True(new FileInfo(Path.Combine(folder, "test.map")).Length > 0);
      Click("Ok");
    }

    [Fact]
    public void TheCloseBoxOfADockedWindowHidesIt()
    {
      OpenFolder();
      RectangleF tab = Find("Tag Collection");
      // The close box is taken to sit right of the tab text, one inner spacing plus half a font
      // size away.
      var close = new PointF(tab.Right + ImGui.GetStyle().ItemInnerSpacing.X + ImGui.GetFontSize() / 2, tab.Y + tab.Height / 2);
      // Hovering first lets the docked tab draw its close box before the click.
      Send(0x0200, 0, close);
      Frames(2);
      Click(close);
      Assert.True(Find("vehicles").IsEmpty);
    }
  }
}
