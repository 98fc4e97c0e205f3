/*
 * A tree view adding image setup, node lookup, path building and drag-and-drop checks to
 * STBaseTreeView. SetImagesWithShift fills the ImageList with copies of each glyph drawn six
 * pixels to the right on a wider canvas, adding the root image before the keyed ones. FindNode and
 * FindNodeByTag search every level of Nodes and return the first hit. FindNode matches the tagged
 * item by reference, while FindNodeByTag matches by equal Data. GetPath and GetPathAbove join node
 * Names from the root downward with backslashes, and the right-click helpers map mouse input to
 * nodes or to their TreeViewItem tags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.UserControls;

using MELRERO.Protect.Forms.Main;

namespace MELRERO.Protect.Forms
{
  public sealed class STTreeView : STBaseTreeView
  {
    public void SetImagesWithShift(Size glyphSize, Image rootImage, IReadOnlyCollection<(string, Image)> images)
    {
      Argument.NotNull(rootImage, nameof(rootImage));
      Argument.NotNull(images, nameof(images));

      // Each glyph moves 6 pixels right, so a 16x16 glyph becomes a 22x16 image.
      var offset = new Point(6, 0);
      var imageSize = new Size(glyphSize.Width + offset.X, glyphSize.Height + offset.Y);

      void addShiftedImage(string key, Image image)
      {
        using (var shiftedImage = new Bitmap(imageSize.Width, imageSize.Height))
        {
          using (var canvas = Graphics.FromImage(shiftedImage))
          {
            canvas.DrawImage(image, offset);
            // The root image has a default (null) key, so it is added without a key and is reached
            // by index.
            if (key == default)
            {
              ImageList.Images.Add(shiftedImage);
            }
            else
            {
              ImageList.Images.Add(key, shiftedImage);
            }
          }
        }
      }

      // The list size is set to the widened canvas before any shifted bitmap is added.
      ImageList.ImageSize = imageSize;

      addShiftedImage(default, rootImage);

      foreach ((string key, Image image) in images)
      {
        addShiftedImage(key, image);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Nodes are cleared while disposing, before the base class releases the control.
        this.Nodes.Clear();
      }

      base.Dispose(disposing);
    }

    internal TreeNode FindNode(TreeViewItem item)
    {
      // Only nodes whose Tag is this exact instance match; the earliest match in search order is
      // returned.
      List<TreeNode> list = FindInternal(item, true, Nodes, new List<TreeNode>());

      if (list.Count > 0)
      {
        return list[0];
      }

      return null;
    }

    internal TreeNode FindNodeByTag(TreeViewItem item)
    {
      // A node matches when its TreeViewItem's Data equals item.Data, so a different wrapper
      // around equal data is found.
      List<TreeNode> list = FindByTagInternal(item, true, Nodes, new List<TreeNode>());

      if (list.Count > 0)
      {
        return list[0];
      }

      return null;
    }

    internal static string GetPath(TreeNode node)
    {
      if (node == null)
      {
        return string.Empty;
      }

      // Example: a node "C" under "B" under root "A" gives "A\B\C". Nodes with an empty Name are
      // skipped.
      List<string> finalResult = new List<string>();
      TreeNode currentNode = node;

      if (!string.IsNullOrEmpty(currentNode.Name))
      {
        finalResult.Add(currentNode.Name);
      }

      while (currentNode.Parent != null)
      {
        currentNode = currentNode.Parent;
        if (!string.IsNullOrEmpty(currentNode.Name))
        {
          finalResult.Add(currentNode.Name);
        }
      }

      // Names were collected from leaf to root, so the list is reversed to read from the root
      // down.
      finalResult.Reverse();
      return finalResult.JoinNonNull("\\").Trim();
    }

    internal static string GetPathAbove(TreeNode node)
    {
      if (node == null)
      {
        return string.Empty;
      }

      var finalResult = new List<string>();
      TreeNode currentNode = node;

      // The node's own name is left out, so the earlier example gives "A\B".
      while (currentNode.Parent != null)
      {
        currentNode = currentNode.Parent;
        if (!string.IsNullOrEmpty(currentNode.Name))
        {
          finalResult.Add(currentNode.Name);
        }
      }

      finalResult.Reverse();
      return finalResult.JoinNonNull("\\").Trim();
    }

    internal TreeViewItem GetRightClickItem(MouseEventArgs e)
    {
      // Anything other than a right click yields null.
      if (e.Button != MouseButtons.Right)
      {
        return null;
      }

      return GetRightClickItem(e.Location);
    }

    internal TreeViewItem GetRightClickItem(Point point)
    {
      var tempNode = GetNodeAt(point);

      if (tempNode == null)
      {
        return null;
      }

      // A node whose Tag is not a TreeViewItem also yields null.
      return tempNode.Tag as TreeViewItem;
    }

    internal TreeNode GetRightClickNode(MouseEventArgs e)
    {
      Argument.NotNull(e, nameof(e));

      if (e.Button != MouseButtons.Right)
      {
        return null;
      }

      return GetNodeAt(e.Location);
    }

    internal bool IsDragDropReady(DragEventArgs e, out TreeNode draggedNode, out TreeNode targetNode)
    {
      Argument.NotNull(e, nameof(e));

      draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
      // Drop coordinates are screen-based, so they are converted to client coordinates before the
      // hit test.
      targetNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)));

      // A drop is refused when no node is under the cursor or when the target is the dragged node
      // itself.
      if (targetNode == null || draggedNode.Equals(targetNode))
      {
        return false;
      }

      // Nodes dragged from another tree view are refused.
      if (!Equals(targetNode.TreeView, draggedNode.TreeView))
      {
        return false;
      }

      if (targetNode.Parent != null)
      {
        var parents = new HashSet<TreeNode>();
        // This collects the target's parent and all of its ancestors. If the dragged node is among
        // them, the drop would place it inside its own subtree.
        targetNode.Parent.AccumulateNodeAndParents(parents, int.MaxValue);

        if (parents.Contains(draggedNode))
        {
          return false;
        }
      }

      // Only a target whose Tag is DragAction.Cancel refuses the drop; any other tag, or none,
      // accepts it.
      return (targetNode.Tag as DragAction?) != DragAction.Cancel;
    }

    internal void ScrollToTop()
    {
      if (Nodes.Count > 0)
      {
        // Making the first root node the top node scrolls the view to the top.
        TopNode = Nodes[0];
      }
    }

    private static List<TreeNode> FindByTagInternal(TreeViewItem item, bool searchAllChildren,
      TreeNodeCollection treeNodeCollectionToLookIn, List<TreeNode> foundTreeNodes)
    {
      // Null inputs return null; both public finders pass non-null collections.
      if (treeNodeCollectionToLookIn == null || foundTreeNodes == null)
      {
        return null;
      }

      int i;

      // The first pass checks only this level, so matches here come before any match deeper down.
      for (i = 0; i < treeNodeCollectionToLookIn.Count; ++i)
      {
        if (treeNodeCollectionToLookIn[i] != null)
        {
          if (treeNodeCollectionToLookIn[i].Tag is TreeViewItem found && found.Data.Equals(item.Data))
          {
            foundTreeNodes.Add(treeNodeCollectionToLookIn[i]);
          }
        }
      }

      if (searchAllChildren)
      {
        for (i = 0; i < treeNodeCollectionToLookIn.Count; ++i)
        {
          if (treeNodeCollectionToLookIn[i] != null && treeNodeCollectionToLookIn[i].Nodes.Count > 0)
          {
            // The same list is passed down and returned, so every level appends into one result.
            foundTreeNodes = FindByTagInternal(item, true, treeNodeCollectionToLookIn[i].Nodes, foundTreeNodes);
          }
        }
      }

      return foundTreeNodes;
    }

    private static List<TreeNode> FindInternal(TreeViewItem item, bool searchAllChildren,
      TreeNodeCollection treeNodeCollectionToLookIn, List<TreeNode> foundTreeNodes)
    {
      if (treeNodeCollectionToLookIn == null || foundTreeNodes == null)
      {
        return null;
      }

      for (int i = 0; i < treeNodeCollectionToLookIn.Count; ++i)
      {
        if (treeNodeCollectionToLookIn[i] != null && ReferenceEquals(item, treeNodeCollectionToLookIn[i].Tag))
        {
          foundTreeNodes.Add(treeNodeCollectionToLookIn[i]);
        }
      }

      if (searchAllChildren)
      {
        for (int i = 0; i < treeNodeCollectionToLookIn.Count; ++i)
        {
          if (treeNodeCollectionToLookIn[i] != null && treeNodeCollectionToLookIn[i].Nodes.Count > 0)
          {
            foundTreeNodes = FindInternal(item, true, treeNodeCollectionToLookIn[i].Nodes, foundTreeNodes);
          }
        }
      }

      return foundTreeNodes;
    }
  }
}
