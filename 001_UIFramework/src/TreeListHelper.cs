/*
 * Handles tree-list keyboard navigation so that focus skips nodes a caller-supplied callback
 * reports as disabled. The public entry point reads the pressed key and sends the focused node to
 * one handler per direction. Each handler walks visible rows or siblings until the callback
 * accepts a node, then moves focus there and moves the Selected flag from the old node to the new
 * one. Up, Down, Tab, page and Ctrl+Home/End handlers return whether the key was handled, so that
 * the control's own navigation is suppressed. Left and Right act without touching e.Handled.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace UIFramework
{
	public static class TreeListHelper
	{
		/// <summary>
		/// Navigation Tree By Keyboard,but using handle origin tree node enabled logic.
		/// </summary>
		public static void TreeNavigateByKeyboard(KeyEventArgs e,TreeList treeList)
		{
			// With no callback, every handler that returns a value returns false. Left and Right
			// still run, treating every node as enabled.
			TreeNavigateByKeyboard(e,treeList,null);
		}

		/// <summary>
		/// Navigation Tree By Keyboard,but using handle origin tree node enabled logic.
		/// </summary>
		public static void TreeNavigateByKeyboard(KeyEventArgs e, TreeList treeList, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			if (treeList == null)
				throw new ArgumentNullException("treeList");

			// Without a focused node there is nothing to move from, so the key is left unhandled.
			if (treeList.FocusedNode == null)
				return;

			var curFocusNode = treeList.FocusedNode;
			switch(e.KeyCode)
			{
				case Keys.Right:
					HandleNavigateRight(treeList, curFocusNode, isTreeListNodeEnabledCallback);
					break;
				case Keys.Left:
					HandleNavigateLeft(treeList, curFocusNode, isTreeListNodeEnabledCallback);
					break;
				case Keys.Up:
					// Up, Down, Tab and the page keys copy the handler's result into e.Handled.
					// Left and Right never set it.
					e.Handled = HandleNavigateUp(treeList,curFocusNode,isTreeListNodeEnabledCallback);
					break;
				case Keys.Down:
					e.Handled = HandleNavigateDown(treeList, curFocusNode, isTreeListNodeEnabledCallback);
					break;
				case Keys.Tab:
					// Shift+Tab steps up and plain Tab steps down, using the same rules as the
					// arrow keys.
					if(e.Shift)
						e.Handled = HandleNavigateUp(treeList, curFocusNode, isTreeListNodeEnabledCallback);
					else
						e.Handled = HandleNavigateDown(treeList, curFocusNode, isTreeListNodeEnabledCallback);
					break;
				case Keys.PageUp:
					e.Handled = HandleNavigatePageUp(treeList, curFocusNode, isTreeListNodeEnabledCallback);
					break;
				case Keys.PageDown:
					e.Handled = HandleNavigatePageDown(treeList, curFocusNode, isTreeListNodeEnabledCallback);
					break;
				case Keys.Home:
					// Home and End are handled only with Ctrl held; otherwise the key falls
					// through to the control.
					if(e.Control)
						e.Handled = HandleNavigateFirstVisible(treeList, curFocusNode, isTreeListNodeEnabledCallback);
					break;
				case Keys.End:
					if(e.Control)
						e.Handled = HandleNavigateLastVisible(treeList,curFocusNode,isTreeListNodeEnabledCallback);
					break;
			}
		}

		private static bool HandleNavigateDown(TreeList treeList, TreeListNode currentFocusNode, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{
			if (isTreeListNodeEnabledCallback == null)
				return false;

			// Walks down visible rows, including rows in other branches, until the callback
			// accepts one.
			TreeListNode newFocusNode = currentFocusNode.NextVisibleNode;

			while(newFocusNode != null)
			{
				if(isTreeListNodeEnabledCallback(newFocusNode))
				{
					treeList.SetFocusedNode(newFocusNode);
					currentFocusNode.Selected = false;
					treeList.FocusedNode.Selected = true;
					break;
				}
				else
				{
					newFocusNode = newFocusNode.NextVisibleNode;
				}
			}

			// Returns true even when no enabled node lies below. Focus then stays put, but the
			// default move is still blocked.
			return true;
		}

		private static bool HandleNavigateFirstVisible(TreeList treeList, TreeListNode currentFocusNode, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{
			if (isTreeListNodeEnabledCallback == null)
				return false;

			// Scans forward from the top row so that a disabled first row is skipped.
			var firstVisibleNode = TreeListFirstVisibleNode(treeList);

			//如果没有可见的节点, 没必要处理
			if(firstVisibleNode == null)
				return true;

			//从第一个可见节点开始查找能设置Focus的节点
			while(firstVisibleNode != null)
			{
				if(isTreeListNodeEnabledCallback(firstVisibleNode))
				{
					break;
				}
				else
				{
					firstVisibleNode = firstVisibleNode.NextVisibleNode;
				}
			}

			//找到了能设置为Focus的节点
			if(firstVisibleNode != null)
			{
				treeList.SetFocusedNode(firstVisibleNode);
				currentFocusNode.Selected = false;
				treeList.FocusedNode.Selected = true;
			}

			return true;//true: Handled.   false: 未处理.
		}

		private static bool HandleNavigateLastVisible(TreeList treeList, TreeListNode currentFocusNode, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{
			if (isTreeListNodeEnabledCallback == null)
				return false;

			// Scans backward from the bottom row, mirroring the Ctrl+Home case.
			var lastVisibleNode = TreeListLastVisibleNode(treeList);

			if (lastVisibleNode == null)
				return true;

			while(lastVisibleNode != null)
			{
				if(isTreeListNodeEnabledCallback(lastVisibleNode))
				{
					break;
				}
				else
				{
					lastVisibleNode = lastVisibleNode.PrevVisibleNode;
				}
			}

			if(lastVisibleNode == null)//SystemCenter不允许设置为Focus的节点
			{
				return true;
			}
			else//SystemCenter允许设置为Focus的节点
			{
				treeList.SetFocusedNode(lastVisibleNode);
				currentFocusNode.Selected = false;
				treeList.FocusedNode.Selected = true;
			}

			return true;
		}

		private static void HandleNavigateLeft(TreeList treeList, TreeListNode currentFocusNode, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{
			// A collapsed node moves to an earlier sibling. An expanded node is only collapsed and
			// keeps focus.
			if(!currentFocusNode.Expanded)
			{
				var prevNode = currentFocusNode.PrevNode;

				if(isTreeListNodeEnabledCallback != null)
				{
					while(prevNode != null)
					{
						if(isTreeListNodeEnabledCallback(prevNode))
						{
							break;
						}
						else
						{
							// Only siblings under the same parent are searched; nodes outside them
							// are never visited here.
							prevNode = prevNode.PrevNode;
						}
					}
				}

				if(prevNode != null)
				{
					treeList.SetFocusedNode(prevNode);
				}
				else
				{
					// The parent is focused without consulting the callback. A root node with no
					// enabled earlier sibling stays focused.
					if(currentFocusNode.ParentNode != null)
					{
						treeList.SetFocusedNode(currentFocusNode.ParentNode);
					}
				}
			}
			else
			{
				currentFocusNode.Expanded = false;
			}

			// When focus did not move, FocusedNode is still the current node, so it ends up
			// Selected again.
			currentFocusNode.Selected = false;
			treeList.FocusedNode.Selected = true;
		}

		private static bool HandleNavigatePageDown(TreeList treeList, TreeListNode currentFocusNode, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{
			if (isTreeListNodeEnabledCallback == null)
				return false;

			int visibleIndex = treeList.GetVisibleIndexByNode(currentFocusNode);
			// Example: focus at visible index 3 with 10 rows on screen targets index 13.
			visibleIndex += treeList.ViewInfo.VisibleRowCount;

			TreeListNode node = treeList.GetNodeByVisibleIndex(visibleIndex);
			// When no node exists at the target index, for example 13 with only 8 visible nodes,
			// the last visible node (index 7) is used.
			if(node == null)
			{
				node = TreeListLastVisibleNode(treeList);
			}

			if(node != null)
			{
				while(node != null)
				{
					if(isTreeListNodeEnabledCallback(node))
					{
						break;
					}
					else
					{
						// Searches backward so that the page move never lands past the target on a
						// disabled row.
						node = node.PrevVisibleNode;
					}
				}

				if(node != null)
				{
					treeList.SetFocusedNode(node);
					currentFocusNode.Selected = false;
					treeList.FocusedNode.Selected = true;
				}
			}

			return true;
		}

		private static bool HandleNavigatePageUp(TreeList treeList, TreeListNode currentFocusNode, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{
			if (isTreeListNodeEnabledCallback == null)
				return false;

			int visibleIndex = treeList.GetVisibleIndexByNode(currentFocusNode);
			// Example: focus at index 4 with 10 rows on screen targets index -6, which finds no
			// node and falls back to the first visible row.
			visibleIndex -= treeList.ViewInfo.VisibleRowCount;

			TreeListNode node = treeList.GetNodeByVisibleIndex(visibleIndex);
			if(node == null)
			{
				node = TreeListFirstVisibleNode(treeList);
			}

			if(node != null)
			{
				while(node != null)
				{
					if(isTreeListNodeEnabledCallback(node))
					{
						break;
					}
					else
					{
						// Searches forward from the target, toward the original position, for an
						// enabled row.
						node = node.NextVisibleNode;
					}
				}

				if(node != null)
				{
					treeList.SetFocusedNode(node);
					currentFocusNode.Selected = false;
					treeList.FocusedNode.Selected = true;
				}
			}

			return true;
		}

		private static void HandleNavigateRight(TreeList treeList, TreeListNode currentFocusNode, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{
			// An expanded node moves into its children. A collapsed node with children is expanded
			// instead.
			if(currentFocusNode.Expanded)
			{
				if(currentFocusNode.HasChildren)
				{
					if(isTreeListNodeEnabledCallback != null)
					{
						// Only direct children are tested. If none is enabled, focus does not
						// move.
						var availChildrenNode =	currentFocusNode.Nodes.FirstOrDefault(n => isTreeListNodeEnabledCallback(n));

						if(availChildrenNode != null)
						{
							treeList.SetFocusedNode(availChildrenNode);
						}
					}
					else
					{
						treeList.SetFocusedNode(currentFocusNode.FirstNode);
					}
				}
				else
				{
					// The next sibling is focused without consulting the callback.
					if(currentFocusNode.NextNode != null)
					{
						treeList.SetFocusedNode(currentFocusNode.NextNode);
					}
				}
			}
			else
			{
				if(currentFocusNode.HasChildren)
				{
					// Expanding keeps focus on the same node, so a second Right press enters the
					// children.
					currentFocusNode.Expanded = true;
				}
				else
				{
					var nextNode = currentFocusNode.NextNode;

					if(isTreeListNodeEnabledCallback != null)
					{
						while(nextNode != null)
						{
							if(isTreeListNodeEnabledCallback(nextNode))
							{
								break;
							}
							else
							{
								nextNode = nextNode.NextNode;
							}
						}
					}

					if(nextNode != null)
					{
						treeList.SetFocusedNode(nextNode);
					}
				}
			}

			// The same Selected hand-off as in the Left case applies when focus did not change.
			currentFocusNode.Selected = false;
			treeList.FocusedNode.Selected = true;
		}

		private static bool HandleNavigateUp(TreeList treeList, TreeListNode currentFocusNode, IsTreeListNodeEnabled isTreeListNodeEnabledCallback)
		{		
			if (isTreeListNodeEnabledCallback == null)
				return false;

			// Mirrors the Down case, walking upward through visible rows.
			TreeListNode newFocusNode = currentFocusNode.PrevVisibleNode;
			while(newFocusNode != null)
			{
				if(isTreeListNodeEnabledCallback(newFocusNode))
				{
					treeList.SetFocusedNode(newFocusNode);
					currentFocusNode.Selected = false;
					treeList.FocusedNode.Selected = true;
					break;
				}
				else
				{
					newFocusNode = newFocusNode.PrevVisibleNode;
				}
			}

			return true;
		}

		/// <summary>
		/// 获得TreeList第一个可见Node
		/// </summary>
		private static TreeListNode TreeListFirstVisibleNode(TreeList treeList)
		{
			// An empty or fully collapsed tree yields null, which callers treat as nothing to
			// navigate.
			if(treeList.VisibleNodesCount <= 0)
				return null;

			return treeList.GetNodeByVisibleIndex(0);
		}

		private static TreeListNode TreeListLastVisibleNode(TreeList treeList)
		{
			if(treeList.VisibleNodesCount <= 0)
				return null;

			// Visible indexes are zero-based, so the last row is the count minus one.
			return treeList.GetNodeByVisibleIndex(treeList.VisibleNodesCount - 1);
		}
	}
}
