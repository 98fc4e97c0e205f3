using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System.Drawing;
using System.Windows.Forms;
using UIFramework.ViewBanner.Views;

namespace AMConsole.Views
{
    /// <summary>
    /// The view for the URM Policies
    /// </summary>
    /// <remarks>
    /// Nothing much happens in the view apart from defining common grid control properties such as 
    /// column names, field names etc. Note that this view is reused for both the user and the 
    /// computer policies.
    /// </remarks>
    public class AMConfigURMPolicyView : XtraUserControl
    {
        #region Private Members

        private System.ComponentModel.IContainer components;
        private GridControl urmPoliciesGridControl;
        private GridColumn policyNameColumn;
        private GridColumn descriptionColumn;
        private GridViewCustomized urmPoliciesMainView;
        private V10ViewBanner viewBanner;
        private LayoutControl AMConfigURMPolicyViewlayoutControl1ConvertedLayout;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem urmPoliciesGridControlitem;
        private LayoutControlItem V10ViewBanneritem;
        #endregion Private Members

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="AMConfigURMPolicyView"/> class.
        /// </summary>
        /// <remarks>
        /// The constuctor is highly deterministic by design. No exception should occur
        /// </remarks>
        public AMConfigURMPolicyView()
        {
            InitializeComponent();

            // Handlers are attached after InitializeComponent because the grid and its view only
            // exist from that point; attaching earlier would dereference null.
            GridControl.MouseUp += GridControl_MouseUp;
            GridControl.MouseDoubleClick += GridMouseDoubleClick;

            // ValidatingEditor fires before the edited value is committed to the row, so listeners
            // see the pending value.
            MainGrid.ValidatingEditor += MainGrid_ValidatingEditor;

            // the UI Team have both the banner and Title being the same right now
            viewBanner.Title = global::AMConsole.Properties.Resources.URMOverviewBannerText;
            viewBanner.LeftImage = global::AMConsole.Properties.Resources.Active_UserRights_Library_48;
        }
        #endregion Construction

        #region Public Events

        internal delegate void OnDescriptionEditClosedHandler(PolicyNamedEditedArgs e);
        internal delegate void OnPolicyNameEditClosedHandler(PolicyNamedEditedArgs e);

        /// <summary>
        /// Events raised with null-conditional invoke, so having no subscriber is allowed.
        /// </summary>
        internal event OnDescriptionEditClosedHandler OnDescriptionEditClosed;
        public event MouseEventHandler OnGridMouseDoubleClick;
        public event MouseEventHandler OnGridMouseUp;
        internal event OnPolicyNameEditClosedHandler OnPolicyNameEditClosed;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the grid control
        /// </summary>
        /// <value>
        /// The grid control.
        /// </value>
        public GridControl GridControl
        {
            // Exposed so callers can bind data and hook further grid events without touching
            // private fields.
            get { return this.urmPoliciesGridControl; }
        }

        /// <summary>
        /// Gets the main grid.
        /// </summary>
        /// <value>
        /// The main grid.
        /// </value>
        public GridView MainGrid
        {
            get { return this.urmPoliciesMainView; }
        }
        
        #endregion

        #region Event Handling
        /// <summary>
        /// Handles the MouseUp event of the GridControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void GridControl_MouseUp(object sender, MouseEventArgs e)
        {
            // The view itself, not the grid control, is passed as sender, so listeners can tell
            // which instance raised the event when the view is reused.
            OnGridMouseUp?.Invoke(this, e);
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the MainGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void GridMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // As with mouse-up, the sender is this view, not the grid control.
            OnGridMouseDoubleClick?.Invoke(this, e);
        }

        /// <summary>
        /// Handles the ValidatingEditor event of the MainGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="BaseContainerValidateEditorEventArgs"/> instance containing the event data.</param>
        private void MainGrid_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Pass the edited value on to the listeners, either as a
            // description edit or as a policy name edit.
            ColumnView activeView = this.GridControl.MainView as ColumnView;
            // The handler reads GridControl.MainView, not the sender; if MainView is swapped for a
            // non-ColumnView, no edit is reported.
            if (activeView != null)
            {
                // The row handle is read before the focused column is checked, so one row handle
                // covers both kinds of edit. The focused row is the row under the editor, whatever
                // the selection holds.
                int selectedRow = activeView.FocusedRowHandle;

                // editing a rule description?
                if (this.MainGrid.FocusedColumn == this.descriptionColumn)
                {
                    this.OnDescriptionEditClosed?.Invoke(new PolicyNamedEditedArgs(this, selectedRow, e));
                    // The early return keeps one validation from raising both events.
                    return;
                }
                
                // Listeners get the original validate arguments, so they can set Valid or
                // ErrorText and the grid will act on them.
                this.OnPolicyNameEditClosed?.Invoke(new PolicyNamedEditedArgs(this, selectedRow, e));
            }
        }
        #endregion

        #region IDispose Pattern
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls go with base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigURMPolicyView));
            this.urmPoliciesGridControl = new DevExpress.XtraGrid.GridControl();
            this.urmPoliciesMainView = new GridViewCustomized();
            this.policyNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.urmPoliciesGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.urmPoliciesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.urmPoliciesMainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout)).BeginInit();
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.urmPoliciesGridControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            this.SuspendLayout();
            // 
            // urmPoliciesGridControl
            // 
            resources.ApplyResources(this.urmPoliciesGridControl, "urmPoliciesGridControl");
            this.urmPoliciesGridControl.MainView = this.urmPoliciesMainView;
            this.urmPoliciesGridControl.Name = "urmPoliciesGridControl";
            this.urmPoliciesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.urmPoliciesMainView});
            // 
            // urmPoliciesMainView
            // 
            this.urmPoliciesMainView.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("urmPoliciesMainView.Appearance.FocusedCell.BackColor")));
            this.urmPoliciesMainView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.urmPoliciesMainView.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("urmPoliciesMainView.Appearance.FocusedRow.ForeColor")));
            this.urmPoliciesMainView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.urmPoliciesMainView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("urmPoliciesMainView.Appearance.HideSelectionRow.BackColor")));
            this.urmPoliciesMainView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("urmPoliciesMainView.Appearance.HideSelectionRow.ForeColor")));
            this.urmPoliciesMainView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.urmPoliciesMainView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.urmPoliciesMainView.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("urmPoliciesMainView.Appearance.SelectedRow.ForeColor")));
            this.urmPoliciesMainView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.urmPoliciesMainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.policyNameColumn,
            this.descriptionColumn});
            this.urmPoliciesMainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.urmPoliciesMainView.GridControl = this.urmPoliciesGridControl;
            this.urmPoliciesMainView.Name = "urmPoliciesMainView";
            this.urmPoliciesMainView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.urmPoliciesMainView.OptionsCustomization.AllowGroup = false;
            this.urmPoliciesMainView.OptionsNavigation.AutoFocusNewRow = true;
            this.urmPoliciesMainView.OptionsSelection.MultiSelect = true;
            this.urmPoliciesMainView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.urmPoliciesMainView.OptionsView.ShowGroupPanel = false;
            this.urmPoliciesMainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.urmPoliciesMainView.OptionsView.ShowIndicator = false;
            this.urmPoliciesMainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // policyNameColumn
            // 
            resources.ApplyResources(this.policyNameColumn, "policyNameColumn");
            this.policyNameColumn.FieldName = "Name";
            this.policyNameColumn.Name = "policyNameColumn";
            this.policyNameColumn.OptionsFilter.AllowFilter = false;
            // 
            // descriptionColumn
            // 
            resources.ApplyResources(this.descriptionColumn, "descriptionColumn");
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            // 
            // viewBanner
            // 
            this.viewBanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("viewBanner.Appearance.BackColor")));
            this.viewBanner.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("viewBanner.Appearance.ForeColor")));
            this.viewBanner.Appearance.Options.UseBackColor = true;
            this.viewBanner.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // AMConfigURMPolicyViewlayoutControl1ConvertedLayout
            // 
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.AllowCustomization = false;
            resources.ApplyResources(this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout, "AMConfigURMPolicyViewlayoutControl1ConvertedLayout");
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.Controls.Add(this.urmPoliciesGridControl);
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.Controls.Add(this.viewBanner);
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.Name = "AMConfigURMPolicyViewlayoutControl1ConvertedLayout";
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.urmPoliciesGridControlitem,
            this.V10ViewBanneritem});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(397, 384);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // urmPoliciesGridControlitem
            // 
            this.urmPoliciesGridControlitem.Control = this.urmPoliciesGridControl;
            this.urmPoliciesGridControlitem.Location = new System.Drawing.Point(0, 83);
            this.urmPoliciesGridControlitem.Name = "urmPoliciesGridControlitem";
            this.urmPoliciesGridControlitem.Size = new System.Drawing.Size(377, 281);
            this.urmPoliciesGridControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.urmPoliciesGridControlitem.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            this.V10ViewBanneritem.Control = this.viewBanner;
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.MaxSize = new System.Drawing.Size(0, 83);
            this.V10ViewBanneritem.MinSize = new System.Drawing.Size(5, 83);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Size = new System.Drawing.Size(377, 83);
            this.V10ViewBanneritem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            // 
            // AMConfigURMPolicyView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout);
            this.Name = "AMConfigURMPolicyView";
            ((System.ComponentModel.ISupportInitialize)(this.urmPoliciesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.urmPoliciesMainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout)).EndInit();
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.ResumeLayout(false);
            this.AMConfigURMPolicyViewlayoutControl1ConvertedLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.urmPoliciesGridControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Component Designer generated code
    }

    /// <summary>
    /// Allows us to pass the required params on the editor to underlying muscle
    /// </summary>
    public struct PolicyNamedEditedArgs
    {
        /// <summary>
        /// Gets or sets the sender.
        /// </summary>
        /// <value>
        /// The sender.
        /// </value>
        /// <returns>The sender.</returns>
        public object Sender
        {
            get
            {
                return this.m_sender;
            }

            set
            {
                this.m_sender = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyNamedEditedArgs"/> struct.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="rowId">The row identifier.</param>
        /// <param name="e">The <see cref="BaseContainerValidateEditorEventArgs"/> instance containing the event data.</param>
        public PolicyNamedEditedArgs(object sender, int rowId, BaseContainerValidateEditorEventArgs e)
        {
            // A struct constructor must assign every field; RowID is get-only and can be set only
            // here.
            this.RowID = rowId;
            this.m_sender = sender;
            this.m_baseArgs = e;
        }

        /// <summary>
        /// Gets the row identifier (in the grid).
        /// </summary>
        /// <value>
        /// The row identifier.
        /// </value>
        /// <returns>This getter has no pre or post conditions</returns>
        public int RowID { get; }

        /// <summary>
        /// Gets or sets the base args.
        /// </summary>
        /// <value>
        /// The base args.
        /// </value>
        /// <returns>
        /// This setters has no pre or post conditions.
        /// </returns>
        public BaseContainerValidateEditorEventArgs BaseArgs
        {
            // The struct holds a reference to the event arguments, so copies of it still share the
            // one validate arguments object.
            get
            {
                return this.m_baseArgs;
            }

            set
            {
                this.m_baseArgs = value;
            }
        }

        /// <summary>
        /// Default-constructed instances hold null here and zero in RowID.
        /// </summary>
        private BaseContainerValidateEditorEventArgs m_baseArgs;
        private object m_sender;
    }
}
