using System;
using System.Collections.Generic;

namespace GameToolsDotNet.Utilities
{
  /// <summary>
  /// A node of a file name tree: a folder (FileDatum null, child nodes) or a file (FileDatum set, no child nodes).
  /// Paths are separated by '\'.
  /// </summary>
  public class FileNameTreeNode<T>
  {
    public const char PathSeparator = '\\';

    /// <summary>Set by the user interface: whether the node's check box is ticked.</summary>
    public bool Checked;

    /// <summary>Set by the user interface: whether the folder is shown opened.</summary>
    public bool Expanded;

    public string Name { get; set; }

    public T FileDatum { get; set; }

    public FileNameTreeNode<T> Parent { get; private set; }

    /// <summary>Folders first, then files, each sorted by name.</summary>
    public List<FileNameTreeNode<T>> Nodes { get; } = new List<FileNameTreeNode<T>>();

    public FileNameTreeNode(string name, T fileDatum)
    {
      Name = name;
      FileDatum = fileDatum;
    }

    /// <summary>The names from the root down to this node, joined by '\'.</summary>
    public string GetFullPath()
    {
      return Parent == null ? Name : Parent.GetFullPath() + PathSeparator + Name;
    }

    /// <summary>Adds a file at a path relative to this node, creating the folders on the way.</summary>
    public FileNameTreeNode<T> Add(string path, T fileDatum)
    {
      string[] names = path.Split(new[] { PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
      FileNameTreeNode<T> node = this;

      for (int i = 0; i < names.Length - 1; i++)
      {
        FileNameTreeNode<T> folder = node.Find(names[i], true);
        if (folder == null)
          folder = node.Insert(new FileNameTreeNode<T>(names[i], default));

        node = folder;
      }

      return node.Insert(new FileNameTreeNode<T>(names[names.Length - 1], fileDatum));
    }

    /// <summary>Removes the file at a path relative to this node; with removeEmptyFolders the folders it leaves empty go too.</summary>
    public bool Remove(string path, bool removeEmptyFolders)
    {
      string[] names = path.Split(new[] { PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
      FileNameTreeNode<T> node = this;

      for (int i = 0; i < names.Length && node != null; i++)
        node = node.Find(names[i], i < names.Length - 1);

      if (node == null)
        return false;

      do
      {
        FileNameTreeNode<T> parent = node.Parent;
        parent.Nodes.Remove(node);
        node.Parent = null;
        node = parent;
      }
      while (removeEmptyFolders && node != this && node.Nodes.Count == 0);

      return true;
    }

    private FileNameTreeNode<T> Find(string name, bool folder)
    {
      foreach (FileNameTreeNode<T> node in Nodes)
      {
        if ((node.FileDatum == null) == folder && string.Equals(node.Name, name, StringComparison.OrdinalIgnoreCase))
          return node;
      }

      return null;
    }

    private FileNameTreeNode<T> Insert(FileNameTreeNode<T> node)
    {
      int index = 0;
      while (index < Nodes.Count && Compare(Nodes[index], node) <= 0)
        index++;

      node.Parent = this;
      Nodes.Insert(index, node);
      return node;
    }

    private static int Compare(FileNameTreeNode<T> a, FileNameTreeNode<T> b)
    {
      bool aIsFolder = a.FileDatum == null;
      if (aIsFolder != (b.FileDatum == null))
        return aIsFolder ? -1 : 1;

      return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
    }
  }
}
