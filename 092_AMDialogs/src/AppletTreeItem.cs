/*
 * Represents one node of a DevExpress virtual tree list of control panel applets, holding display
 * text, a policy value and an add-to-rule flag. Each node appends itself to its parent's children
 * list when constructed. The tree list reads children and cell values through the
 * IVirtualTreeListData methods. Editing the Policy cell writes the new value to the tagged rule
 * item's application when that is a WellKnownControlPanelApplet, then copies it back into this
 * node.
 */
namespace AM.Dialogs
{
    using System.Collections.Generic;
    using DevExpress.XtraTreeList;

    public class AppletTreeItem : TreeList.IVirtualTreeListData
    {
        private bool addToRule;
        private URMControlPanelConstant applet;
        private List<AppletTreeItem> childrenApplets = new List<AppletTreeItem>();
        private string componentType;
        private string elementDescription;
        private string osType;
        private AppletTreeItem parentApplet;
        private ControlPanelURMPolicy policy;
        private URMRuleItem tag;

        /// <summary>
        /// Starts with Applet set to zero and AddToRule false. A non-null parent gets this node
        /// added to its children, so the parent link and the child list agree without a separate
        /// call. Passing null creates a root node.
        /// </summary>
        public AppletTreeItem(AppletTreeItem parent)
        {
            this.parentApplet = parent;
            this.applet = (URMControlPanelConstant)0;
            this.addToRule = false;

            if (this.parentApplet != null)
            {
                this.parentApplet.childrenApplets.Add(this);
            }
        }

        /// <summary>
        /// Hands the tree list the same list object this node keeps, so no separate child
        /// collection needs to be maintained.
        /// </summary>
        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            if (info != null)
            {
                info.Children = this.childrenApplets;
            }
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            if (info == null)
            {
                return;
            }

            // Maps column field names to properties. "Itself" returns the node object, and any
            // unrecognised field name falls back to the Element text.
            switch (info.Column.FieldName)
            {
                case "Element":
                    info.CellData = this.Element;
                    break;
                case "ComponentType":
                    info.CellData = this.ComponentType;
                    break;
                case "Applet":
                    info.CellData = this.Applet;
                    break;
                case "OSType":
                    info.CellData = this.OSType;
                    break;
                case "Policy":
                    info.CellData = this.Policy;
                    break;
                case "AddToRule":
                    info.CellData = this.AddToRule;
                    break;
                case "Itself":
                    info.CellData = this;
                    break;
                default:
                    info.CellData = this.Element;
                    break;
            }
        }

        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            if (info == null)
            {
                return;
            }

            // Only the Policy column is written back, and only while Tag is set. Edits to any
            // other column, or made while Tag's application is not a WellKnownControlPanelApplet,
            // leave the node unchanged.
            if (string.Compare(info.Column.FieldName, "Policy", System.StringComparison.Ordinal) == 0 && this.tag != null)
            {
                var wellKnownApplet = this.tag.Application as WellKnownControlPanelApplet;

                if (wellKnownApplet != null)
                {
                    wellKnownApplet.PolicyAction = (ControlPanelURMPolicy)info.NewCellData;
                    // Reads the value back from the applet instead of reusing NewCellData, so the
                    // cell shows whatever the applet actually stored.
                    this.Policy = wellKnownApplet.PolicyAction;
                }
            }
        }

        public bool AddToRule
        {
            get
            {
                return this.addToRule;
            }

            set
            {
                this.addToRule = value;
            }
        }

        public URMControlPanelConstant Applet
        {
            get
            {
                return this.applet;
            }

            set
            {
                this.applet = value;
            }
        }

        public List<AppletTreeItem> ChildrenApplets
        {
            get
            {
                return this.childrenApplets;
            }

            // Replacing the list detaches the existing children from this node's tree without
            // changing their ParentApplet.
            set
            {
                this.childrenApplets = value;
            }
        }

        public string ComponentType
        {
            get
            {
                return this.componentType;
            }

            set
            {
                this.componentType = value;
            }
        }

        public string Element
        {
            get
            {
                return this.elementDescription;
            }

            set
            {
                this.elementDescription = value;
            }
        }

        public string OSType
        {
            get
            {
                return this.osType;
            }

            set
            {
                this.osType = value;
            }
        }

        public AppletTreeItem ParentApplet
        {
            get
            {
                return this.parentApplet;
            }

            // Setting this neither adds the node to the new parent's ChildrenApplets nor removes
            // it from the old one. Only the constructor links a node to its parent.
            set
            {
                this.parentApplet = value;
            }
        }

        public ControlPanelURMPolicy Policy
        {
            get
            {
                return this.policy;
            }

            set
            {
                this.policy = value;
            }
        }

        /// <summary>
        /// Holds the rule item whose Application receives Policy edits. While it is null, Policy
        /// edits from the grid are ignored.
        /// </summary>
        public URMRuleItem Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = value;
            }
        }
    }
}
