using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Base class for custom TreeViews to support custom tri-state check box functionality, which is utilized
    /// by services TreeView controls at this time.
    /// </summary>
    public class STBaseTreeView : TreeView, IMessageFilter
    {
        #region Private Fields

        private bool _didRightClick;
        private bool _disableDoubleClick;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Constructor for the STBaseTreeView control.
        /// </summary>
        public STBaseTreeView()
        {
            InitializeComponent();

            // This subscribes to the process-wide default look and feel, which outlives this
            // control. Dispose must remove it, or the static event keeps the tree alive.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
            EnabledChanged += STBaseTreeViewEnabledChanged;

            TryToMatchDevExpressStyle();
            // Each tree instance registers itself as an application-wide filter. With several
            // trees open, every wheel message passes through each filter until one returns true.
            Application.AddMessageFilter(this);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets whether a mouse right click was performed on the STBaseTreeView control.
        /// </summary>
        public bool DidRightClick
        {
            get { return _didRightClick; }
            set { _didRightClick = value; }
        }

        /// <summary>
        /// Check to see if Double Click is disabled or enabled.  The reason for this is if the TreeView is readonly, we will want to prevent the user from mistakenly clicking
        /// on an element that will turn it on or off the user.  We do not want the double click function available.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool DisableDoubleClick
        {
            get
            {
                return _disableDoubleClick;
            }
            set
            {
                _disableDoubleClick = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Checks all of the check boxes in the STBaseTreeView and all of the child nodes in the STBaseTreeView.
        /// </summary>
        public void CheckAll()
        {
            foreach (TreeNode node in Nodes)
            {
                node.Checked = true;
                CheckAllChildNodes(node, true);
            }
        }

        /// <summary>
        /// When the last check box in a branch of a tree is checked the parent node should be recursively checked until the root node is checked
        /// or there is an unchecked check box. When a parent node is checked, all of its nodes should be checked. Whenever an unchecked check box
        /// is encountered on the parent node's branch,logic should be run to remove the unchecked child node and all of its children and recursively
        /// run the bottom level logic again.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        /// <param name="afterCheckEventHandler">The after check event handler.</param>
        public void CheckChildrenBasedOnParent(TreeViewEventArgs e, TreeViewEventHandler afterCheckEventHandler)
        {
            Argument.NotNull(e, nameof(e));
            CheckChildrenBasedOnParent(e.Node, afterCheckEventHandler);
        }

        /// <summary>
        /// When the last check box in a branch of a tree is checked the parent node should be recursively checked until the root node is checked
        /// or there is an unchecked check box. When a parent node is checked, all of its nodes should be checked. Whenever an unchecked check box
        /// is encountered on the parent node's branch,logic should be run to remove the unchecked child node and all of its children and recursively
        /// run the bottom level logic again.
        /// </summary>
        /// <param name="parent">The parent node of the STBaseTree..</param>
        /// <param name="afterCheckEventHandler">The after check event handler.</param>
        public void CheckChildrenBasedOnParent(TreeNode parent, TreeViewEventHandler afterCheckEventHandler)
        {
            Argument.NotNull(parent, nameof(parent));
            // The parent's new state is read before AfterCheck is unhooked, then pushed down.
            // Setting Checked on the children does not re-enter the caller's handler while it is
            // detached.
            var check = parent.Checked;
            // The caller's handler is removed so that the Checked assignments below do not trigger
            // it recursively. It is added back at the end. If an exception is thrown in between,
            // the handler stays detached.
            AfterCheck -= afterCheckEventHandler;

            if (parent.Parent == null)
            {
                // Only three levels below the node are updated. Deeper descendants keep their
                // previous state, unlike CheckAll and UncheckAll, which recurse fully.
                foreach (TreeNode childNode in parent.Nodes)
                {
                    childNode.Checked = check;

                    foreach (TreeNode secondChildNode in childNode.Nodes)
                    {
                        secondChildNode.Checked = check;

                        foreach (TreeNode grandChildNode in secondChildNode.Nodes)
                        {
                            grandChildNode.Checked = check;
                        }
                    }
                }
            }
            else
            {
                foreach (TreeNode treeNode in parent.Nodes)
                {
                    treeNode.Checked = check;

                    foreach (TreeNode node in treeNode.Nodes)
                    {
                        node.Checked = check;
                        foreach (TreeNode node1 in node.Nodes)
                        {
                            node1.Checked = check;
                        }
                    }
                }

                TreeNode checkParent = parent.Parent;
                // SelectUncheckedNodes counts unchecked nodes in the whole subtree, not just
                // direct siblings. An ancestor becomes checked only when every descendant under it
                // is checked.
                int nodeCount = SelectUncheckedNodes(checkParent.Nodes).Count;
                checkParent.Checked = nodeCount == 0;

                // The roll-up stops three levels above the changed node. Ancestors higher up are
                // left unchanged.
                if (checkParent.Parent != null)
                {
                    TreeNode checkGrandparentParent = checkParent.Parent;
                    nodeCount = SelectUncheckedNodes(checkGrandparentParent.Nodes).Count;
                    checkGrandparentParent.Checked = nodeCount == 0;

                    if (checkGrandparentParent.Parent != null)
                    {
                        nodeCount = SelectUncheckedNodes(checkGrandparentParent.Parent.Nodes).Count;
                        checkGrandparentParent.Parent.Checked = nodeCount == 0;
                    }
                }
            }

            // This restores the handler removed above, leaving exactly one subscription if there
            // was one before.
            AfterCheck += afterCheckEventHandler;
        }

        /// <summary>
        /// Collapses the STBaseTreeView tree control recusively if the StBaseTreeView control contains a collaped control node.
        /// </summary>
        /// <param name="treeNode">The tree node in the STBaseTreeView.</param>
        /// <param name="collapsed">The set of full paths of the nodes that are collapsed.</param>
        public void CollapseNodes(TreeNode treeNode, ISet<string> collapsed)
        {
            Argument.NotNull(collapsed, nameof(collapsed));

            // Nodes not yet attached to a tree are skipped, because expanding or collapsing them
            // needs a TreeView.
            if ((treeNode == null) || (treeNode.TreeView == null))
            {
                return;
            }

            // The whole subtree is expanded first. Only the paths in the set are then collapsed
            // again, so the result matches the saved set regardless of the previous state.
            treeNode.ExpandAll();

            foreach (TreeNode chileNode in treeNode.Nodes)
            {
                if (collapsed.Contains(chileNode.FullPath))
                {
                    chileNode.Collapse();
                }

                if (chileNode.Nodes.Count > 0)
                {
                    CollapseNodes(chileNode, collapsed);
                }
            }

            // The node itself is collapsed last, after its children. Collapsing a child inside an
            // already-collapsed parent still records that child's state for the next expand.
            if (collapsed.Contains(treeNode.FullPath))
            {
                treeNode.Collapse();
            }
        }

        /// <summary>
        /// Returns a list of checked off STBaseTreeView TreeView controls.
        /// </summary>
        public IReadOnlyList<TreeNode> SelectCheckedNodes()
        {
            return SelectCheckedNodes(Nodes);
        }

        /// <summary>
        /// Returns a list of checked off STBaseTreeView TreeView controls for a given TreeNodeCollection collection.
        /// </summary>
        /// <param name="nodes">The collection of nodes in the STBaseTreeView.</param>
        public IReadOnlyList<TreeNode> SelectCheckedNodes(TreeNodeCollection nodes)
        {
            Argument.NotNull(nodes, nameof(nodes));
            var result = new List<TreeNode>();

            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    result.Add(node);
                }

                // This is a pre-order walk. Checked descendants of an unchecked node are still
                // returned.
                result.AddRange(SelectCheckedNodes(node.Nodes));
            }

            return result;
        }

        /// <summary>
        /// Returns a HashSet of strings that represent the collapsed nodes in the STBaseTreeView control.
        /// </summary>
        public ISet<string> SelectCollapsedNodes()
        {
            // FullPath is used as the key, so two nodes with identical paths collapse into one
            // entry. The set can then be passed to CollapseNodes.
            return new HashSet<string>(SelectCollapsedNodes(Nodes));
        }

        /// <summary>
        /// Returns a list of strings, FullPath names, of the collapses nodes in the STBaseTreeView control.
        /// </summary>
        /// <param name="nodes">The collection of nodes in the STBaseTreeview.</param>
        public static IReadOnlyList<string> SelectCollapsedNodes(TreeNodeCollection nodes)
        {
            Argument.NotNull(nodes, nameof(nodes));
            var result = new List<string>();
            SelectCollapsedNodes(result, nodes);
            return result;
        }

        /// <summary>
        /// Removes all check marks from the nodes in the STBaseTreeView.
        /// </summary>
        public void UncheckAll()
        {
            foreach (TreeNode node in Nodes)
            {
                node.Checked = false;
                CheckAllChildNodes(node, false);
            }
        }
        #endregion Public Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
                Application.RemoveMessageFilter(this);
            }

            base.Dispose(disposing);
        }

        #endregion Protected Methods
        #region Message Filtering

        protected static bool PreFilterMouseWheelMessage(ref Message message)
        {
            // If this is a WM_MOUSEWHEEL message then get the Hwnd under the point
            const int WM_MOUSEWHEEL = 0x20A; //522
            if (message.Msg == WM_MOUSEWHEEL)
            {
                // In WM_MOUSEWHEEL, LParam holds screen coordinates, with x in the low word and y
                // in the high word.
                var hWnd = NativeMethods.WindowFromPoint(NativeMethods.POINT.FromLParam(message.LParam));

                // If there is a window handle and, it is different from the passed in Hwnd
                // and it is owned by this application then redirect the message
                // to the control under the cursor
                if ((hWnd != IntPtr.Zero) && (hWnd != message.HWnd) && (FromHandle(hWnd) != null))
                {
                    NativeMethods.SendMessage(hWnd, message.Msg, message.WParam, message.LParam);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This method is used to filter the messages that come to our application.
        /// It runs right before each message is dispatched; mouse wheel messages are redirected
        /// to the control of this application that lies under the cursor.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            return PreFilterMouseWheelMessage(ref m);
        }

        #endregion Message Filtering

        #region Protected Methods
        /// <summary>
        /// Prevents double clicking on the STBaseTree control if DisableDoubleClick is true.  Double clicking on check box or selecting a component can expand or collapse the treeview node.
        /// The double click capability is turned off by ingoring the LBUTTONDBLCLK (0x0203) because in this client implmentation there is no other use for listening to the DBLCLK event.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_ERASEBKGND = 0x0014;
            const int WM_LBUTTONDBLCLK = 0x0203;

            // Zeroing the message turns background erases into no-ops at run time, which reduces
            // flicker. The designer keeps normal painting.
            if (!ControlExtensions.IsActuallyDesignMode() && m.Msg == WM_ERASEBKGND)
            {
                m.Msg = 0;
            }

            if (_disableDoubleClick && m.Msg == WM_LBUTTONDBLCLK)
            {
                // The double click is swallowed before TreeView sees it. A double click on a check
                // box or node then neither toggles nor expands anything.
                m.Result = IntPtr.Zero;
                return;
            }

            base.WndProc(ref m);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The base handler runs first, so subscribers see MouseDown before the selection or
            // right-click flag changes below.
            base.OnMouseDown(e);
            switch (e.Button)
            {
                case MouseButtons.Left:
                {
                    _didRightClick = false;

                    // A click on the node that is already selected raises no AfterSelect from
                    // TreeView. It is raised here so that re-clicking still notifies handlers.
                    if ((SelectedNode != null) && SelectedNode == GetNodeAt(new Point(e.X, e.Y)))
                    {
                        OnAfterSelect(new TreeViewEventArgs(SelectedNode));
                    }
                }
                    break;
                case MouseButtons.Right:
                {
                    _didRightClick = true;
                    // A right click moves the selection to the node under the cursor, or to null
                    // over empty space, so a context menu acts on that node.
                    SelectedNode = GetNodeAt(e.X, e.Y);
                }
                    break;
            }
        }

        #endregion Protected Methods
        #region Private Methods

        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            TryToMatchDevExpressStyle();
        }

        private static void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;

                if (node.Nodes.Count > 0)
                {
                    CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            FullRowSelect = true;
            HideSelection = false;
            Indent = 16; // With this indent, a node with an image will be the same width as a node with a checkbox.
            ShowLines = false;

            ResumeLayout(false);
        }

        private static void SelectCollapsedNodes(ICollection<string> result, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Only nodes with children have a meaningful collapsed state. Leaves always report
                // IsExpanded false and would fill the set with noise.
                if (!node.IsExpanded && (node.Nodes.Count > 0)) // Nodes without children are ignored.
                {
                    result.Add(node.FullPath);
                }

                SelectCollapsedNodes(result, node.Nodes);
            }
        }

        private static IReadOnlyList<TreeNode> SelectUncheckedNodes(TreeNodeCollection nodes)
        {
            var result = new List<TreeNode>();

            foreach (TreeNode node in nodes)
            {
                if (!node.Checked)
                {
                    result.Add(node);
                }

                result.AddRange(SelectUncheckedNodes(node.Nodes));
            }

            return result;
        }

        private void STBaseTreeViewEnabledChanged(object sender, EventArgs e)
        {
            TryToMatchDevExpressStyle();
        }

        /// <summary>OOB .NET TreeView is not compatible with Visual Styles. While some claim that it should work if manifest has comctl32 6.0, it does not work for us. So we spoof the colors here.</summary>
        private void TryToMatchDevExpressStyle()
        {
            // The top-level nodes take the control's colours, and every descendant copies its
            // parent. Per-node colours set elsewhere are therefore overwritten on each style or
            // enabled change.
            void colorizeNodes()
            {
                foreach (TreeNode node in Nodes)
                {
                    node.BackColor = BackColor;
                    node.ForeColor = ForeColor;
                    colorizeNodesRecursive(node);
                }
            }

            void colorizeNodesRecursive(TreeNode parent)
            {
                foreach (TreeNode node in parent.Nodes)
                {
                    node.BackColor = parent.BackColor;
                    node.ForeColor = parent.ForeColor;
                    colorizeNodesRecursive(node);
                }
            }

            if (!ControlExtensions.IsActuallyDesignMode())
            {
                // A new font instance is created on every style or enabled change.
                Font = STUserLookAndFeel.CreateDefaultFontInstance();
                var skin = DevExpress.Skins.CommonSkins.GetSkin(UserLookAndFeel.Default).Colors;

                // Colours come from the current DevExpress skin. A disabled tree uses the skin's
                // disabled text and control colours instead of the system ones.
                if (Enabled)
                {
                    ForeColor = skin.GetColor(DevExpress.Skins.CommonColors.WindowText);
                    BackColor = skin.GetColor(DevExpress.Skins.CommonColors.Window);
                }
                else
                {
                    ForeColor = skin.GetColor(DevExpress.Skins.CommonColors.DisabledText);
                    BackColor = skin.GetColor(DevExpress.Skins.CommonColors.DisabledControl);
                }

                colorizeNodes();
            }
        }

        #endregion Private Methods
    }
}
