/*
 * Shows a read-only text report of patch file status for a set of distribution servers and can
 * save that text to a file. The two-argument constructor starts the report request at once.
 * OnShownAsync awaits it, writes the exception message into the memo on failure, and then always
 * calls ShowReport, which fills in the report text, focuses Save and stops the busy indicator. A
 * cancellation token source owned by the form links the request to the Close button and to
 * disposal.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using DistributionServer = MELRERO.Data.Protect.DistributionServers.DistributionServer;

namespace MELRERO.Protect.Forms.DistributionServers
{
    /// <summary>
    /// FileStatusReport
    /// </summary>
    internal sealed class FileStatusReport : STForm
    {
        /// <summary>
        /// Assigned only by the two-argument constructor, and awaited once the form is shown.
        /// </summary>
        private readonly Task<PatchFileStatusReport> _findServers;
        private STSimpleButton btnClose;
        private STSimpleButton btnSave;
        private STMemoEdit txtFile;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// The same token goes to the report request and is cancelled by Close; the source is
        /// disposed with the form.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        /// <summary>
        /// Initializes a new instance of the <see cref="FileStatusReport" /> class.
        /// </summary>
        internal FileStatusReport()
        {
            InitializeComponent();
        }

        internal FileStatusReport(string downloadPath, IReadOnlyCollection<DistributionServer> servers)
            :this()
        {
            // The request begins here, before the form is shown, so it overlaps with loading the
            // window.
            _findServers = DistributionServerController.GetPatchFileStatusReportAsync(downloadPath, servers, _cts.Token);
        }

        #region Overrides
        /// <summary>
        /// Called during window load.
        /// </summary>
        protected override async Task OnShownAsync()
        {
            PatchFileStatusReport report = null;
            try
            {
                // ConfigureAwait(true) resumes on the UI thread, which the catch and finally
                // blocks need because they touch controls.
                report = await _findServers.ConfigureAwait(true);
            }
            catch (Exception exception)
            {
                // The report stays null here, so ShowReport keeps this message in the memo instead
                // of overwriting it.
                txtFile.Text = exception.Message;
                Trace.Out().Error(exception);
            }
            finally
            {
                // Running in finally stops the busy indicator whether the request succeeded or
                // failed.
                ShowReport(report);
            }
        }

        /// <summary>
        /// Sets window resources.
        /// </summary>
        protected override void SetResources()
        {
        }

        /// <summary>
        /// Called before/after Initializing search result.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            //Must be executed in UI thread.
            if (enabled) { StopBusyIndicator(); }
            else { StartBusyIndicator(); }
        }
        #endregion

        internal void ShowReport(PatchFileStatusReport raw)
        {
            //Stop if the form is about to close or was canceled
            if (Canceled)
            {
                return;
            }

            if (raw != null)
            {
                txtFile.Text = raw.ToFormattedString();
            }

            btnSave.Focus();

            // Passing true means enabled, which stops the busy indicator.
            ToggleUIWhileLoading(true);
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            // Cancelling first signals the pending report request before the form closes.
            _cts.Cancel();
            Close();
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            string filePath = FileDialogExtensions.SaveFile(
                FormResources.FilterTextAndAllFiles,
                0,
                string.Empty,
                PropertiesController.ApplicationPath,
                string.Empty);

            // A null or empty path, as when no file is chosen, skips the write.
            if (!String.IsNullOrEmpty(filePath))
            {
                // The displayed text is saved as it is, so a failure message is saved too if that
                // is what the memo shows.
                System.IO.File.WriteAllText(filePath, txtFile.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // SetCanceled runs before any disposal, and ShowReport checks Canceled before it
            // touches controls.
            SetCanceled();
            if (disposing)
            {
                _cts.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileStatusReport));
            this.btnClose = new STSimpleButton();
            this.pnlBackground = new STLayoutControl();
            this.btnSave = new STSimpleButton();
            this.txtFile = new STMemoEdit();
            this.Root = new STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AutoWidthInLayoutControl = true;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleController = this.pnlBackground;
            this.btnClose.Click += new EventHandler(this.BtnCloseClick);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnSave);
            this.pnlBackground.Controls.Add(this.btnClose);
            this.pnlBackground.Controls.Add(this.txtFile);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1021, 381, 250, 350);
            this.pnlBackground.Root = this.Root;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AutoWidthInLayoutControl = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlBackground;
            this.btnSave.Click += new EventHandler(this.BtnSaveClick);
            // 
            // txtFile
            // 
            resources.ApplyResources(this.txtFile, "txtFile");
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.ReadOnly = true;
            this.txtFile.StyleController = this.pnlBackground;
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.emptySpaceItem1});
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(704, 411);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txtFile;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(684, 364);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnClose;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(605, 364);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnSave;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(502, 364);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(103, 27);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 364);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(502, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // FileStatusReport
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.pnlBackground);
            this.MinimizeBox = false;
            this.Name = "FileStatusReport";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
