using System;
using System.Collections.Generic;
using System.Linq;
using GameToolsDotNet.Rendering.ImGuiUI.Controls;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using NVector2 = System.Numerics.Vector2;

namespace GameToolsDotNet.Rendering.ImGuiUI.Dialogs
{
  /// <summary>
  /// A dialog box that lets the user pick one file of a file name tree, narrowed by a filter text.
  /// Double clicking a file, or Ok with a file selected, hands it to OnResourceSelected and closes with Ok; Cancel closes with Cancel.
  /// </summary>
  public class ImGuiResourceSelectDialog<T> : ImGuiDialogBox
  {
    /// <summary>
    /// The datum of a tree node as the dialog hands it out (Data is the node's datum; default for folders).
    /// </summary>
    public class FileTreeDatum
    {
      public FileTreeDatum(T data)
      {
        Data = data;
      }

      public T Data { get; private set; }
    }

    private readonly ImGuiResourceSelectTree<T> tree = new ImGuiResourceSelectTree<T>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ImGuiResourceSelectDialog{T}" /> class.
    /// </summary>
    /// <param name="title">The window title.</param>
    /// <param name="fileTree">The tree whose nodes are offered (its root is not shown).</param>
    public ImGuiResourceSelectDialog(string title, FileNameTree<T> fileTree)
      : base(title)
    {
      tree.Nodes.AddRange(fileTree.Nodes);
      tree.NodeFilter = IsNodeShown;
      tree.OnTreeNodeDoubleClicked += SelectResource;
    }

    /// <summary>
    /// Gets or sets the text typed in the filter box.
    /// </summary>
    public string Filter { get; set; } = "";

    /// <summary>
    /// Gets or sets the test a node passes to be shown, given its datum and its children's; a folder is also shown while any child is.
    /// </summary>
    public Func<FileTreeDatum, IEnumerable<FileTreeDatum>, bool> TreeNodeFilter { get; set; }

    /// <summary>
    /// Gets or sets the handler given the picked file.
    /// </summary>
    public Action<FileTreeDatum> OnResourceSelected { get; set; }

    protected override void DrawDialogBody()
    {
      string filter = Filter;
      ImGui.SetNextItemWidth(-1);
      if (ImGui.InputTextWithHint("##resource_filter", "Filter", ref filter, 256))
        Filter = filter;

      ImGui.BeginChild("##resource_tree", new NVector2(0, ImGui.GetTextLineHeightWithSpacing() * 20), true);
      tree.DrawControl();
      ImGui.EndChild();

      var selected = tree.SelectedNode;
      ImGui.BeginDisabled(selected == null || selected.Nodes.Count > 0);
      if (ImGui.Button("Ok", new NVector2(80, 0)))
        SelectResource(selected);
      ImGui.EndDisabled();

      ImGui.SameLine();
      if (ImGui.Button("Cancel", new NVector2(80, 0)))
        Result = ImGuiDialogBoxResult.Cancel;
    }

    private void SelectResource(FileNameTreeNode<T> node)
    {
      OnResourceSelected?.Invoke(new FileTreeDatum(node.FileDatum));
      Result = ImGuiDialogBoxResult.Ok;
    }

    private bool IsNodeShown(FileNameTreeNode<T> node)
    {
      if (TreeNodeFilter == null)
        return true;

      var children = node.Nodes.Select(n => new FileTreeDatum(n.FileDatum));
      return TreeNodeFilter(new FileTreeDatum(node.FileDatum), children) || node.Nodes.Any(IsNodeShown);
    }
  }
}
