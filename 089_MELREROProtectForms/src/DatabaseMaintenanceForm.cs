/*
 * Provides a modal dialog with three tabs of database maintenance settings: manual, scheduled and
 * AC events. The constructor points both save buttons at one handler and builds a presenter over
 * the scheduled and AC-events views. Loading runs in two phases. OnLoadAsync starts the busy
 * indicator, loads the manual control and stores the presenter's boolean settings result.
 * OnShownAsync stops the indicator and then either disables the two views or has the presenter
 * fill them. Saving goes through the presenter, and a false result shows an error box.
 */
using MELRERO.Core;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms
{
    public sealed class DatabaseMaintenanceForm : STForm
    {
        private readonly DatabaseMaintenancePresenter _maintenancePresenter;
        private IContainer components;
        /// <summary>
        /// Starts true and is overwritten by the LoadSettingsAsync result; OnShownAsync reads it to
        /// decide whether the scheduled and AC-events views stay enabled.
        /// </summary>
        private bool _serverPresent = true;
        private ManualDatabaseMaintenance uxManualDatabaseMaintenance;
        private ScheduledDatabaseMaintenance uxScheduledDatabaseMaintenance;
        private STTabControl navDatabaseMaintenance;
        private DevExpress.XtraTab.XtraTabPage tpManualDatabaseMaintenance;
        private DevExpress.XtraTab.XtraTabPage tpScheduledDatabaseMaintenance;
        private STLayoutControl pnlOperations;
        private STSimpleButton btnSave;
        private STLayoutControlGroup grpOperations;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSave;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraTab.XtraTabPage tpACEventsMaintenance;
        private ACEventsDatabaseMaintenance uxACEventsDatabaseMaintenance;
        private STLayoutControl pnlOperationsAC;
        private STSimpleButton btnSaveAC;
        private STLayoutControlGroup grpOperationsAC;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnSaveAC;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        internal DatabaseMaintenanceForm()
        {
            InitializeComponent();
            btnSave.Click += BtnSaveClick;
            // Both tabs' save buttons share one handler, so either one triggers the same presenter
            // save.
            btnSaveAC.Click += BtnSaveClick;
            // Must follow InitializeComponent, because the views it receives are created there.
            _maintenancePresenter = new DatabaseMaintenancePresenter(this, uxScheduledDatabaseMaintenance, uxACEventsDatabaseMaintenance);
        }

        protected override async Task OnLoadAsync()
        {
            // Passing false starts the busy indicator; OnShownAsync passes true to stop it.
            ToggleUIWhileLoading(false);
            await uxManualDatabaseMaintenance.LoadControlAsync().ConfigureAwait(true);
            // If loading fails, the presenter can call ErrorLoadingConfiguration, which stops the
            // indicator before showing the message.
            var loaded = await _maintenancePresenter.LoadSettingsAsync(ErrorLoadingConfiguration).ConfigureAwait(true);
            _serverPresent = loaded;
        }

        protected override Task OnShownAsync()
        {
            ToggleUIWhileLoading(true);
            if (!_serverPresent)
            {
                uxACEventsDatabaseMaintenance.Enabled = false;
                uxScheduledDatabaseMaintenance.Enabled = false;
                return Task.CompletedTask;
            }
            return _maintenancePresenter.LoadValuesOnViewsAsync();
        }

        protected override void SetResources()
        {
            navDatabaseMaintenance.CustomHeaderButtons[0].ImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
            navDatabaseMaintenance.CustomHeaderButtons[0].ImageOptions.SvgImage = SvgImages.Help;
            GetHelpProvider().Register(this, HelpTopicIds.DBMaintenance);
        }

        protected override void SetWindowSizeAndLocation()
        {
            // Sizes the form from its owner's bounds, so an owner must be set before this runs.
            base.SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 90);
        }

        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator();
            }
        }

        internal static void ShowDatabaseMaintenanceForm(IWin32Window owner)
        {
            // The using block disposes the form once the modal dialog closes.
            using (var dbMaintenanceForm = new DatabaseMaintenanceForm())
            {
                dbMaintenanceForm.ShowDialog(owner);
            }
        }

        private async void BtnSaveClick(object sender, EventArgs e)
        {
            // ConfigureAwait(true) resumes on the UI thread, which the message box below needs.
            var result = await _maintenancePresenter.SaveStatesAsync().ConfigureAwait(true);
            if (!result)
            {
                STMessageBox.ShowError(this, FormResources.ServiceIsntRunning, FormResources.Save);
            }
        }

        private void ErrorLoadingConfiguration(GenericEventArgs<string> e)
        {
            StopBusyIndicator();
            STMessageBox.ShowError(this, e.Item, Text);
        }

        private void NavDatabaseMaintenanceCustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.DBMaintenance);
        }

        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each save button sits at the right of its row. On the scheduled tab, a 743-wide empty
        /// space fills x 0 to 743 and the button starts at x 743.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseMaintenanceForm));
            this.uxManualDatabaseMaintenance = new MELRERO.Protect.Forms.ManualDatabaseMaintenance();
            this.uxScheduledDatabaseMaintenance = new MELRERO.Protect.Forms.ScheduledDatabaseMaintenance();
            this.navDatabaseMaintenance = new MELRERO.UI.UserControls.STTabControl();
            this.tpManualDatabaseMaintenance = new DevExpress.XtraTab.XtraTabPage();
            this.tpScheduledDatabaseMaintenance = new DevExpress.XtraTab.XtraTabPage();
            this.pnlOperations = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.grpOperations = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tpACEventsMaintenance = new DevExpress.XtraTab.XtraTabPage();
            this.uxACEventsDatabaseMaintenance = new MELRERO.Protect.Forms.ACEventsDatabaseMaintenance();
            this.pnlOperationsAC = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnSaveAC = new MELRERO.UI.UserControls.STSimpleButton();
            this.grpOperationsAC = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lciBtnSaveAC = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.navDatabaseMaintenance)).BeginInit();
            this.navDatabaseMaintenance.SuspendLayout();
            this.tpManualDatabaseMaintenance.SuspendLayout();
            this.tpScheduledDatabaseMaintenance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOperations)).BeginInit();
            this.pnlOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOperations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.tpACEventsMaintenance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOperationsAC)).BeginInit();
            this.pnlOperationsAC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOperationsAC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSaveAC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // uxManualDatabaseMaintenance
            // 
            resources.ApplyResources(this.uxManualDatabaseMaintenance, "uxManualDatabaseMaintenance");
            this.uxManualDatabaseMaintenance.Name = "uxManualDatabaseMaintenance";
            // 
            // uxScheduledDatabaseMaintenance
            // 
            resources.ApplyResources(this.uxScheduledDatabaseMaintenance, "uxScheduledDatabaseMaintenance");
            this.uxScheduledDatabaseMaintenance.Name = "uxScheduledDatabaseMaintenance";
            // 
            // navDatabaseMaintenance
            // 
            this.navDatabaseMaintenance.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("navDatabaseMaintenance.CustomHeaderButtons"))))});
            resources.ApplyResources(this.navDatabaseMaintenance, "navDatabaseMaintenance");
            this.navDatabaseMaintenance.Name = "navDatabaseMaintenance";
            this.navDatabaseMaintenance.SelectedTabPage = this.tpManualDatabaseMaintenance;
            this.navDatabaseMaintenance.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpManualDatabaseMaintenance,
            this.tpScheduledDatabaseMaintenance,
            this.tpACEventsMaintenance});
            this.navDatabaseMaintenance.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.NavDatabaseMaintenanceCustomHeaderButtonClick);
            // 
            // tpManualDatabaseMaintenance
            // 
            this.tpManualDatabaseMaintenance.Controls.Add(this.uxManualDatabaseMaintenance);
            this.tpManualDatabaseMaintenance.Name = "tpManualDatabaseMaintenance";
            resources.ApplyResources(this.tpManualDatabaseMaintenance, "tpManualDatabaseMaintenance");
            // 
            // tpScheduledDatabaseMaintenance
            // 
            this.tpScheduledDatabaseMaintenance.Controls.Add(this.uxScheduledDatabaseMaintenance);
            this.tpScheduledDatabaseMaintenance.Controls.Add(this.pnlOperations);
            this.tpScheduledDatabaseMaintenance.Name = "tpScheduledDatabaseMaintenance";
            resources.ApplyResources(this.tpScheduledDatabaseMaintenance, "tpScheduledDatabaseMaintenance");
            // 
            // pnlOperations
            // 
            this.pnlOperations.AllowCustomization = false;
            resources.ApplyResources(this.pnlOperations, "pnlOperations");
            this.pnlOperations.Controls.Add(this.btnSave);
            this.pnlOperations.Name = "pnlOperations";
            this.pnlOperations.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1726, 586, 636, 350);
            this.pnlOperations.Root = this.grpOperations;
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlOperations;
            // 
            // grpOperations
            // 
            resources.ApplyResources(this.grpOperations, "grpOperations");
            this.grpOperations.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpOperations.GroupBordersVisible = false;
            this.grpOperations.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnSave,
            this.emptySpaceItem1});
            this.grpOperations.Name = "grpOperations";
            this.grpOperations.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 0, 10);
            this.grpOperations.Size = new System.Drawing.Size(882, 37);
            this.grpOperations.TextVisible = false;
            // 
            // lcBtnSave
            // 
            this.lcBtnSave.Control = this.btnSave;
            this.lcBtnSave.Location = new System.Drawing.Point(743, 0);
            this.lcBtnSave.Name = "lcBtnSave";
            this.lcBtnSave.Size = new System.Drawing.Size(129, 27);
            this.lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSave.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(743, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tpACEventsMaintenance
            // 
            this.tpACEventsMaintenance.Controls.Add(this.uxACEventsDatabaseMaintenance);
            this.tpACEventsMaintenance.Controls.Add(this.pnlOperationsAC);
            this.tpACEventsMaintenance.Name = "tpACEventsMaintenance";
            resources.ApplyResources(this.tpACEventsMaintenance, "tpACEventsMaintenance");
            // 
            // uxACEventsDatabaseMaintenance
            // 
            resources.ApplyResources(this.uxACEventsDatabaseMaintenance, "uxACEventsDatabaseMaintenance");
            this.uxACEventsDatabaseMaintenance.Name = "uxACEventsDatabaseMaintenance";
            // 
            // pnlOperationsAC
            // 
            this.pnlOperationsAC.AllowCustomization = false;
            this.pnlOperationsAC.Controls.Add(this.btnSaveAC);
            resources.ApplyResources(this.pnlOperationsAC, "pnlOperationsAC");
            this.pnlOperationsAC.Name = "pnlOperationsAC";
            this.pnlOperationsAC.Root = this.grpOperationsAC;
            // 
            // btnSaveAC
            // 
            this.btnSaveAC.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSaveAC, "btnSaveAC");
            this.btnSaveAC.Name = "btnSaveAC";
            this.btnSaveAC.StyleController = this.pnlOperationsAC;
            // 
            // grpOperationsAC
            // 
            resources.ApplyResources(this.grpOperationsAC, "grpOperationsAC");
            this.grpOperationsAC.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpOperationsAC.GroupBordersVisible = false;
            this.grpOperationsAC.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnSaveAC,
            this.emptySpaceItem2});
            this.grpOperationsAC.Name = "grpOperationsAC";
            this.grpOperationsAC.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 0, 10);
            this.grpOperationsAC.Size = new System.Drawing.Size(878, 37);
            this.grpOperationsAC.TextVisible = false;
            // 
            // lciBtnSaveAC
            // 
            this.lciBtnSaveAC.Control = this.btnSaveAC;
            this.lciBtnSaveAC.Location = new System.Drawing.Point(737, 0);
            this.lciBtnSaveAC.Name = "lciBtnSaveAC";
            this.lciBtnSaveAC.Size = new System.Drawing.Size(131, 27);
            this.lciBtnSaveAC.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnSaveAC.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(737, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DatabaseMaintenanceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navDatabaseMaintenance);
            this.MinimizeBox = false;
            this.Name = "DatabaseMaintenanceForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.navDatabaseMaintenance)).EndInit();
            this.navDatabaseMaintenance.ResumeLayout(false);
            this.tpManualDatabaseMaintenance.ResumeLayout(false);
            this.tpScheduledDatabaseMaintenance.ResumeLayout(false);
            this.tpScheduledDatabaseMaintenance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOperations)).EndInit();
            this.pnlOperations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOperations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.tpACEventsMaintenance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOperationsAC)).EndInit();
            this.pnlOperationsAC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOperationsAC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSaveAC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
