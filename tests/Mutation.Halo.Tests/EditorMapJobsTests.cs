using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using GameToolsDotNet.Rendering.ImGuiUI.Controls;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.UI.Utilities;
using Prometheus;
using Prometheus.Rendering;
using Xunit;

namespace Mutation.Halo.Tests
{
  /// <summary>The File menu's map jobs: a tag collection from maps, Open Map, Build map.</summary>
  [Collection("ImGui context")]
  public class EditorMapJobsTests : EditorHarness
  {
    private string Tags => folder + "\\tags";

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

    private object Field(string name)
    {
      return typeof(PrometheusUIRenderer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renderer);
    }

    private FileNameTreeNode<FileTreeDatum>[] TagTreeRoots()
    {
      return ((ImGuiResourceSelectTree<FileTreeDatum>)Field("tagFileTree")).Nodes.ToArray();
    }

    // The native file dialog of Open Map stands between the menu and the job: this is the call the menu item makes with the path chosen there.
    private void OpenMap(string path)
    {
      typeof(PrometheusUIRenderer).GetMethod("OpenMapFile", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
        .Invoke(renderer, new object[] { path });
    }

    [Fact]
    public void OpenMapShowsTheMapReadOnlyInTheTagTreeAndMakesItsScenarioActive()
    {
      string map = WriteMap();
      renderer.DrawFrame();

      OpenMap(map);
      Until(() => renderer.ActiveScenario != null);

      FileNameTreeNode<FileTreeDatum> root = TagTreeRoots().Last();
      Assert.Equal("test.map (read-only)", root.Name);
      Assert.Equal(renderer.ActiveTagCacheId, root.FileDatum.CacheId);
      Assert.True(TagCacheCollection.GetTagCacheFromId(renderer.ActiveTagCacheId).ReadOnly);
      Assert.Equal(CacheMapTests.ScenarioPath, renderer.ActiveScenario.GetFullTagPath());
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
      Assert.Equal(roots, TagTreeRoots().Length);
      Assert.Null(renderer.ActiveScenario);
    }
  }
}
