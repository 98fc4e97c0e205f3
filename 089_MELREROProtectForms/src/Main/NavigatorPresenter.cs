/*
 * Static helpers for a navigator tree view. They work out new paths when a node is dragged onto
 * another, and they repopulate the system and user root nodes from a NavigatorGroup. They also
 * publish a copy request for the selected item. Throughout, a node whose Tag is null is treated as
 * a folder, and one whose Tag holds a TreeViewItem is treated as a leaf. DeterminePaths yields a
 * target path and a dragged-node prefix. The Build methods strip such a prefix from a node's path
 * and put a new root in front.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;
using Trace = MELRERO.Core.Trace;

namespace MELRERO.Protect.Forms.Main
{
    internal static class NavigatorPresenter
    {
        /// <summary>
        /// The dragged item's old prefix is stripped, whether or not there is a new root or a
        /// folder is moved into a folder. Example: orig "A\B\C", dragged "A",
        /// root "X" gives "X\B\C".
        /// </summary>
        internal static string BuildNewFolderPath(string draggedOriginalPath, string newPathRoot, bool folderToFolder, string orig)
        {
            string nodePath;
            if (string.IsNullOrEmpty(newPathRoot) || folderToFolder)
            {
                nodePath = orig.RemoveFirst(draggedOriginalPath).Trim('\\');
            }
            else
            {
                nodePath = orig.RemoveFirst(draggedOriginalPath).Trim('\\');
            }


            // newPathRoot is not trimmed here, so an empty root gives a leading separator: root ""
            // with remainder "B\C" gives "\B\C".
            return string.Format(CultureInfo.InvariantCulture, @"{0}\{1}", newPathRoot, nodePath);
        }

        /// <summary>
        /// Both the root and the final result are trimmed of backslashes, so an empty root leaves
        /// no separator. Example: full "A\B", original "A", root "X\" gives "X" and "B", which join
        /// to "X\B". With root "" the result is just "B".
        /// </summary>
        internal static string BuildNewPath(string originalFullPath, string originalPath, string newPathRoot)
        {
            var newPath = newPathRoot.Trim('\\');
            var nodePath = originalFullPath.RemoveFirst(originalPath).Trim('\\');
            return string.Format(CultureInfo.InvariantCulture, @"{0}\{1}", newPath, nodePath).Trim('\\');
        }


        /// <summary>
        /// Chooses which prefix of the dragged node's path will later be stripped. Folder onto
        /// folder uses the path above the dragged node. A leaf being dragged also uses the path
        /// above it. A folder dragged onto a leaf uses the path above only when the target path is
        /// empty, and the folder's own full path otherwise. The return value is always the target
        /// node's path.
        /// </summary>
        internal static string DeterminePaths(TreeNode targetNode, TreeNode draggedNode, out string draggedOriginalPath, out bool folderToFolder)
        {
            var targetPath = STTreeView.GetPath(targetNode);
            var draggedNodeIsParent = draggedNode.Tag == null;
            var targetNodeIsParent = targetNode.Tag == null;
            folderToFolder = targetNodeIsParent && draggedNodeIsParent;
            if (folderToFolder)
            {
                draggedOriginalPath = STTreeView.GetPathAbove(draggedNode);
            }
            else
            {
                if (draggedNodeIsParent)
                {
                    if (string.IsNullOrEmpty(targetPath))
                    {
                        draggedOriginalPath = STTreeView.GetPathAbove(draggedNode);
                    }
                    else
                    {
                        draggedOriginalPath = STTreeView.GetPath(draggedNode);
                    }
                }
                else
                {
                    draggedOriginalPath = STTreeView.GetPathAbove(draggedNode);
                }
            }

            return targetPath;
        }

        /// <summary>
        /// Repopulates the given roots, expands them and scrolls to the first top-level node, all
        /// inside BeginUpdate. The finally block still scrolls left and calls EndUpdate if
        /// ReplaceNodes throws, so the view is never left frozen.
        /// </summary>
        internal static void FillTreeNode(TreeView view, NavigatorGroup group, TreeNode systemNode, TreeNode userNode)
        {
            try
            {
                view.BeginUpdate();
                ReplaceNodes(systemNode, userNode, group);
                systemNode?.ExpandAll();
                userNode?.ExpandAll();
                if (view.Nodes.Count > 0)
                {
                    view.TopNode = view.Nodes[0];
                }
            }
            finally
            {
                view.ScrollToLeft();
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Passes a null system node, so only the user root is rebuilt and expanded.
        /// </summary>
        internal static void FillTreeNode(TreeView view, NavigatorGroup group, TreeNode userNode)
        {
            FillTreeNode(view, group, null, userNode);
        }

        /// <summary>
        /// DidRightClick is cleared before any check, even when nothing is selected. A folder node
        /// (null Tag) yields no message and returns silently. A message is published only when its
        /// Item comes out non-null.
        /// </summary>
        internal static void PublishCopyItemMessageIfValid(STBaseTreeView treeView, NamedItem itemType)
        {
            treeView.DidRightClick = false;
            var selectedNode = treeView.SelectedNode;
            if (selectedNode == null)
            {
                Trace.Out().Verbose("no item to duplicate for type {0}", itemType);
                return;
            }

            CopyItemMessage message = selectedNode.Tag is TreeViewItem item ? new CopyItemMessage(item.Summary, itemType) : null;

            if (message?.Item == null)
            {
                return;
            }

            StateEventAggregator.Publish(message);
        }


        /// <summary>
        /// Each root is rebuilt only when it is non-null. The group is read only for the roots that
        /// are present.
        /// </summary>
        internal static void ReplaceNodes(TreeNode systemNode, TreeNode userNode, NavigatorGroup group)
        {
            if (systemNode != null)
            {
                ReplaceNodes(systemNode, group.SystemItems);
            }

            if (userNode != null)
            {
                ReplaceNodes(userNode, group.UserItems);
            }
        }


        /// <summary>
        /// Only resets the right-click flag after a selection on an STTreeView. Any other sender is
        /// ignored.
        /// </summary>
        internal static void TvConfigurationsAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (sender is STTreeView treeView)
            {
                if (treeView.DidRightClick)
                {
                    treeView.DidRightClick = false;
                }
            }
        }

        /// <summary>
        /// Children are cleared first, so a null or empty list leaves the node with no children.
        /// Otherwise each item builds its own node, and all are added in list order in one
        /// AddRange.
        /// </summary>
        private static void ReplaceNodes(TreeNode node, System.Collections.Generic.IReadOnlyCollection<TreeViewItem> items)
        {
            node.Nodes.Clear();
            if (items == null || items.IsEmpty())
            {
                return;
            }

            node.Nodes.AddRange(items.Select(i => i.CreateTreeNode()).ToArray());
        }
    }
}
