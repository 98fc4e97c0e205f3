/*
 * Builds a view that takes no policy data itself: owners fill the two grids through the grid
 * properties and push the description in through DescriptionText. User actions leave the view as
 * three events: a description change, a press of a group row's edit button, and a mouse-up in the
 * groups grid. A description change is raised only when the committed text differs from the last
 * value the view knew. The constructor wires the handlers only after InitializeComponent, because
 * the child controls do not exist before that call.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;

namespace AMConsole.Views
{
    /// <summary>
    /// The View class for one user privilege policy of the privilege library: its description,
    /// the group memberships it adds or drops (Groups tab) and the privileges it changes
    /// (Privileges tab).
    /// </summary>
    public class AMConfigIndividualURMPolicyDataView : XtraUserControl
    {
        /// <summary>
        /// Handlers receive the view as sender and the text that was just committed in the
        /// description box.
        /// </summary>
        internal delegate void DescriptionChangedHandler(object sender, string newValue);
        /// <summary>
        /// Carries only the sender, so no row or button information travels with it.
        /// </summary>
        internal delegate void GroupButtonPressedHandler(object sender);

        /// <summary>Raised when the description box is left with a changed text.</summary>
        internal event DescriptionChangedHandler OnDescriptionChanged;

        /// <summary>Raised when the edit button of a group row is pressed.</summary>
        internal event GroupButtonPressedHandler OnGroupButtonPressed;

        /// <summary>Raised on a mouse click in the groups grid.</summary>
        public event MouseEventHandler OnGridViewClicked;

        #region Child Controls
        private System.ComponentModel.IContainer components;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private TextEdit textEditDescription;
        internal XtraTabControl xtraTabControl1;
        internal XtraTabPage groupsTab;
        internal XtraTabPage privilegesTab;
        private GridControl groupsGridControl;
        private GridViewCustomized groupsGridView;
        private GridControl privilegesGridControl;
        private GridViewCustomized privilegesGridView;
        private GridColumn groupNameColumn;
        private GridColumn groupSidColumn;
        internal GridColumn actionColumn;
        internal GridColumn privilegeColumn;
        internal GridColumn privilegeActionColumn;
        /// <summary>
        /// Button editor shown in the group name column; its ButtonClick is turned into
        /// OnGroupButtonPressed.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit groupButtonEdit;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupView;
        private LayoutControlItem viewBannerItem;
        private LayoutControlItem descriptionItem;
        private LayoutControlItem tabItem;
        #endregion Child Controls

        /// <summary>
        /// Last description known to both sides, set by DescriptionText and by a detected edit, and
        /// compared with the box text to decide whether a change is reported; starts empty and
        /// never holds null.
        /// </summary>
        private string descriptionText = string.Empty;

        /// <summary>
        /// The policy name becomes both the control Name and the banner title; BannerCaption can
        /// later change the title alone.
        /// </summary>
        public AMConfigIndividualURMPolicyDataView(string policyName)
        {
            this.InitializeComponent();

            this.Name = policyName;
            viewBanner.Title = policyName;
            viewBanner.LeftImage = global::AMConsole.Properties.Resources.Active_UserRights_Library_48;

            this.textEditDescription.Validated += this.TextEditDescription_Validated;
            this.groupsGridControl.MouseUp += this.GroupsGridControl_MouseUp;
            this.groupButtonEdit.ButtonClick += this.GroupButtonEdit_ButtonClick;
        }

        #region Public Properties

        public GridControl GroupsGridControl
        {
            get { return this.groupsGridControl; }
        }

        /// <summary>
        /// Hands out the customized view typed as the base GridView.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GroupsGridView
        {
            get { return this.groupsGridView; }
        }

        public GridControl PrivilegesGridControl
        {
            get { return this.privilegesGridControl; }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView PrivilegesGridView
        {
            get { return this.privilegesGridView; }
        }

        public string BannerCaption
        {
            get { return viewBanner.Title; }
            set { viewBanner.Title = value; }
        }

        public string DescriptionText
        {
            // Returns the live box text, which may hold an edit that is not yet validated and so
            // not yet reported.
            get { return this.textEditDescription.Text; }
            set
            {
                // The baseline is updated before the text is set, so a value pushed in from code
                // is not reported back as a user change on the next validation; null is stored and
                // shown as an empty string.
                this.descriptionText = value ?? string.Empty;
                this.textEditDescription.Text = this.descriptionText;
            }
        }

        #endregion Public Properties

        #region Event Handling

        private void TextEditDescription_Validated(object sender, EventArgs e)
        {
            string newValue = this.textEditDescription.Text;
            // Ordinal comparison, so a case-only edit such as "abc" to "Abc" still counts as a
            // change, while leaving the box with unchanged text raises nothing.
            if (!string.Equals(newValue, this.descriptionText, StringComparison.Ordinal))
            {
                // The baseline moves before listeners run, so a second validation with the same
                // text does not report it again.
                this.descriptionText = newValue;
                this.OnDescriptionChanged?.Invoke(this, newValue);
            }
        }

        private void GroupsGridControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Forwards the grid control as sender, not this view, together with the original mouse
            // arguments.
            this.OnGridViewClicked?.Invoke(sender, e);
        }

        private void GroupButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The view itself is the sender, and the button arguments are dropped.
            this.OnGroupButtonPressed?.Invoke(this);
        }

        #endregion Event Handling

        #region Windows Form

        /// <summary>
        /// Configures the groups grid, the privileges grid, the tabs and the layout between
        /// SuspendLayout and ResumeLayout(false). The banner item is 79 pixels high, the
        /// description item starts at y 79 and the tabs start at y 103 with height 288, so 103 +
        /// 288 = 391 matches the control height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.textEditDescription = new TextEdit();
            this.xtraTabControl1 = new XtraTabControl();
            this.groupsTab = new XtraTabPage();
            this.privilegesTab = new XtraTabPage();
            this.groupsGridControl = new GridControl();
            this.groupsGridView = new GridViewCustomized();
            this.privilegesGridControl = new GridControl();
            this.privilegesGridView = new GridViewCustomized();
            this.groupNameColumn = new GridColumn();
            this.groupSidColumn = new GridColumn();
            this.actionColumn = new GridColumn();
            this.privilegeColumn = new GridColumn();
            this.privilegeActionColumn = new GridColumn();
            this.groupButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutControl = new LayoutControl();
            this.layoutControlGroupView = new LayoutControlGroup();
            this.viewBannerItem = new LayoutControlItem();
            this.descriptionItem = new LayoutControlItem();
            this.tabItem = new LayoutControlItem();
            this.SuspendLayout();

            // groups grid: the group name (with an edit button), its SID and the membership action
            this.groupNameColumn.Caption = global::AMConsole.Properties.Resources.GroupName;
            this.groupNameColumn.FieldName = "DisplayName";
            this.groupNameColumn.Name = "groupNameColumn";
            this.groupNameColumn.ColumnEdit = this.groupButtonEdit;
            this.groupNameColumn.Visible = true;
            this.groupSidColumn.Caption = "SID";
            this.groupSidColumn.FieldName = "SID";
            this.groupSidColumn.Name = "groupSidColumn";
            this.groupSidColumn.OptionsColumn.AllowEdit = false;
            this.groupSidColumn.Visible = true;
            this.actionColumn.Caption = "Action";
            this.actionColumn.FieldName = "ActionText";
            this.actionColumn.Name = "actionColumn";
            this.actionColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.actionColumn.Visible = true;
            this.groupButtonEdit.Name = "groupButtonEdit";
            this.groupsGridControl.MainView = this.groupsGridView;
            this.groupsGridControl.Name = "groupsGridControl";
            this.groupsGridControl.Dock = DockStyle.Fill;
            this.groupsGridControl.RepositoryItems.Add(this.groupButtonEdit);
            this.groupsGridControl.ViewCollection.Add(this.groupsGridView);
            this.groupsGridView.GridControl = this.groupsGridControl;
            this.groupsGridView.Name = "groupsGridView";
            this.groupsGridView.Columns.AddRange(new GridColumn[] { this.groupNameColumn, this.groupSidColumn, this.actionColumn });
            this.groupsGridView.OptionsSelection.MultiSelect = true;
            this.groupsGridView.OptionsView.ShowGroupPanel = false;
            this.groupsGridView.OptionsView.ShowIndicator = false;

            // privileges grid: the privilege and the action taken on it
            this.privilegeColumn.Caption = "Privilege";
            this.privilegeColumn.FieldName = "Privilege";
            this.privilegeColumn.Name = "privilegeColumn";
            this.privilegeColumn.OptionsColumn.AllowEdit = false;
            this.privilegeColumn.Visible = true;
            this.privilegeActionColumn.Caption = "Action";
            this.privilegeActionColumn.FieldName = "PrivilegeActionText";
            this.privilegeActionColumn.Name = "privilegeActionColumn";
            this.privilegeActionColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.privilegeActionColumn.Visible = true;
            this.privilegesGridControl.MainView = this.privilegesGridView;
            this.privilegesGridControl.Name = "privilegesGridControl";
            this.privilegesGridControl.Dock = DockStyle.Fill;
            this.privilegesGridControl.ViewCollection.Add(this.privilegesGridView);
            this.privilegesGridView.GridControl = this.privilegesGridControl;
            this.privilegesGridView.Name = "privilegesGridView";
            this.privilegesGridView.Columns.AddRange(new GridColumn[] { this.privilegeColumn, this.privilegeActionColumn });
            this.privilegesGridView.OptionsSelection.MultiSelect = true;
            this.privilegesGridView.OptionsView.ShowGroupPanel = false;
            this.privilegesGridView.OptionsView.ShowIndicator = false;

            // tabs
            this.groupsTab.Name = "groupsTab";
            this.groupsTab.Text = "Groups";
            this.groupsTab.Controls.Add(this.groupsGridControl);
            this.privilegesTab.Name = "privilegesTab";
            this.privilegesTab.Text = "Privileges";
            this.privilegesTab.Controls.Add(this.privilegesGridControl);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] { this.groupsTab, this.privilegesTab });
            this.xtraTabControl1.SelectedTabPage = this.groupsTab;

            // banner and description
            this.viewBanner.Name = "viewBanner";
            this.textEditDescription.Name = "textEditDescription";

            // layout
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Controls.Add(this.viewBanner);
            this.layoutControl.Controls.Add(this.textEditDescription);
            this.layoutControl.Controls.Add(this.xtraTabControl1);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroupView;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new BaseLayoutItem[] { this.viewBannerItem, this.descriptionItem, this.tabItem });
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.TextVisible = false;
            this.viewBannerItem.Control = this.viewBanner;
            this.viewBannerItem.Name = "viewBannerItem";
            this.viewBannerItem.Size = new System.Drawing.Size(458, 79);
            this.viewBannerItem.TextVisible = false;
            this.descriptionItem.Control = this.textEditDescription;
            this.descriptionItem.Name = "descriptionItem";
            this.descriptionItem.Location = new System.Drawing.Point(0, 79);
            this.descriptionItem.Text = (string)AM.Language.Phrase.DescriptionText;
            this.tabItem.Control = this.xtraTabControl1;
            this.tabItem.Name = "tabItem";
            this.tabItem.Location = new System.Drawing.Point(0, 103);
            this.tabItem.Size = new System.Drawing.Size(458, 288);
            this.tabItem.TextVisible = false;

            // AMConfigIndividualURMPolicyDataView
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Size = new System.Drawing.Size(458, 391);
            this.ResumeLayout(false);
        }

        #endregion

        #region IDispose Pattern

        /// <summary>
        /// Disposes the component container and then lets the base class release the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion IDispose Pattern
    }
}
