using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Diagnostics.CodeAnalysis;

using ValroTro.Aom.BranchManagement;

namespace ValroTro.Aom.UI.QuickUI
{
    /// <summary>
    /// Remembers where the user was in the tree UI: the record behind the node, the tab that was
    /// open and the selected row.
    /// </summary>
    public class TMUIState
    {
        public TagRecord TagRecord;
        public int TabNumber;
        public int SelectedRow;
    }

    /// <summary>
    /// Payload stored in each tree node's Tag, pairing the model object with its node type and,
    /// once opened, its own XML window.
    /// </summary>
    public class TagRecord
    {
        public AomObjectBase Tag;
        public ApplicationNodeType ApplicationNodeType;
        public QuickXmlForm XMLForm;

        public TagRecord()
        {
        }

        public TagRecord(AomObjectBase tag)
        {
            this.Tag = tag;
        }

        public TagRecord(AomObjectBase tag, ApplicationNodeType appNodeType)
        {
            this.Tag = tag;
            this.ApplicationNodeType = appNodeType;
        }

        /// <summary>
        /// Shows or hides this record's XML window at pos. Hiding keeps the form instance so a
        /// later show reuses it instead of creating a new one.
        /// </summary>
        public void ShowXmlWindow(bool bVisible, System.Drawing.Point pos)
        {
            if (bVisible)
            {
                if (this.XMLForm == null)
                {
                    // The window is created lazily and only once per record, while the field is
                    // null; the FormClosed handler clears the field so a closed form is never
                    // reused.
                    XMLForm = new QuickXmlForm();
                    XMLForm.FormClosed += new FormClosedEventHandler(XMLForm_FormClosed);

                }

                // Initialize runs on every show, not only on creation, so a reused window always
                // reflects the current Tag.
                XMLForm.Initialize(this.Tag);
                XMLForm.Visible = true;
                XMLForm.Location = new Point(pos.X, pos.Y);
            }
            else
            {
                if (XMLForm != null)
                {
                    // Uninitialize runs before hiding so the hidden form releases the object it
                    // was showing.
                    XMLForm.Uninitialize();
                    XMLForm.Visible = false; 
                }
            }
        }

        private void XMLForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A closed form is disposed, so dropping the reference makes the next ShowXmlWindow
            // build a fresh one.
            XMLForm = null;
        }

        /// <summary>
        /// False both when no window was ever opened and when it was closed by the user.
        /// </summary>
        public bool IsXmlWindowVisible()
        {
            if (XMLForm == null)
            {
                return false;
            }

            return XMLForm.Visible;
        }
    }

    public class QuickDebugForm : Form
    {
        #region Child controls
        public RichTextBox rtbPathBox;
        #endregion

        #region Private fields
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region ctor/dtor
        public QuickDebugForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rtbPathBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtbPathBox
            // 
            this.rtbPathBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbPathBox.Location = new System.Drawing.Point(0, 0);
            this.rtbPathBox.Name = "rtbPathBox";
            this.rtbPathBox.Size = new System.Drawing.Size(292, 273);
            this.rtbPathBox.TabIndex = 0;
            this.rtbPathBox.Text = "";
            // 
            // DebugForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.ControlBox = false;
            this.Controls.Add(this.rtbPathBox);
            this.Name = "QuickDebugForm";
            this.Text = "DebugForm";
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Edit form variant that opens on DataObject and selects it in the tree once the form loads.
    /// </summary>
    public class QuickEditFormDebugger : QuickEditForm
    {
        public AomObjectBase DataObject { get; set; }

        #region CTORS
        public QuickEditFormDebugger(Assembly automationAssembly)
            : base(automationAssembly)
        {
            Init();
        }

        public QuickEditFormDebugger(ValroTro.Aom.BranchManagement.Application app)
            : this(app, false)
        {
        }

        public QuickEditFormDebugger(ValroTro.Aom.BranchManagement.Application app, bool handleTransactionNavigationEvents)
            : base(app, handleTransactionNavigationEvents)
        {
            Init();
        }

        private void Init()
        {
            Load += new EventHandler(QuickEditFormDebugger_Load);
        }

        /// <summary>
        /// DataObject must be set before the form loads; setting it afterwards has no effect on the
        /// tree.
        /// </summary>
        void QuickEditFormDebugger_Load(object sender, EventArgs e)
        {
            this.Text = "Debugger";
            if (DataObject != null)
            {
                this.PopulateTreeViewWithDataObject(DataObject);
            }
        }
        
        /// <summary>
        /// Rebuilds only the top-level branch whose Tag type matches the transaction root's type,
        /// then selects obj by its path. Returns quietly when obj or its TransactionManager is null
        /// or the tree is empty.
        /// </summary>
        protected void PopulateTreeViewWithDataObject(AomObjectBase obj)
        {
            if (obj == null)
            {
                return;
            }

            if (obj.TransactionManager == null)
            {
                return;
            }

            if (TreeView.Nodes.Count > 0)
            {
                // Load the data object we have just created.
                // First find out what data objects we have created in the context of the TransactionManager.
                // This is a case where we cannot use obj.RootObject as obj might not even be rooted 
                // in the data object model, even the DataObjectModuleManager.
                AomObjectBase rootObj = obj.TransactionManager.RootObject;

                // Next find the top level tree nodes. We will reselect only these
                TreeNodeCollection topLevelNodes = TreeView.Nodes[0].Nodes; // first node is fake root

                // Now go through the children and find
                // which child node type matches the type of the data object we have modified. 
                // In fact, we will use the RootObject for that purpose instead of the actual data object.
                foreach (TreeNode childNode in topLevelNodes)
                {
                    // See if we want this child populated.
                    if ((childNode.Tag as TagRecord).Tag.GetType().Equals(rootObj.GetType()))
                    {
                        // Yes it's this one!
                        // Clear it from old contents
                        childNode.Nodes.Clear();

                        // And populate it with data objects that are in there
                        PopulateTreeViewWithObject(TreeView, rootObj, string.Empty, childNode, BranchType.Consumer, false);

                        // Now that we have populated this root node find the data object we just
                        // edited and select that.

                        // Obtain path from the data object
                        string objPath = obj.QueryPath();

                        // Now find the tree node - search from the root object because
                        // rootObj is now at an index and the index needs to be mathced in the TreeNode
                        // path.
                        TreeNode tnToSelect = FindTreeNode(objPath, TreeView.Nodes[0].Nodes);
                        // A path that cannot be resolved falls back to selecting the rebuilt
                        // branch itself.
                        if (tnToSelect != null)
                        {
                            TreeView.SelectedNode = tnToSelect;
                        }
                        else
                        {
                            // Select the root node by default
                            TreeView.SelectedNode = childNode;
                        }

                        // Only the first branch of the matching type is rebuilt.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks a dot-separated path one segment at a time. A segment "Item(n)" selects the nth
        /// child by position, any other segment must equal a node's Text exactly. For
        /// "Item(2).Name" the third node is taken and "Name" is searched among its children.
        /// Returns null when no segment matches.
        /// </summary>
        private TreeNode FindTreeNode(string path, TreeNodeCollection nodes)
        {
            string[] pathArray = path.Split(new char[]{'.'});

            if (pathArray[0].StartsWith("Item("))
            {
                int colIdx = -1;
                // This is a colleciton
                int startIdx = pathArray[0].IndexOf("(") + 1;
                int closingIdx = pathArray[0].LastIndexOf(")");
                // The index is parsed from the full path string, which gives the same characters
                // as the first segment because that segment starts the path. If parsing fails,
                // matching falls through to node text.
                if (int.TryParse(path.Substring(startIdx, (closingIdx - startIdx)), out colIdx))
                {
                    if (colIdx < 0 || colIdx >= nodes.Count)
                    {
                        return null;
                    }

                    // If no more relative path to process then return selected node
                    if (path.Contains("."))
                    {
                        // The +1 skips the dot that follows the first segment.
                        string remainingPath = path.Substring(pathArray[0].Length + 1);
                        // colIdx was range-checked above, so an index beyond the collection
                        // returns null.
                        return FindTreeNode(remainingPath, nodes[colIdx].Nodes);
                    }
                    else
                    {
                        return nodes[colIdx];
                    }
                }
            }

            foreach (TreeNode node in nodes)
            {
                string textKeyToCompare = node.Text;

                if (textKeyToCompare.Equals(pathArray[0]))
                {
                    // If no more relative path to process then return selected node
                    if (!path.Contains("."))
                    {
                        return node;
                    }

                    string remainingPath = path.Substring(pathArray[0].Length + 1);
                    return FindTreeNode(remainingPath, node.Nodes);                        
                }
            }               

            return null;
        }

        /// <summary>
        /// Intentionally empty override so the debugger does not set up the base form's connection
        /// page.
        /// </summary>
        protected override void InitializeConnectionPage(object sender, EventArgs e)
        {
            // Nothing to do
        }
        #endregion CTORS
    }
}
