/*
 * Lets the user pick control panel applets for a rule from a two-level checkable tree that can be
 * filtered by OS. On Load, each URMControlPanelConstant value becomes an AppletTreeItem under the
 * hidden root baseApplet. The tree is bound to that root, items already listed in InputApplets get
 * their boxes checked, and the OS combo is filled. Checking a node passes its AddToRule state down
 * to its children, up to its parent, and across to the other selected rows. OK walks the items and
 * copies the checked applets into SelectedApplets, each parent before its children. InputApplets
 * must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using UIFramework;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AM.ObjectModel.Extensions;

namespace AM.Dialogs
{
    public partial class ControlPanelAppletSelectionDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Hidden root and tree data source: its ChildrenApplets are the top-level applets, and a
        /// top-level item's ParentApplet is this object.
        /// </summary>
        private readonly AppletTreeItem baseApplet = new AppletTreeItem(null);

        /// <summary>
        /// Written only by okButton_Click, which clears it first, so pressing OK twice gives no
        /// duplicates.
        /// </summary>
        private readonly List<URMControlPanelConstant> _SelectedApplets = new List<URMControlPanelConstant>();

        /// <summary>
        /// Read once in LoadFullAppletList, so changes made after Load never reach the tree; null
        /// is replaced by an empty list.
        /// </summary>
        private List<URMControlPanelConstant> inputApplets = new List<URMControlPanelConstant>();

        /// <summary>
        /// Help topic shown both for F1 and for the help button.
        /// </summary>
        private const int helpId = 606;

		public ControlPanelAppletSelectionDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            HelpRequested += ControlPanelAppletSelectionDialog_HelpRequested;
        }

        public List<URMControlPanelConstant> InputApplets
        {
            get { return inputApplets; }
            set { inputApplets = value; }
        }

        public List<URMControlPanelConstant> SelectedApplets
        {
            get { return _SelectedApplets; }
        }

        /// <summary>
        /// Handled is set so the request is not passed on to parent controls.
        /// </summary>
        void ControlPanelAppletSelectionDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Utilities.HelpController.ShowHelp(helpId);
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Order matters: items must exist before binding, and binding must come before SetUpTree
        /// checks nodes. Setting the combo index fires the filter handler, which starts with no
        /// filter.
        /// </summary>
        private void ControlPanelAppletSelectionDialog_Load(object sender, EventArgs e)
        {
            LoadFullAppletList();

            treeListComponents.DataSource = baseApplet;

            SetUpTree();

            SetUpCombo();

            SetResources();
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Raises HelpRequested so the button and F1 share one path.
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }
        private void LoadFullAppletList()
        {

            if (inputApplets == null)
            {
                inputApplets = new List<URMControlPanelConstant>();
            }

            ControlPanelAppletHierarchy appletHierarchy = new ControlPanelAppletHierarchy();

            // Parents must come before their children in enum order: a child whose parent value is
            // declared later finds no parent node and is skipped.
            foreach (URMControlPanelConstant enumVar in (URMControlPanelConstant[])Enum.GetValues(typeof(URMControlPanelConstant)))
            {
                AppletTreeItem tn;

                ControlPanelAppletDetail appletHierarchyEntity = appletHierarchy.Find(enumVar);

                if (appletHierarchyEntity.IsChild)
                {
                    URMControlPanelConstant parentId = appletHierarchyEntity.ParentID;

                    // Only top-level items are searched, so a child of a child is dropped, which
                    // keeps the tree at two levels.
                    AppletTreeItem parentNode = baseApplet.ChildrenApplets.Find(s => s.Applet == parentId);

                    if (parentNode == null)
                    {
                        continue;
                    }

                    tn = new AppletTreeItem(parentNode);
                }
                else
                {
                    tn = new AppletTreeItem(baseApplet);

                }

                tn.Applet = enumVar;

                // Marks pre-selected applets; SetUpTree later turns this flag into a check mark.
                if (inputApplets.Contains(enumVar))
                {
                    tn.AddToRule = true;
                }

                string element;
                string type;
                string os;

                // The os text is what the OS filter matches against with Contains.
                ControlPanelAppletHelper.GetAppletData(enumVar, out element, out type, out os);

                tn.ComponentType = type;
                tn.OSType = os;
                tn.Element = element;

            }
        }
        /// <summary>
        /// Keeps check marks and AddToRule in step. Checking a parent checks all its children,
        /// unchecking it unchecks them, and checking a child checks its parent. Unchecking a child
        /// clears the parent only when no sibling is left: with A and B checked, unchecking A keeps
        /// the parent, then unchecking B clears it.
        /// </summary>
        private void NodeCheckBusinessLogic(TreeListNode node, bool isChecked)
        {
            if (node == null)
            {
                return;
            }
            // The "Itself" field, bound by treeListObjectColumn, gives back the row's own item.
            AppletTreeItem itm = node.GetValue("Itself") as AppletTreeItem;
            if (itm == null)
            {
                return;
            }

            node.Checked = isChecked;
            itm.AddToRule = isChecked;

            if (node.HasChildren && node.CheckState == CheckState.Checked)
            {
                node.CheckAll();
                foreach (AppletTreeItem item in itm.ChildrenApplets)
                {
                    item.AddToRule = true;
                }
            }
            else if (node.HasChildren && node.CheckState == CheckState.Unchecked)
            {
                node.UncheckAll();
                foreach (AppletTreeItem item in itm.ChildrenApplets)
                {
                    item.AddToRule = false;
                }
            }
            else
            {
                // Leaf case; a top-level item without children has baseApplet as parent and needs
                // nothing more.
                if (itm.ParentApplet != baseApplet && node.CheckState == CheckState.Checked)
                {
                    itm.ParentApplet.AddToRule = true;
                    node.ParentNode.Checked = true;
                }
                else if (itm.ParentApplet != baseApplet && node.CheckState == CheckState.Unchecked)
                {
                    if (itm.ParentApplet.ChildrenApplets.Count(s => s.AddToRule) == 0)
                    {
                        itm.ParentApplet.AddToRule = false;
                        node.ParentNode.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Top-level items are visited first and children only under a checked parent. A child
        /// checked while its parent is not, as from InputApplets holding only the child, is left
        /// out. The button's DialogResult then closes the form.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            _SelectedApplets.Clear();
            if (baseApplet.ChildrenApplets.Count > 0)
            {
                try
                {
                    foreach (AppletTreeItem mainAppletTreeItem in baseApplet.ChildrenApplets.Where(s => s.AddToRule))
                    {
                        _SelectedApplets.Add(mainAppletTreeItem.Applet);

                        if (mainAppletTreeItem.ChildrenApplets.Count > 0)
                        {
                            try
                            {
                                foreach (AppletTreeItem childAppletTreeItem in mainAppletTreeItem.ChildrenApplets.Where(s => s.AddToRule))
                                {
                                    _SelectedApplets.Add(childAppletTreeItem.Applet);
                                }
                            }
                            catch (ArgumentNullException)
                            {

                            }
                        }
                    }
                }
                catch (ArgumentNullException)
                {

                }
            }
        }
        private void OSComboBoxEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            // For "W7" this gives Contains([OSType],'W7'), a substring match on the OS column.
            string GetOSFilterString(string osTypeString)
            {
                return "Contains([" + treeListOSColumn.FieldName + "],'" + osTypeString + "')";
            }
            // Each index must match the order of items added in SetUpCombo.
            switch (OSComboBoxEdit.SelectedIndex)
            {
                // "Any" removes the filter; "All" keeps only rows whose OS text contains "All".
                case 0: // Any
                    treeListComponents.ActiveFilterString = null;
                    break;
                case 1: // All
                    treeListComponents.ActiveFilterString = GetOSFilterString("All");
                    break;
                case 2: // 2008
                    treeListComponents.ActiveFilterString = GetOSFilterString("2008");
                    break;
                case 3: // W7
                    treeListComponents.ActiveFilterString = GetOSFilterString("W7");
                    break;
                case 4: // W8
                    treeListComponents.ActiveFilterString = GetOSFilterString("W8");
                    break;
                case 5: // 2012
                    treeListComponents.ActiveFilterString = GetOSFilterString("2012");
                    break;
                case 6: // W10
                    treeListComponents.ActiveFilterString = GetOSFilterString("W10");
                    break;
                case 7: // 2016
                    treeListComponents.ActiveFilterString = GetOSFilterString("2016");
                    break;
                case 8: // 2019
                    treeListComponents.ActiveFilterString = GetOSFilterString("2019");
                    break;
                default:
                    treeListComponents.ActiveFilterString = null;
                    break;
            }
        }
        private void SetResources()
        {
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        private void SetUpCombo()
        {
            // The order of these adds sets the indexes that OSComboBoxEdit_SelectedValueChanged
            // switches on.
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilterAny);
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilterAll);
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilter2008);
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilterW7);
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilterW8);
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilter2012);
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilterW10);
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilter2016);
            OSComboBoxEdit.Properties.Items.Add(ControlPanelApplets.OSFilter2019);

            // Fires SelectedValueChanged, which clears any filter.
            OSComboBoxEdit.SelectedIndex = 0;
        }
        private void SetUpTree()
        {
            TreeViewNodeSorter.SetupFirstTimeSorting(treeListComponents);
            if (baseApplet.ChildrenApplets.Count > 0)
            {
                // Builds the nodes now, during Load, so the iterator has nodes to visit.
                treeListComponents.ForceInitialize();

                SetCheckedNodesOperation setCheckedNodesOperation = new SetCheckedNodesOperation();

                treeListComponents.NodesIterator.DoOperation(setCheckedNodesOperation);
                return;
            }
        }

        /// <summary>
        /// Applies the clicked node's new state to every other row in the multi-selection. If the
        /// clicked node is not selected, the selection is dropped and focus moves to it instead.
        /// </summary>
        private void treeListComponents_AfterCheckNode(object sender, NodeEventArgs e)
        {
            NodeCheckBusinessLogic(e.Node, e.Node.Checked);

            if (!e.Node.Selected)
            {
                treeListComponents.Selection.Clear();
                treeListComponents.FocusedNode = e.Node;
                return;
            }
            
            foreach (TreeListNode node in treeListComponents.Selection)
            {
                // Rows already in the target state are skipped.
                if (node.Checked != e.Node.Checked)
                {
                    NodeCheckBusinessLogic(node, e.Node.Checked);
                }
            }
        }

        /// <summary>
        /// Checks rows whose item has AddToRule and never unchecks any. It sets CheckState
        /// directly, so NodeCheckBusinessLogic does not run and nothing moves to parents or
        /// children.
        /// </summary>
        private sealed class SetCheckedNodesOperation : DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation
        {
            public override void Execute(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                if (node != null)
                {
                    AppletTreeItem itm = node.GetValue("Itself") as AppletTreeItem;
                    if (itm != null && itm.AddToRule)
                    {
                        node.CheckState = CheckState.Checked;
                    }
                }
            }
          
        }
    }
}
