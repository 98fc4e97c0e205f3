/*
 * Builds a banner-topped grid that lists user rules by name and SID, with a security level column
 * edited through an image combo box. The constructor must run InitializeComponent before anything
 * else, because every child control is created there. It then hooks the combo box's Closed event
 * so a pick is committed straight away. It also shows or hides the security level column from a
 * feature flag and sets the banner's title and image. The grid view, the grid control and the
 * combo's item list are exposed so outside code can bind rows and supply the security level
 * choices.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.Drawing;
using System.Windows.Forms;
using AM.Utilities;
using UIFramework.ViewBanner.Views;

namespace AMConsole.Views
{
    /// <summary>
    /// The View class for showing the User Rules in the Configuration related console forms.
    /// </summary>
    /// <seealso cref="DevExpress.XtraEditors.XtraUserControl" />
    public class AMConfigUserDataView : XtraUserControl
    {
        /// <summary>
        /// Gets the grid view.
        /// </summary>
        /// <value>
        /// The grid view.
        /// </value>
        /// <returns>The <see cref="DevExpress.XtraGrid.Views.Grid.GridView" /></returns>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            // Returns the same GridViewCustomized held in gridView1, typed as the base GridView,
            // so callers can handle row focus and selection without the customized type.
            get { return this.gridView1; }
        }

        /// <summary>
        /// Gets the grid view control.
        /// </summary>
        /// <value>
        /// The grid view control.
        /// </value>
        /// <returns>
        /// The <see cref="DevExpress.XtraGrid.GridControl" />
        /// </returns>
        public DevExpress.XtraGrid.GridControl GridViewControl
        {
            // Rows bound here feed the Name and SID columns by those field names; both columns are
            // read-only.
            get { return this.gridControl1; }
        }

        /// <summary>
        /// Gets the security items.
        /// </summary>
        /// <value>
        /// The security items.
        /// </value>
        /// <returns>
        /// The <see cref="DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection" />
        /// </returns>
        public DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection SecurityItems
        {
            // Every cell of the security level column shares this one repository editor, so adding
            // or removing items here changes the choices in all rows at once.
            get { return this.SecurityLevelImageComboBox.Items; }
        }

        #region Windows Form 

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigUserDataView));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new GridViewCustomized();
            this.columnUserRuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnUserTextualSID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnUserSecurityLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SecurityLevelImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.AMConfigUserDataViewlayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridControl1item = new DevExpress.XtraLayout.LayoutControlItem();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigUserDataViewlayoutControl)).BeginInit();
            this.AMConfigUserDataViewlayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SecurityLevelImageComboBox,
            this.repositoryItemCheckEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnUserRuleName,
            this.columnUserTextualSID,
            this.columnUserSecurityLevel});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // columnUserRuleName
            // 
            resources.ApplyResources(this.columnUserRuleName, "columnUserRuleName");
            this.columnUserRuleName.FieldName = "Name";
            this.columnUserRuleName.Name = "columnUserRuleName";
            this.columnUserRuleName.OptionsColumn.AllowEdit = false;
            this.columnUserRuleName.OptionsColumn.ReadOnly = true;
            // 
            // columnUserTextualSID
            // 
            resources.ApplyResources(this.columnUserTextualSID, "columnUserTextualSID");
            this.columnUserTextualSID.FieldName = "SID";
            this.columnUserTextualSID.Name = "columnUserTextualSID";
            this.columnUserTextualSID.OptionsColumn.AllowEdit = false;
            this.columnUserTextualSID.OptionsColumn.ReadOnly = true;
            // 
            // columnUserSecurityLevel
            // 
            resources.ApplyResources(this.columnUserSecurityLevel, "columnUserSecurityLevel");
            this.columnUserSecurityLevel.ColumnEdit = this.SecurityLevelImageComboBox;
            this.columnUserSecurityLevel.FieldName = "Temp8";
            this.columnUserSecurityLevel.Name = "columnUserSecurityLevel";
            this.columnUserSecurityLevel.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // SecurityLevelImageComboBox
            // 
            resources.ApplyResources(this.SecurityLevelImageComboBox, "SecurityLevelImageComboBox");
            this.SecurityLevelImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SecurityLevelImageComboBox.Buttons"))))});
            this.SecurityLevelImageComboBox.Name = "SecurityLevelImageComboBox";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // viewBanner
            // 
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // AMConfigUserDataViewlayoutControl
            // 
            this.AMConfigUserDataViewlayoutControl.AllowCustomization = false;
            resources.ApplyResources(this.AMConfigUserDataViewlayoutControl, "AMConfigUserDataViewlayoutControl");
            this.AMConfigUserDataViewlayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AMConfigUserDataViewlayoutControl.Controls.Add(this.gridControl1);
            this.AMConfigUserDataViewlayoutControl.Controls.Add(this.viewBanner);
            this.AMConfigUserDataViewlayoutControl.Name = "AMConfigUserDataViewlayoutControl";
            this.AMConfigUserDataViewlayoutControl.Root = this.layoutControlGroupView;
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.AllowCustomizeChildren = false;
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridControl1item,
            this.V10ViewBanneritem});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.ShowInCustomizationForm = false;
            this.layoutControlGroupView.Size = new System.Drawing.Size(458, 391);
            resources.ApplyResources(this.layoutControlGroupView, "layoutControlGroupView");
            this.layoutControlGroupView.TextVisible = false;
            // 
            // gridControl1item
            // 
            this.gridControl1item.Control = this.gridControl1;
            this.gridControl1item.Location = new System.Drawing.Point(0, 79);
            this.gridControl1item.Name = "gridControl1item";
            this.gridControl1item.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridControl1item.ShowInCustomizationForm = false;
            this.gridControl1item.Size = new System.Drawing.Size(458, 312);
            this.gridControl1item.TextSize = new System.Drawing.Size(0, 0);
            this.gridControl1item.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            this.V10ViewBanneritem.Control = this.viewBanner;
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.V10ViewBanneritem.ShowInCustomizationForm = false;
            this.V10ViewBanneritem.Size = new System.Drawing.Size(458, 79);
            resources.ApplyResources(this.V10ViewBanneritem, "V10ViewBanneritem");
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            // 
            // AMConfigUserDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMConfigUserDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMConfigUserDataViewlayoutControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigUserDataView";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigUserDataViewlayoutControl)).EndInit();
            this.AMConfigUserDataViewlayoutControl.ResumeLayout(false);
            this.AMConfigUserDataViewlayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Private Members
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// The grid's only view; it allows multi-select and always shows editor buttons.
        /// </summary>
        private GridViewCustomized gridView1;
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="AMConfigUserDataView"/> class.
        /// </summary>
        /// <remarks>
        /// The constuctor is highly deterministic by design. No exception should occur
        /// </remarks>
        public AMConfigUserDataView()
        {
            // Has to come first: the combo box, the column and the banner used below are null
            // until this call creates them.
            this.InitializeComponent();

            // better get the focus changed working on the combo box
            this.SecurityLevelImageComboBox.Closed += SecurityLevelImageComboBox_Closed;
            // - Audit V9 re-enable security level column
            this.columnUserSecurityLevel.Visible = FeatureVisibility.SecurityLevelColumnEnabled;

            // the UI Team have both the banner and Title being the same right now
            viewBanner.Title = global::AMConsole.Properties.Resources.UserRuleViewTitle;
            // Set after InitializeComponent, so these values override anything ApplyResources gave
            // the banner.
            viewBanner.LeftImage = global::AMConsole.Properties.Resources.Active_User_48;
        }
        #endregion Construction

        #region IDispose Pattern
        /// <summary>
        /// Clean up any resources.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> dispose all unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // With disposing false, as from a finalizer, managed members are left alone;
            // base.Dispose runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion IDispose Pattern

        #region Event Handling

        /// <summary>
        /// Handles the Closed event of the SecurityLevelImageComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ClosedEventArgs"/> instance containing the event data.</param>
        private void SecurityLevelImageComboBox_Closed(object sender, ClosedEventArgs e)
        {
            // better get the focus changed working on the combo box
            this.gridView1.CloseEditor();
        }
        #endregion Event Handling

        #region Child Controls
        private GridColumn columnUserRuleName;
        private GridColumn columnUserTextualSID;
        /// <summary>
        /// An unbound Object column on field "Temp8": its values come from the view's unbound-data
        /// handling, not from a bound property, and it edits through SecurityLevelImageComboBox.
        /// </summary>
        private GridColumn columnUserSecurityLevel;
        private RepositoryItemImageComboBox SecurityLevelImageComboBox;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private LayoutControl AMConfigUserDataViewlayoutControl;
        private LayoutControlGroup layoutControlGroupView;
        private LayoutControlItem gridControl1item;
        private LayoutControlItem V10ViewBanneritem;
        #endregion Child Controls
    }
}
