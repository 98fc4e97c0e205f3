/*
 * A WinForms user control that places a banner above a tab group of five tabs, each tab holding
 * one child settings view. The constructor builds the layout through InitializeComponent and only
 * then sets the banner image and title, so those two values win over anything the resource file
 * applied to the banner. Callers reach each child view through read-only properties. SelectedView
 * reports which tab is showing, using the nested enum.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Windows.Forms;

namespace AMConsole.Views
{
    public class AMConfigurationSettingsExecutableControlView : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private LayoutControl pnlRootLayout;
        private LayoutControlGroup layoutControlGroupView;
        private TrustedOwnershipView trustedOwnershipView;
        private TabbedControlGroup lcTabControl;
        private LayoutControlGroup lcTabPageTrustedOwners;
        private LayoutControlItem lcTrustedOwnershipView;
        private UIFramework.ViewBanner.Views.V10ViewBanner v10ViewBanner;
        private LayoutControlGroup layoutControlGroupBanner;
        private LayoutControlItem layoutControlItemBanner;
        private ExecutableControlOptionsView executableControlOptionsView;
        private LayoutControlGroup lcTabPageOptions;
        private LayoutControlItem lcExecutableControlOptionsView;
        private LayoutControlGroup lcTabPageValidation;
        private ExecutableControlValidationView executableControlValidationView;
        private LayoutControlItem lcExecutableControlValidationView;
        private LayoutControlGroup lcTabPageAppTermination;
        private ApplicationTerminationView appTerminationView;
        private LayoutControlItem lcAppTerminationView;
        private TimeLimitsView timeLimitsView;
        private LayoutControlGroup lcTabPageTimeLimits;
        private LayoutControlItem lcTimeLimitsView;

        public AMConfigurationSettingsExecutableControlView()
        {
            // This must run first, because v10ViewBanner stays null until InitializeComponent
            // creates it.
            InitializeComponent();

            v10ViewBanner.LeftImage = Properties.Resources.Active_ExecutableControl_48;
            v10ViewBanner.Title = Properties.Resources.ConfigurationSettingsExecutableControlTitle;
        }

        public ExecutableControlOptionsView OptionsView
        {
            get { return executableControlOptionsView; }
        }

        /// <summary>
        /// Compares SelectedTabPage by reference against each tab group. If no group matches, for
        /// example when SelectedTabPage is null, it falls back to TrustedOwnership, so callers
        /// cannot tell that case apart from the first tab being selected.
        /// </summary>
        public ExecutableControlViewType SelectedView
        {
            get
            {
                if (lcTabControl.SelectedTabPage == lcTabPageTrustedOwners)
                {
                    return ExecutableControlViewType.TrustedOwnership;
                }
                else if (lcTabControl.SelectedTabPage == lcTabPageOptions)
                {
                    return ExecutableControlViewType.Options;
                }
                else if (lcTabControl.SelectedTabPage == lcTabPageValidation)
                {
                    return ExecutableControlViewType.Validation;
                }
                else if (lcTabControl.SelectedTabPage == lcTabPageAppTermination)
                {
                    return ExecutableControlViewType.ApplicationTermination;
                }
                else if (lcTabControl.SelectedTabPage == lcTabPageTimeLimits)
                {
                    return ExecutableControlViewType.TimeLimits;
                }
                
                return ExecutableControlViewType.TrustedOwnership;
            }
        }

        public TrustedOwnershipView TrustedOwnershipView
        {
            get { return trustedOwnershipView; }
        }

        public ExecutableControlValidationView ValidationView
        {
            get { return executableControlValidationView; }
        }

        public ApplicationTerminationView ApplicationTerminationView
        {
            get { return appTerminationView; }
        }


        public TimeLimitsView TimeLimitsView
        {
            get { return timeLimitsView; }
        }

        /// <summary>
        /// The components container is disposed only on explicit disposal. base.Dispose then
        /// disposes the child controls, which include pnlRootLayout and the views it hosts.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All setup runs between BeginInit/SuspendLayout and EndInit/ResumeLayout, so the layout
        /// is computed once at the end. The banner group fills y 0 to 79 and the tab group fills y
        /// 79 to 382, covering the 550 by 382 root. Each 526 by 257 tab page holds one text-less
        /// item that carries its view. Values from ApplyResources may replace these literals.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigurationSettingsExecutableControlView));
            this.pnlRootLayout = new LayoutControl();
            this.appTerminationView = new ApplicationTerminationView();
            this.executableControlValidationView = new ExecutableControlValidationView();
            this.executableControlOptionsView = new ExecutableControlOptionsView();
            this.v10ViewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.trustedOwnershipView = new TrustedOwnershipView();
            this.layoutControlGroupView = new LayoutControlGroup();
            this.lcTabControl = new TabbedControlGroup();
            this.lcTabPageTrustedOwners = new LayoutControlGroup();
            this.lcTrustedOwnershipView = new LayoutControlItem();
            this.lcTabPageOptions = new LayoutControlGroup();
            this.lcExecutableControlOptionsView = new LayoutControlItem();
            this.lcTabPageValidation = new LayoutControlGroup();
            this.lcExecutableControlValidationView = new LayoutControlItem();
            this.lcTabPageAppTermination = new LayoutControlGroup();
            this.lcAppTerminationView = new LayoutControlItem();
            this.layoutControlGroupBanner = new LayoutControlGroup();
            this.layoutControlItemBanner = new LayoutControlItem();
            this.lcTabPageTimeLimits = new LayoutControlGroup();
            this.timeLimitsView = new TimeLimitsView();
            this.lcTimeLimitsView = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageTrustedOwners)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTrustedOwnershipView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExecutableControlOptionsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageValidation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExecutableControlValidationView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageAppTermination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAppTerminationView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageTimeLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimeLimitsView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.timeLimitsView);
            this.pnlRootLayout.Controls.Add(this.appTerminationView);
            this.pnlRootLayout.Controls.Add(this.executableControlValidationView);
            this.pnlRootLayout.Controls.Add(this.executableControlOptionsView);
            this.pnlRootLayout.Controls.Add(this.v10ViewBanner);
            this.pnlRootLayout.Controls.Add(this.trustedOwnershipView);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroupView;
            // 
            // executableControlValidationView
            // 
            resources.ApplyResources(this.executableControlValidationView, "executableControlValidationView");
            this.executableControlValidationView.Name = "executableControlValidationView";
            // 
            // executableControlOptionsView
            // 
            resources.ApplyResources(this.executableControlOptionsView, "executableControlOptionsView");
            this.executableControlOptionsView.Name = "executableControlOptionsView";
            // 
            // v10ViewBanner
            // 
            this.v10ViewBanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("v10ViewBanner.Appearance.BackColor")));
            this.v10ViewBanner.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.v10ViewBanner, "v10ViewBanner");
            this.v10ViewBanner.Name = "v10ViewBanner";
            // 
            // trustedOwnershipView
            // 
            resources.ApplyResources(this.trustedOwnershipView, "trustedOwnershipView");
            this.trustedOwnershipView.Name = "trustedOwnershipView";
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new BaseLayoutItem[] {
            this.lcTabControl,
            this.layoutControlGroupBanner});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.Size = new System.Drawing.Size(550, 382);
            resources.ApplyResources(this.layoutControlGroupView, "layoutControlGroupView");
            this.layoutControlGroupView.TextVisible = false;
            // 
            // lcTabControl
            // 
            this.lcTabControl.Location = new System.Drawing.Point(0, 79);
            this.lcTabControl.Name = "lcTabControl";
            this.lcTabControl.SelectedTabPage = this.lcTabPageTrustedOwners;
            this.lcTabControl.SelectedTabPageIndex = 0;
            this.lcTabControl.Size = new System.Drawing.Size(550, 303);
            this.lcTabControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcTabControl.TabPages.AddRange(new BaseLayoutItem[] {
            this.lcTabPageTrustedOwners,
            this.lcTabPageOptions,
            this.lcTabPageValidation,
            this.lcTabPageAppTermination,
            this.lcTabPageTimeLimits});
            resources.ApplyResources(this.lcTabControl, "lcTabControl");
            // 
            // lcTabPageTrustedOwners
            // 
            this.lcTabPageTrustedOwners.Items.AddRange(new BaseLayoutItem[] {
            this.lcTrustedOwnershipView});
            this.lcTabPageTrustedOwners.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageTrustedOwners.Name = "lcTabPageTrustedOwners";
            this.lcTabPageTrustedOwners.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcTabPageTrustedOwners, "lcTabPageTrustedOwners");
            // 
            // lcTrustedOwnershipView
            // 
            this.lcTrustedOwnershipView.Control = this.trustedOwnershipView;
            this.lcTrustedOwnershipView.Location = new System.Drawing.Point(0, 0);
            this.lcTrustedOwnershipView.Name = "lcTrustedOwnershipView";
            this.lcTrustedOwnershipView.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcTrustedOwnershipView, "lcTrustedOwnershipView");
            this.lcTrustedOwnershipView.TextSize = new System.Drawing.Size(0, 0);
            this.lcTrustedOwnershipView.TextVisible = false;
            // 
            // lcTabPageOptions
            // 
            this.lcTabPageOptions.Items.AddRange(new BaseLayoutItem[] {
            this.lcExecutableControlOptionsView});
            this.lcTabPageOptions.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageOptions.Name = "lcTabPageOptions";
            this.lcTabPageOptions.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcTabPageOptions, "lcTabPageOptions");
            // 
            // lcExecutableControlOptionsView
            // 
            this.lcExecutableControlOptionsView.Control = this.executableControlOptionsView;
            this.lcExecutableControlOptionsView.Location = new System.Drawing.Point(0, 0);
            this.lcExecutableControlOptionsView.Name = "lcExecutableControlOptionsView";
            this.lcExecutableControlOptionsView.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcExecutableControlOptionsView, "lcExecutableControlOptionsView");
            this.lcExecutableControlOptionsView.TextSize = new System.Drawing.Size(0, 0);
            this.lcExecutableControlOptionsView.TextVisible = false;
            // 
            // lcTabPageValidation
            // 
            this.lcTabPageValidation.Items.AddRange(new BaseLayoutItem[] {
            this.lcExecutableControlValidationView});
            this.lcTabPageValidation.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageValidation.Name = "lcTabPageValidation";
            this.lcTabPageValidation.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcTabPageValidation, "lcTabPageValidation");
            // 
            // lcExecutableControlValidationView
            // 
            this.lcExecutableControlValidationView.Control = this.executableControlValidationView;
            this.lcExecutableControlValidationView.Location = new System.Drawing.Point(0, 0);
            this.lcExecutableControlValidationView.Name = "lcExecutableControlValidationView";
            this.lcExecutableControlValidationView.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcExecutableControlValidationView, "lcExecutableControlValidationView");
            this.lcExecutableControlValidationView.TextSize = new System.Drawing.Size(0, 0);
            this.lcExecutableControlValidationView.TextVisible = false;
            // 
            // lcTabPageAppTermination
            // 
            this.lcTabPageAppTermination.Items.AddRange(new BaseLayoutItem[] {
            this.lcAppTerminationView});
            this.lcTabPageAppTermination.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageAppTermination.Name = "lcTabPageAppTermination";
            this.lcTabPageAppTermination.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcTabPageAppTermination, "lcTabPageAppTermination");
            // 
            // layoutControlGroupBanner
            // 
            this.layoutControlGroupBanner.GroupBordersVisible = false;
            this.layoutControlGroupBanner.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItemBanner});
            this.layoutControlGroupBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBanner.Name = "layoutControlGroupBanner";
            this.layoutControlGroupBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupBanner.ShowInCustomizationForm = false;
            this.layoutControlGroupBanner.Size = new System.Drawing.Size(550, 79);
            this.layoutControlGroupBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.layoutControlGroupBanner, "layoutControlGroupBanner");
            this.layoutControlGroupBanner.TextVisible = false;
            // 
            // layoutControlItemBanner
            // 
            this.layoutControlItemBanner.Control = this.v10ViewBanner;
            resources.ApplyResources(this.layoutControlItemBanner, "layoutControlItemBanner");
            this.layoutControlItemBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemBanner.Name = "layoutControlItemBanner";
            this.layoutControlItemBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemBanner.Size = new System.Drawing.Size(550, 79);
            this.layoutControlItemBanner.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBanner.TextVisible = false;
            // 
            // appTerminationView
            // 
            resources.ApplyResources(this.appTerminationView, "appTerminationView");
            this.appTerminationView.Name = "appTerminationView";
            // 
            // lcAppTerminationView
            // 
            this.lcAppTerminationView.Control = this.appTerminationView;
            this.lcAppTerminationView.Location = new System.Drawing.Point(0, 0);
            this.lcAppTerminationView.Name = "lcAppTerminationView";
            this.lcAppTerminationView.Size = new System.Drawing.Size(526, 257);
            this.lcAppTerminationView.TextSize = new System.Drawing.Size(0, 0);
            this.lcAppTerminationView.TextVisible = false;
            // 
            // lcTabPageTimeLimits
            // 
            this.lcTabPageTimeLimits.Items.AddRange(new BaseLayoutItem[] {
            this.lcTimeLimitsView});
            this.lcTabPageTimeLimits.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageTimeLimits.Name = "lcTabPageTimeLimits";
            this.lcTabPageTimeLimits.Size = new System.Drawing.Size(526, 257);
            resources.ApplyResources(this.lcTabPageTimeLimits, "lcTabPageTimeLimits");
            // 
            // timeLimitsView
            // 
            resources.ApplyResources(this.timeLimitsView, "timeLimitsView");
            this.timeLimitsView.Name = "timeLimitsView";
            // 
            // lcTimeLimitsView
            // 
            this.lcTimeLimitsView.Control = this.timeLimitsView;
            this.lcTimeLimitsView.Location = new System.Drawing.Point(0, 0);
            this.lcTimeLimitsView.Name = "lcTimeLimitsView";
            this.lcTimeLimitsView.Size = new System.Drawing.Size(526, 257);
            this.lcTimeLimitsView.TextSize = new System.Drawing.Size(0, 0);
            this.lcTimeLimitsView.TextVisible = false;
            // 
            // AMConfigurationSettingsExecutableControlView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "AMConfigurationSettingsExecutableControlView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            this.pnlRootLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageTrustedOwners)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTrustedOwnershipView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExecutableControlOptionsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageValidation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExecutableControlValidationView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageAppTermination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAppTerminationView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageTimeLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimeLimitsView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The members follow the order of lcTabControl.TabPages. SelectedView maps tabs by
        /// reference, not by index, so reordering the tabs or the members does not change which
        /// value a tab yields.
        /// </summary>
        public enum ExecutableControlViewType
        {
            TrustedOwnership,
            Options,
            Validation,
            ApplicationTermination,
            TimeLimits
        }
    }
}
