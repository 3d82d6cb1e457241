/*
 * Builds FileNameTree from relative tag paths and checks how folders and tagged leaves are
 * ordered, linked to their parents and removed. Folders carry no datum, and each leaf carries the
 * value paired with its path. The root's Name becomes the prefix of full paths.
 */
using System.Collections.Generic;
using GameToolsDotNet.Utilities;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class FileNameTreeTests
  {
    [Fact]
    public void TagPathsBecomeFoldersWithTheirTagsAsLeaves()
    {
      var paths = new Dictionary<string, string>
      {
        { @"objects\weapons\rifle\rifle.weapon", "rifle" },
        { @"scenarios\test\test.scenario", "scenario" },
        { @"objects\weapons\rifle\rifle.model", "model" },
        { @"objects\vehicles\car.vehicle", "car" },
        { @"globals.globals", "globals" },
      };

      FileNameTree<string> tree = FileNameTree<string>.BuildFileNameTree(paths);
      tree.Name = @"C:\tags";

      // Folders come before files, and each group is ordered by name. That puts globals.globals
      // after scenarios, even though it was not listed last.
      Assert.Equal(new[] { "objects", "scenarios", "globals.globals" }, tree.Nodes.ConvertAll(n => n.Name));
      FileNameTreeNode<string> objects = tree.Nodes[0];
      Assert.Null(objects.FileDatum);
      Assert.Equal(new[] { "vehicles", "weapons" }, objects.Nodes.ConvertAll(n => n.Name));

      // weapons is the second child of objects, after vehicles, and rifle is its only child.
      FileNameTreeNode<string> rifle = objects.Nodes[1].Nodes[0];
      Assert.Equal(2, rifle.Nodes.Count);
      // Inside rifle the two files are sorted by name, so the model comes first.
      Assert.Equal("rifle.model", rifle.Nodes[0].Name);
      Assert.Equal("model", rifle.Nodes[0].FileDatum);
      Assert.Empty(rifle.Nodes[0].Nodes);
      // Parent links lead from the rifle folder through weapons and objects up to the tree itself.
      Assert.Same(tree, rifle.Parent.Parent.Parent);
      // The full path joins the root's Name and every folder with backslashes.
      Assert.Equal(@"C:\tags\objects\weapons\rifle\rifle.weapon", rifle.Nodes[1].GetFullPath());
      Assert.Equal("globals", tree.Nodes[2].FileDatum);
    }

    [Fact]
    public void RemovingTheLastTagOfAFolderRemovesTheFolderOnlyWhenAsked()
    {
      FileNameTree<string> tree = FileNameTree<string>.BuildFileNameTree(new Dictionary<string, string>
      {
        { @"a\b\one.tag", "1" },
        { @"a\two.tag", "2" },
      });

      // Passing false removes only the leaf; the emptied folder b stays.
      Assert.True(tree.Remove(@"a\b\one.tag", false));
      Assert.Empty(tree.Nodes[0].Nodes[0].Nodes);

      tree.Add(@"a\b\one.tag", "1");
      // The lookup ignores case. Passing true also removes the emptied folder b, leaving a with
      // just two.tag.
      Assert.True(tree.Remove(@"A\B\ONE.TAG", true));
      Assert.Equal(new[] { "two.tag" }, tree.Nodes[0].Nodes.ConvertAll(n => n.Name));
      // A path that is not in the tree returns false.
      Assert.False(tree.Remove(@"a\missing.tag", true));

      // Removing the last tag of a takes a away too, so the root ends up with no children.
      Assert.True(tree.Remove(@"a\two.tag", true));
      Assert.Empty(tree.Nodes);
    }
  }
}
