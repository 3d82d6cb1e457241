using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using GameToolsDotNet.Rendering.ImGuiUI.Controls;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.UI.Utilities;
using Prometheus.Rendering;
using Xunit;

namespace Mutation.Halo.Tests
{
  /// <summary>The File menu's map jobs: a tag collection from maps, Open Map, Build map.</summary>
  [Collection("ImGui context")]
  public class EditorMapJobsTests : EditorHarness
  {
    private string Tags => Path.Combine(folder, "tags"); // a file system watcher under Mono hears nothing in a folder named with a backslash

    // A map compiled by the library from the smallest scenario collection it takes.
    private string WriteMap()
    {
      CacheMapTests.WriteScenarioCollection(Tags);
      string map = folder + "\\test.map";
      new CacheMapBuilder(map, null, false).BuildCacheMap(Tags, CacheMapTests.ScenarioPath);
      return map;
    }

    private void Until(Func<bool> done)
    {
      var time = Stopwatch.StartNew();
      while (!done())
      {
        Assert.True(time.Elapsed.TotalSeconds < 60, "timed out");
        renderer.DrawFrame();
      }
    }

    private bool TasksEnded()
    {
      var tasks = typeof(GameToolsDotNet.Rendering.ImGuiUI.Utilities.UITaskPool).GetField("tasks", BindingFlags.NonPublic | BindingFlags.Instance);
      return ((System.Collections.ICollection)tasks.GetValue(Field("taskPool"))).Count == 0;
    }

    private object Field(string name)
    {
      return typeof(PrometheusUIRenderer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renderer);
    }

    private FileNameTreeNode<FileTreeDatum>[] TagTreeRoots()
    {
      return ((ImGuiResourceSelectTree<FileTreeDatum>)Field("tagFileTree")).Nodes.ToArray();
    }

    // The text of the one message box the editor shows.
    private string ShownMessage()
    {
      var box = ((System.Collections.IList)Field("dialogBoxStack")).OfType<ImGuiMessageBox>().Single();
      return (string)typeof(ImGuiMessageBox).GetField("message", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
    }

    // The native file dialog of Open Map stands between the menu and the job: this is the call the menu item makes with the path chosen there.
    private void OpenMap(string path)
    {
      typeof(PrometheusUIRenderer).GetMethod("OpenMapFile", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
        .Invoke(renderer, new object[] { path });
    }

    // Likewise for File > Import PC Map.
    private void Import(string path)
    {
      typeof(PrometheusUIRenderer).GetMethod("Import", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
        .Invoke(renderer, new object[] { path });
    }

    private void ClickOk()
    {
      RectangleF ok = Find("Ok");
      Click(new PointF(ok.Left + ok.Width / 2f, ok.Top + ok.Height / 2f));
    }

    // The middle of a row of the open menu, counted from its top, or from its bottom for a negative row, past the separators given.
    private static PointF MenuRow(int row, int separators)
    {
      RectangleF menu = DrawnWindows().First(w => w.Key.StartsWith("##Menu_00")).Value;
      ImGuiStylePtr style = ImGui.GetStyle();
      float y = style.WindowPadding.Y + Math.Abs(row + (row < 0 ? 1 : 0)) * (ImGui.GetFontSize() + style.ItemSpacing.Y) + separators * style.ItemSpacing.Y + ImGui.GetFontSize() / 2f;
      return new PointF(menu.Left + menu.Width / 2f, row < 0 ? menu.Bottom - y : menu.Top + y);
    }

    // The middle of a button on the bottom row of a dialog, whose row of equal buttons starts at left.
    private static PointF BottomButton(RectangleF box, float left, float width)
    {
      return new PointF(left + width / 2f, box.Bottom - ImGui.GetStyle().WindowPadding.Y - ImGui.GetFrameHeight() / 2f);
    }

    // File > New Tag Collection, with the tag folder typed in and the sources given; then Ok.
    private void NewTagCollection(string tagFolder, string source)
    {
      renderer.DrawFrame();
      Click(MenuBarItem("File"));
      renderer.DrawFrame();
      Click(MenuRow(0, 0));
      renderer.DrawFrame();
      RectangleF box = DrawnWindows()["New Tag Collection"];
      ImGuiStylePtr style = ImGui.GetStyle();
      // the folder field is below the title bar, the "Tag Folder" line and an 8 px space
      Click(new PointF(box.Left + style.WindowPadding.X + 30f,
        box.Top + ImGui.GetFrameHeight() + style.WindowPadding.Y + ImGui.GetFontSize() + 2 * style.ItemSpacing.Y + 8f + ImGui.GetFrameHeight() / 2f));
      foreach (char c in tagFolder)
        Send(0x0102, c, PointF.Empty); // WM_CHAR
      renderer.DrawFrame();
      // "Add map" and "Add folder" take the paths from native file dialogs: this adds the path as they do with the one chosen there
      var dialog = ((System.Collections.IList)Field("dialogBoxStack")).OfType<Prometheus.Rendering.UI.Dialogs.NewTagCollectionDialog>().Single();
      ((System.Collections.Generic.List<string>)typeof(Prometheus.Rendering.UI.Dialogs.NewTagCollectionDialog)
        .GetField("tagSourcePaths", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Add(source);
      renderer.DrawFrame();
      // Ok is the first of two 80 px buttons centred on the bottom row
      Click(BottomButton(box, box.Left + box.Width / 2f - (2 * 80f + style.ItemInnerSpacing.X) / 2f, 80f));
      Assert.Equal(tagFolder, dialog.TagFolderPath);
    }

    [Fact]
    public void NewTagCollectionFromAMapDecompilesItsTagsAndOpensTheCollection()
    {
      string map = WriteMap();
      string collection = folder + "\\collection";

      NewTagCollection(collection, map);
      bool progressShown = false;
      Until(() => (progressShown |= DrawnWindows().ContainsKey("Creating tag collection...")) && DrawnWindows().ContainsKey("Open collection"));
      RectangleF box = DrawnWindows()["Open collection"];
      // Yes is the first of two 80 px buttons centred on the bottom row
      Click(BottomButton(box, box.Left + (box.Width - (2 * 80f + ImGui.GetStyle().ItemSpacing.X)) / 2f, 80f));
      Until(() => TagTreeRoots().Any(r => r.Name == collection));

      TagCache tags = TagCacheCollection.GetTagCacheFromId(TagTreeRoots().Single(r => r.Name == collection).FileDatum.CacheId);
      Assert.Equal(new[] { @"globals\globals.globals", CacheMapTests.ScenarioPath, @"scenarios\test\test.scenario_structure_bsp", @"sound\sound_classes.sound_classes" },
        tags.ToArray().Select(t => t.GetFullTagPath()).OrderBy(p => p, StringComparer.Ordinal));
    }

    [Fact]
    public void OpenMapShowsTheMapReadOnlyInTheTagTreeAndMakesItsScenarioActive()
    {
      string map = WriteMap();
      renderer.DrawFrame();
      renderer.OpenTagCollection(Tags);
      Until(() => TagTreeRoots().Any(r => r.Name == Tags));
      int folderId = renderer.ActiveTagCacheId;
      TagCache tags = TagCacheCollection.GetTagCacheFromId(folderId);

      // frames run all the while a map's scenario replaces the folder's on a worker, often enough for a race to show
      for (int i = 0; i < 100; i++)
      {
        renderer.LoadAndSetActiveScenario(folderId, tags[tags.IndexOf(CacheMapTests.ScenarioPath)].Datum);
        Until(TasksEnded);
        File.Copy(map, folder + "\\test" + i + ".map");
        OpenMap(folder + "\\test" + i + ".map");
        Until(TasksEnded);
      }

      FileNameTreeNode<FileTreeDatum> root = TagTreeRoots().Last();
      Assert.Equal("test99.map (read-only)", root.Name);
      Assert.Equal(renderer.ActiveTagCacheId, root.FileDatum.CacheId);
      Assert.True(TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId).ReadOnly);
      Assert.Equal(CacheMapTests.ScenarioPath, renderer.ActiveScenario.GetFullTagPath());
      Assert.Empty(((System.Collections.IList)Field("dialogBoxStack")).OfType<ImGuiMessageBox>());
    }

    [Fact]
    public void BuildMapCompilesTheActiveScenarioIntoAMapAndSaysSo()
    {
      CacheMapTests.WriteScenarioCollection(Tags);
      renderer.DrawFrame();
      // the calls of File > Open Folder > (a configured folder) and of the tag tree's "Set active scenario"
      renderer.OpenTagCollection(Tags);
      Until(() => TagTreeRoots().Any(r => r.Name == Tags));
      TagCache tags = TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId);
      renderer.LoadAndSetActiveScenario(renderer.ActiveTagCacheId, tags[tags.IndexOf(CacheMapTests.ScenarioPath)].Datum);
      Until(() => renderer.ActiveScenario != null);
      renderer.DrawFrame();

      Click(MenuBarItem("File"));
      renderer.DrawFrame();
      // Build map is the row above Exit, across a separator
      Click(MenuRow(-2, 1));
      bool progressShown = false;
      Until(() => (progressShown |= DrawnWindows().Keys.Any(w => w.StartsWith("Compiling "))) && DrawnWindows().ContainsKey("Operation completed"));

      Assert.True(H2XCacheMap.CheckForEngineCompatibility(Tags + "\\test.map"));
      RectangleF box = DrawnWindows()["Operation completed"];
      Click(BottomButton(box, box.Left + (box.Width - 80f) / 2f, 80f));
      renderer.DrawFrame();
      Assert.False(DrawnWindows().Keys.Any(w => w == "Operation completed" || w.StartsWith("Compiling ")));
    }

    [Fact]
    public void NewTagCollectionRefusesAFolderSourceWithItsMessage()
    {
      Directory.CreateDirectory(Tags);

      NewTagCollection(folder + "\\collection", Tags);
      Until(() => DrawnWindows().ContainsKey("Tag collection error"));

      Assert.Equal("Tag folder import not supported", ShownMessage());
      Assert.False(DrawnWindows().ContainsKey("Creating tag collection..."));
    }

    [Fact]
    public void NewTagCollectionNamesAMapItCouldNotRead()
    {
      NewTagCollection(folder + "\\collection", folder + "\\missing.map");
      Until(() => DrawnWindows().ContainsKey("Open collection"));
      Assert.False(Find("Failed to read map").IsEmpty);
    }

    [Fact]
    public void OpenMapRefusesAFileThatIsNoMap()
    {
      CacheMapTests.WriteScenarioCollection(Tags);
      renderer.DrawFrame();
      int roots = TagTreeRoots().Length;

      OpenMap(Tags + "\\" + CacheMapTests.ScenarioPath);
      renderer.DrawFrame();
      renderer.DrawFrame();

      Assert.Contains("Invalid map file", DrawnWindows().Keys);
      Assert.StartsWith("Error accessing map file", ShownMessage());
      Assert.Equal(roots, TagTreeRoots().Length);
      Assert.Null(renderer.ActiveScenario);
    }

    [Fact]
    public void ImportPcMapConvertsItsScenarioIntoTheActiveCollection()
    {
      Directory.CreateDirectory(Tags);
      string pcMap = CacheMapTests.WriteVistaMap(folder);
      renderer.DrawFrame();
      renderer.OpenTagCollection(Tags); // File > Open Folder > (a configured folder)
      Until(() => TagTreeRoots().Any(r => r.Name == Tags));

      Import(pcMap);
      Until(() => !Find("Use source map scenario").IsEmpty);
      Assert.True(Find("Lightmap").IsEmpty); // the map's bsp has no lightmap to show
      ClickOk();
      Until(() => DrawnWindows().ContainsKey("Operation completed"));

      Assert.False(Find("Successfully imported").IsEmpty);
      var scenario = (Mutation.Halo.TagGroups.Tags.scenario_block)Mutation.Halo.TagGroups.TagFile.ReadFromFile(Tags, CacheMapTests.ScenarioPath).TagInstance;
      Assert.Single(scenario.structure_bsps);
      Assert.True(File.Exists(Tags + @"\scenarios\test\test.scenario_structure_bsp"));

      // the tag tree lists both tags written into the new folder, and the scenario's node makes it active ("Set active scenario")
      FileNameTreeNode<FileTreeDatum> Node(string name) =>
        TagTreeRoots().Single(r => r.Name == Tags).Nodes.SingleOrDefault(n => n.Name == "scenarios")?.Nodes.SingleOrDefault(n => n.Name == "test")?.Nodes.SingleOrDefault(n => n.Name == name);
      Until(() => Node("test.scenario") != null && Node("test.scenario_structure_bsp") != null);
      renderer.LoadAndSetActiveScenario(Node("test.scenario").FileDatum.CacheId, Node("test.scenario").FileDatum.TagDatum);
      Until(() => renderer.ActiveScenario != null);
      Assert.Equal(CacheMapTests.ScenarioPath, renderer.ActiveScenario.GetFullTagPath());

      // imported again into the scenario now in the folder (the dialog's choice when there is one), the map gives what that scenario
      // references: its bsp, converted anew, and the scenario saved
      ClickOk();
      Import(pcMap);
      Until(() => !Find("Use source map scenario").IsEmpty);
      ClickOk();
      Until(() => DrawnWindows().ContainsKey("Operation completed"));
      Assert.False(Find("Successfully imported 2 tags!").IsEmpty);
    }

    [Fact]
    public void ImportPcMapRefusesAConsoleMapAndOffersNothingForAPcMapItCannotRead()
    {
      string map = WriteMap();
      renderer.DrawFrame();

      Import(map);
      renderer.DrawFrame();
      renderer.DrawFrame();

      Assert.Contains("Incompatible map file", DrawnWindows().Keys);

      // a PC map whose header passes the check and whose tag index has lost its signature
      string broken = CacheMapTests.WriteVistaMap(folder, "broken.map");
      byte[] bytes = File.ReadAllBytes(broken);
      byte[] signature = BitConverter.GetBytes(s_tag_cache_header._k_tag_cache_header_signature);
      bytes[Enumerable.Range(0, bytes.Length - 3).First(i => bytes.Skip(i).Take(4).SequenceEqual(signature))] ^= 0xFF;
      File.WriteAllBytes(broken, bytes);
      Import(broken);
      Until(TasksEnded);
      renderer.DrawFrame();
      Assert.True(Find("Use source map scenario").IsEmpty);
    }
  }
}
