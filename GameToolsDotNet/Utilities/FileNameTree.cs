using System.Collections.Generic;

namespace GameToolsDotNet.Utilities
{
  /// <summary>The root of a file name tree.</summary>
  public class FileNameTree<T> : FileNameTreeNode<T>
  {
    public FileNameTree() : base("", default)
    {
    }

    /// <summary>Builds a tree of folders and files from '\'-separated file paths and the datum of each file.</summary>
    public static FileNameTree<T> BuildFileNameTree(IDictionary<string, T> files)
    {
      FileNameTree<T> tree = new FileNameTree<T>();

      foreach (KeyValuePair<string, T> file in files)
        tree.Add(file.Key, file.Value);

      return tree;
    }
  }
}
