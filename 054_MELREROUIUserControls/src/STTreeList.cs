/*
 * Extends the DevExpress TreeList with a helper that propagates check states and with two methods
 * that apply a fixed look and fixed column behavior. CheckChildrenBasedOnParent pushes a node's
 * check state down to its descendants and then recomputes up to three ancestors from their whole
 * subtrees. While it works, it detaches the caller's AfterCheckNode handler so that its own
 * assignments don't re-enter that handler. SetDefaultAppearance and SetDefaultColumnValues batch
 * their option changes between BeginUpdate and EndUpdate. Columns that already have an editor are
 * left untouched.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
  /// <summary>
  /// Provides a SuperTrace version of a DevExpress tree list control.
  /// </summary>
  /// <seealso cref="TreeList" />
  public sealed class STTreeList : TreeList
  {
    #region Methods - Public

    public void CheckChildrenBasedOnParent(TreeListNode parent, NodeEventHandler afterCheckEventHandler)
    {
      Argument.NotNull(parent, "parent");

      var parentValue = parent.Checked;
      // The handler is detached so the Checked assignments below don't fire it. It is reattached
      // at the end.
      AfterCheckNode -= afterCheckEventHandler;

      // Root node.
      if (parent.ParentNode == null)
      {
        // This loop copies the parent's state to its children, grandchildren and
        // great-grandchildren. Nodes more than three levels below the parent are not visited. The
        // root branch skips the ancestor recalculation because the root has no ancestors.
        foreach (TreeListNode chNode in parent.Nodes)
        {
          chNode.Checked = parentValue;
          foreach (TreeListNode ch1Node in chNode.Nodes)
          {
            ch1Node.Checked = parentValue;
            foreach (TreeListNode ch2Node in ch1Node.Nodes)
            {
              ch2Node.Checked = parentValue;
            }
          }
        }
      }
      else
      {
        foreach (TreeListNode chNode in parent.Nodes)
        {
          chNode.Checked = parentValue;
          foreach (TreeListNode ch1Node in chNode.Nodes)
          {
            ch1Node.Checked = parentValue;
            foreach (TreeListNode ch2Node in ch1Node.Nodes)
            {
              ch2Node.Checked = parentValue;
            }
          }
        }

        // Set and check parent node.
        var pNode = parent.ParentNode;
        var gpNode = pNode.ParentNode;
        // An ancestor is checked only when no descendant at any depth is unchecked, because
        // SelectUncheckedNodes recurses. For example, if one child of pNode has an unchecked child
        // of its own, the count is 1 and pNode becomes unchecked.
        int uncheckedCount = SelectUncheckedNodes(pNode.Nodes).Count;
        pNode.Checked = uncheckedCount == 0;
        if (gpNode != null)
        {
          uncheckedCount = SelectUncheckedNodes(gpNode.Nodes).Count;
          gpNode.Checked = uncheckedCount == 0;
          // The recalculation stops at the parent's great-grandparent. Higher ancestors keep their
          // current state.
          if (gpNode.ParentNode != null)
          {
            uncheckedCount = SelectUncheckedNodes(gpNode.ParentNode.Nodes).Count;
            gpNode.ParentNode.Checked = uncheckedCount == 0;
          }
        }
      }

      AfterCheckNode += afterCheckEventHandler;
    }


    public void SetDefaultAppearance()
    {
      BeginUpdate();

      BorderStyle = BorderStyles.NoBorder;
      OptionsBehavior.AllowRecursiveNodeChecking = true;
      OptionsCustomization.BeginUpdate();
      OptionsCustomization.AllowQuickHideColumns = false;
      OptionsCustomization.EndUpdate();
      OptionsFind.HighlightFindResults = true;
      OptionsFind.ClearFindOnClose = true;
      OptionsMenu.BeginUpdate();
      OptionsMenu.ShowAutoFilterRowItem = false;
      OptionsMenu.ShowConditionalFormattingItem = true;
      OptionsMenu.EndUpdate();
      OptionsSelection.BeginUpdate();
      OptionsSelection.EnableAppearanceFocusedCell = false;
      OptionsSelection.EnableAppearanceFocusedRow = true;
      OptionsSelection.MultiSelect = false;
      OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect;
      OptionsSelection.EndUpdate();
      OptionsView.BeginUpdate();
      // Best-fit sizing measures at most 1000 nodes, which bounds the cost of sizing columns on
      // large trees.
      OptionsView.BestFitMaxNodeCount = 1000;
      OptionsView.BestFitMode = TreeListBestFitMode.Full;
      OptionsView.RowImagesShowMode = RowImagesShowMode.InIndent;
      OptionsView.ShowAutoFilterRow = false;
      OptionsView.ShowFirstLines = false;
      OptionsView.ShowHierarchyIndentationLines = DefaultBoolean.False;
      OptionsView.ShowHorzLines = false;
      OptionsView.ShowIndicator = false;
      OptionsView.ShowIndentAsRowStyle = true;
      OptionsView.ShowTreeLines = DefaultBoolean.False;
      OptionsView.EndUpdate();

      EndUpdate();
    }


    public void SetDefaultColumnValues()
    {
      // EndUpdate sits in finally so the update lock is released even if a column setting throws.
      try
      {
        BeginUpdate();

        foreach (TreeListColumn c in Columns)
        {
          // Columns that have an editor keep their settings. Plain columns become read-only,
          // unfocusable and sortable, and they get the Excel-style filter popup opened on its
          // values tab.
          if (c.ColumnEdit == null)
          {
            c.OptionsColumn.BeginUpdate();
            c.OptionsColumn.AllowEdit = false;
            c.OptionsColumn.AllowFocus = false;
            c.OptionsColumn.AllowSort = true;
            c.OptionsColumn.ReadOnly = true;
            c.OptionsColumn.EndUpdate();
            c.OptionsFilter.BeginUpdate();
            c.OptionsFilter.AllowAutoFilter = false;
            c.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Default;
            c.OptionsFilter.FilterPopupMode = FilterPopupMode.Excel;
            c.OptionsFilter.PopupExcelFilterDefaultTab = ExcelFilterDefaultTab.Values;
            c.OptionsFilter.PopupExcelFilterEnumFilters = ExcelFilterEnumFilters.Team;
            c.OptionsFilter.EndUpdate();
          }
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Recursively gathers every unchecked node in the given collection and all of its descendants,
    /// in depth-first pre-order. An empty collection yields an empty list.
    /// </summary>
    private static IReadOnlyList<TreeListNode> SelectUncheckedNodes(IEnumerable<TreeListNode> nodes)
    {
      var items = new List<TreeListNode>();

      foreach (var node in nodes)
      {
        if (!node.Checked)
        {
          items.Add(node);
        }

        // Each level of the tree adds one level of recursion, and a separate list is built for
        // each node visited.
        items.AddRange(SelectUncheckedNodes(node.Nodes));
      }

      return items;
    }
    #endregion
  }
}
