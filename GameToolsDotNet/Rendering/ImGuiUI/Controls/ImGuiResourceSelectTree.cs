using System;
using System.Collections.Generic;
using GameToolsDotNet.Utilities;
using ImGuiNET;

namespace GameToolsDotNet.Rendering.ImGuiUI.Controls
{
  /// <summary>
  /// Draws file name trees as ImGui tree nodes: folders expand and collapse, a click selects a node,
  /// a double click on a file raises OnTreeNodeDoubleClicked and a right click opens a context menu drawn by OnDrawContextMenu.
  /// </summary>
  public class ImGuiResourceSelectTree<T>
  {
    /// <summary>
    /// Gets the root nodes drawn, in order.
    /// </summary>
    public List<FileNameTreeNode<T>> Nodes { get; } = new List<FileNameTreeNode<T>>();

    /// <summary>
    /// Raised when a file (a node without children) is double clicked.
    /// </summary>
    public event Action<FileNameTreeNode<T>> OnTreeNodeDoubleClicked;

    /// <summary>
    /// Draws the items of a node's context menu; returns true when one was picked, which closes the menu.
    /// </summary>
    public event Func<FileNameTreeNode<T>, bool> OnDrawContextMenu;

    /// <summary>
    /// Gets or sets the node last clicked.
    /// </summary>
    internal FileNameTreeNode<T> SelectedNode { get; set; }

    /// <summary>
    /// Gets or sets the test a node passes to be drawn (all are drawn when null).
    /// </summary>
    internal Func<FileNameTreeNode<T>, bool> NodeFilter { get; set; }

    /// <summary>
    /// Draws the tree into the current window.
    /// </summary>
    public void DrawControl()
    {
      DrawNodes(Nodes);
    }

    private void DrawNodes(List<FileNameTreeNode<T>> nodes)
    {
      for (int i = 0; i < nodes.Count; i++)
      {
        if (NodeFilter != null && !NodeFilter(nodes[i]))
          continue;

        ImGui.PushID(i);
        DrawNode(nodes[i]);
        ImGui.PopID();
      }
    }

    private void DrawNode(FileNameTreeNode<T> node)
    {
      bool isFile = node.Nodes.Count == 0;
      ImGuiTreeNodeFlags flags = ImGuiTreeNodeFlags.OpenOnArrow | ImGuiTreeNodeFlags.OpenOnDoubleClick | ImGuiTreeNodeFlags.SpanAvailWidth;
      if (isFile)
        flags |= ImGuiTreeNodeFlags.Leaf | ImGuiTreeNodeFlags.NoTreePushOnOpen;
      if (node == SelectedNode)
        flags |= ImGuiTreeNodeFlags.Selected;

      if (!isFile)
        ImGui.SetNextItemOpen(node.Expanded);

      bool open = ImGui.TreeNodeEx(node.Name, flags);
      if (!isFile)
        node.Expanded = open;

      if (ImGui.IsItemClicked(ImGuiMouseButton.Left) || ImGui.IsItemClicked(ImGuiMouseButton.Right))
        SelectedNode = node;

      if (isFile && ImGui.IsItemHovered() && ImGui.IsMouseDoubleClicked(ImGuiMouseButton.Left))
        OnTreeNodeDoubleClicked?.Invoke(node);

      if (OnDrawContextMenu != null && ImGui.BeginPopupContextItem())
      {
        if (OnDrawContextMenu(node))
          ImGui.CloseCurrentPopup();

        ImGui.EndPopup();
      }

      if (open && !isFile)
      {
        DrawNodes(node.Nodes);
        ImGui.TreePop();
      }
    }
  }
}
