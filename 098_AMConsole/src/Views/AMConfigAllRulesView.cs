/*
 * Builds a user control that places a banner above a grid of rules, arranged by a LayoutControl.
 * It exposes the grid, its view and two security-level image combo editors, so an owner can bind
 * data and fill the choices. The constructor runs InitializeComponent, then hooks the Closed event
 * of both combos to one handler that ends the grid edit. Dispose frees the components container
 * before calling the base dispose.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using AM.Utilities;

namespace AMConsole.Views
{
    /// <summary>
    /// The View class for showing every rule of the configuration (group, user, device, custom,
    /// scripted and process rules) in one summary grid, grouped by rule list, with the security
    /// level of each rule as an image combo.
    /// </summary>
    public class AMConfigAllRulesView : XtraUserControl
    {
        #region Child Controls
        /// <summary>
        /// A container that Dispose releases along with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GridControl summaryGrid;
        private GridViewCustomized summaryView;
        private RepositoryItemImageComboBox securityLevelImageComboBox;
        private RepositoryItemImageComboBox noSAUSecurityLevelImageComboBox;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupView;
        private LayoutControlItem summaryGridItem;
        private LayoutControlItem viewBannerItem;
        #endregion Child Controls

        #region Construction

        public AMConfigAllRulesView()
        {
            // This must run first, because the combo and banner fields are null until it creates
            // them, and the lines below would throw.
            this.InitializeComponent();

            // Closing a security level combo ends the edit, so the new level is committed at once.
            this.securityLevelImageComboBox.Closed += this.SecurityLevelImageComboBox_Closed;
            this.noSAUSecurityLevelImageComboBox.Closed += this.SecurityLevelImageComboBox_Closed;

            // Title and image come from the resources after InitializeComponent, which only names
            // the banner.
            viewBanner.Title = global::AMConsole.Properties.Resources.AllRulesViewTitle;
            viewBanner.LeftImage = global::AMConsole.Properties.Resources.Active_AllRules_48;
        }

        #endregion Construction

        #region Public Properties

        /// <summary>The grid that lists the rules; the owner binds its data source.</summary>
        public GridControl SummaryGrid
        {
            get { return this.summaryGrid; }
        }

        /// <summary>The main (grouped) view of the summary grid.</summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return this.summaryView; }
        }

        /// <summary>The editor for the security level of rules that allow self-authorization.</summary>
        public RepositoryItemImageComboBox RepositoryComboSecurityItems
        {
            get { return this.securityLevelImageComboBox; }
        }

        /// <summary>The editor for the security level of rules that cannot self-authorize.</summary>
        public RepositoryItemImageComboBox RepositoryComboNoSAUSecurityItems
        {
            get { return this.noSAUSecurityLevelImageComboBox; }
        }

        /// <summary>
        /// These are the live item collections of the two editors. Adding or removing entries
        /// changes the choices in every grid cell that uses that editor.
        /// </summary>
        public ImageComboBoxItemCollection SecurityItems
        {
            get { return this.securityLevelImageComboBox.Items; }
        }

        public ImageComboBoxItemCollection NoSAUSecurityItems
        {
            get { return this.noSAUSecurityLevelImageComboBox.Items; }
        }

        #endregion Public Properties

        #region Windows Form

        /// <summary>
        /// Both combo editors are added to the grid's RepositoryItems so columns can use them. The
        /// banner item sits at 0,0 with height 79, and the grid item starts at 79 with height 312,
        /// filling the 391-pixel-high control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.summaryGrid = new GridControl();
            this.summaryView = new GridViewCustomized();
            this.securityLevelImageComboBox = new RepositoryItemImageComboBox();
            this.noSAUSecurityLevelImageComboBox = new RepositoryItemImageComboBox();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.layoutControl = new LayoutControl();
            this.layoutControlGroupView = new LayoutControlGroup();
            this.summaryGridItem = new LayoutControlItem();
            this.viewBannerItem = new LayoutControlItem();
            this.SuspendLayout();

            // summaryGrid
            this.summaryGrid.MainView = this.summaryView;
            this.summaryGrid.Name = "summaryGrid";
            this.summaryGrid.RepositoryItems.AddRange(new RepositoryItem[] {
                this.securityLevelImageComboBox,
                this.noSAUSecurityLevelImageComboBox});
            this.summaryGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.summaryView});

            // summaryView
            this.summaryView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.summaryView.GridControl = this.summaryGrid;
            this.summaryView.Name = "summaryView";
            this.summaryView.OptionsNavigation.AutoFocusNewRow = true;
            this.summaryView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.summaryView.OptionsSelection.MultiSelect = true;
            this.summaryView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.summaryView.OptionsView.ShowGroupPanel = false;
            this.summaryView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.summaryView.OptionsView.ShowIndicator = false;
            this.summaryView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;

            // security level editors
            this.securityLevelImageComboBox.Name = "securityLevelImageComboBox";
            this.noSAUSecurityLevelImageComboBox.Name = "noSAUSecurityLevelImageComboBox";

            // viewBanner
            this.viewBanner.Name = "viewBanner";

            // layoutControl
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Controls.Add(this.summaryGrid);
            this.layoutControl.Controls.Add(this.viewBanner);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroupView;

            // layoutControlGroupView
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new BaseLayoutItem[] {
                this.viewBannerItem,
                this.summaryGridItem});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.TextVisible = false;

            // viewBannerItem
            this.viewBannerItem.Control = this.viewBanner;
            this.viewBannerItem.Location = new System.Drawing.Point(0, 0);
            this.viewBannerItem.Name = "viewBannerItem";
            this.viewBannerItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.viewBannerItem.Size = new System.Drawing.Size(458, 79);
            this.viewBannerItem.TextSize = new System.Drawing.Size(0, 0);
            this.viewBannerItem.TextVisible = false;

            // summaryGridItem
            this.summaryGridItem.Control = this.summaryGrid;
            this.summaryGridItem.Location = new System.Drawing.Point(0, 79);
            this.summaryGridItem.Name = "summaryGridItem";
            this.summaryGridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.summaryGridItem.Size = new System.Drawing.Size(458, 312);
            this.summaryGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.summaryGridItem.TextVisible = false;

            // AMConfigAllRulesView
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "AMConfigAllRulesView";
            this.Size = new System.Drawing.Size(458, 391);
            this.ResumeLayout(false);
        }

        #endregion

        #region IDispose Pattern

        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran, and this check stops Dispose
            // from throwing in that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion IDispose Pattern

        #region Event Handling

        private void SecurityLevelImageComboBox_Closed(object sender, ClosedEventArgs e)
        {
            // CloseEditor writes the chosen value to the focused row's cell and hides the editor.
            // Even with MultiSelect on, the value goes only to that one row.
            this.summaryView.CloseEditor();
        }

        #endregion Event Handling
    }
}
