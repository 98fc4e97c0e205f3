/*
 * Shows a dialog that installs, upgrades or uninstalls a scheduler through an STSchedulerClient,
 * depending on the SchedulerAction it is given. SetResources relabels the dialog for upgrade or
 * uninstall. Clicking the action button runs DoActionAsync. It first refreshes the port and drive
 * from the machine's stored details. It then calls the client's install or uninstall method and
 * closes the dialog when that call returns null. The Cancel button and Dispose both stop pending
 * work: one cancels the shared token source, the other sets the canceled state that DoActionAsync
 * checks between awaits.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Deployment.Protect.Scheduling;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.ScheduleViewer
{
    internal sealed class LoadScheduler : STForm
    {
        private readonly SchedulerAction _method;
        private readonly RemoteSchedulePresenter _remoteSchedulePresenter;
        private readonly STSchedulerClient _stClient;
        /// <summary>
        /// Shared by the cancel handler, the install and uninstall calls, and Dispose. Dispose sets
        /// it to null, which is why the cancel handler uses a null-conditional call.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public LoadScheduler(STSchedulerClient stClient, SchedulerAction method, RemoteSchedulePresenter remoteSchedulePresenter)
        {
            InitializeComponent();

            _stClient = stClient;
            _method = method;
            _remoteSchedulePresenter = remoteSchedulePresenter;
        }

        protected override void SetResources()
        {
            // Install keeps the designer's captions; only uninstall and upgrade replace the title
            // and the button text.
            if (_method == SchedulerAction.Uninstall)
            {
                Text = FormResources.UninstallScheduler;
                btnInstall.Text = FormResources.Uninstall;
            }
            else if (_method == SchedulerAction.Upgrade)
            {
                Text = FormResources.UpgradeScheduler;
                btnInstall.Text = FormResources.Upgrade;
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Cancelling the token makes a running install or uninstall throw
            // OperationCanceledException, which DoActionAsync catches and logs.
            _cts?.Cancel();
            Close();
        }

        private async void BtnInstallClick(object sender, EventArgs e)
        {
            // The Disable scope wraps the whole await, so it ends only once the action has
            // finished, returned early or thrown.
            using (new Disable(btnInstall, FormResources.PleaseWaitDots))
            {    
                await DoActionAsync().ConfigureAwait(true);
            }
        }

        private async Task DoActionAsync()
        {
            try
            {
                // The client's own port and drive are the defaults, used when the machine has no
                // stored details or those details lack the values.
                int port = _stClient.Port;
                string drive = _stClient.ManagedMachine.DeploymentDrive;

                ManagedMachineDetails details = _stClient.ManagedMachine.Details;
                if (details != null)
                {
                    ManagedMachineDetails managed = await MachineController.FindDetailsAsync(details.Id).ConfigureAwait(true);

                    // For example, a stored drive of D:\ becomes D:\ProPatches, while an empty or
                    // missing drive keeps the client's drive unchanged. The port falls back the
                    // same way when no details are found.
                    port = managed?.SchedulerPort ?? port;
                    drive = string.IsNullOrEmpty(managed?.DeploymentDrive) ? drive : Path.Combine(managed.DeploymentDrive, "ProPatches");
                }

                if ((_method == SchedulerAction.Install) || (_method == SchedulerAction.Upgrade))
                {
                    if (Canceled)
                    {
                        Trace.Out().Verbose("Canceled");
                        return;
                    }

                    // ConfigureAwait(true) keeps the rest on the UI thread, which reads the
                    // credential control and closes the form.
                    EnvironmentSettings settings = await STEnvironment.LoadEnvironmentSettingsAsync().ConfigureAwait(true);

                    // The dialog may have been closed while the settings loaded.
                    if (Canceled)
                    {
                        Trace.Out().Verbose("Canceled");
                        return;
                    }
                    
                    // With no details, or details set to Unassigned, the console default from
                    // settings is used; otherwise the machine's own method wins. For example, null
                    // details give null == Unassigned, which is false, and the ?? then picks the
                    // settings value.
                    ConnectionMethod connectionMethod = details?.ConnectionMethod == ConnectionMethod.Unassigned ? settings.ConsoleSettings.ConnectionMethod : details?.ConnectionMethod ?? settings.ConsoleSettings.ConnectionMethod;

                    // The credential is null if none is selected, though the button is only
                    // enabled while one is. Only a null result closes the dialog; any other result
                    // leaves it open.
                    if (await _stClient.InstallSchedulerAsync(uxInstall.SelectedCredential?.ToCredential(), drive, port, connectionMethod, _remoteSchedulePresenter.SchedulerLifetime, _cts.Token).ConfigureAwait(true) == null)
                    {
                        Close();
                    };
                }
                else
                {
                    if (Canceled)
                    {
                        Trace.Out().Verbose("Canceled");
                        return;
                    }

                    // Remove the scheduler
                    if (await _stClient.UninstallSchedulerAsync(_cts.Token).ConfigureAwait(true) == null)
                    {
                        Close();
                    };
                }
            }
            catch (OperationCanceledException)
            {
                // Reached when the token is cancelled during a client call; the exception is only
                // logged and the dialog is left as it is.
                Trace.Out().Verbose("Canceled");
            }
        }

        private void UxInstallSelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            // Gates the action button on a selected credential, for uninstall too, even though
            // that path does not pass a credential.
            btnInstall.Enabled = uxInstall.SelectedCredential != null;
        }

        protected override void Dispose(bool disposing)
        {
            // Marks the form canceled before the token source is released, so an action still
            // awaiting settings or machine details returns at its next Canceled check.
            SetCanceled();

            if (disposing && _cts != null)
            {
                _cts.Dispose();
                _cts = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoadScheduler));
            this.lblInstall = new STLabel();
            this.pnlInstallScheduler = new STLayoutControl();
            this.btnInstall = new STSimpleButton();
            this.btnCancel = new STSimpleButton();
            this.uxInstall = new AssignCredential();
            this.layoutControlGroup1 = new STLayoutControlGroup();
            this.lcLblInstall = new LayoutControlItem();
            this.lcUxInstall = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.lcBtnCancel = new LayoutControlItem();
            this.lcBtnInstall = new LayoutControlItem();
            this.emptySpaceItem2 = new EmptySpaceItem();
            ((ISupportInitialize)(this.pnlInstallScheduler)).BeginInit();
            this.pnlInstallScheduler.SuspendLayout();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.lcLblInstall)).BeginInit();
            ((ISupportInitialize)(this.lcUxInstall)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((ISupportInitialize)(this.lcBtnInstall)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInstall
            // 
            resources.ApplyResources(this.lblInstall, "lblInstall");
            this.lblInstall.Name = "lblInstall";
            this.lblInstall.StyleController = this.pnlInstallScheduler;
            // 
            // pnlInstallScheduler
            // 
            this.pnlInstallScheduler.AllowCustomization = false;
            resources.ApplyResources(this.pnlInstallScheduler, "pnlInstallScheduler");
            this.pnlInstallScheduler.Controls.Add(this.btnInstall);
            this.pnlInstallScheduler.Controls.Add(this.btnCancel);
            this.pnlInstallScheduler.Controls.Add(this.uxInstall);
            this.pnlInstallScheduler.Controls.Add(this.lblInstall);
            this.pnlInstallScheduler.Name = "pnlInstallScheduler";
            this.pnlInstallScheduler.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1057, 131, 250, 350);
            this.pnlInstallScheduler.Root = this.layoutControlGroup1;
            // 
            // btnInstall
            // 
            resources.ApplyResources(this.btnInstall, "btnInstall");
            this.btnInstall.AutoWidthInLayoutControl = true;
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.StyleController = this.pnlInstallScheduler;
            this.btnInstall.Click += new EventHandler(this.BtnInstallClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlInstallScheduler;
            this.btnCancel.Click += new EventHandler(this.BtnCancelClick);
            // 
            // uxInstall
            // 
            resources.ApplyResources(this.uxInstall, "uxInstall");
            this.uxInstall.InternallyLoadCredentials = true;
            this.uxInstall.Name = "uxInstall";
            this.uxInstall.ShowEmptyCredentialItem = false;
            this.uxInstall.SelectedCredentialChanged += new EventHandler<CredentialEventArgs>(this.UxInstallSelectedCredentialChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.lcLblInstall,
            this.lcUxInstall,
            this.emptySpaceItem1,
            this.lcBtnCancel,
            this.lcBtnInstall,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(424, 139);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcLblInstall
            // 
            this.lcLblInstall.Control = this.lblInstall;
            this.lcLblInstall.Location = new System.Drawing.Point(0, 0);
            this.lcLblInstall.Name = "lcLblInstall";
            this.lcLblInstall.Size = new System.Drawing.Size(404, 34);
            this.lcLblInstall.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblInstall.TextVisible = false;
            // 
            // lcUxInstall
            // 
            this.lcUxInstall.Control = this.uxInstall;
            this.lcUxInstall.Location = new System.Drawing.Point(0, 34);
            this.lcUxInstall.Name = "lcUxInstall";
            this.lcUxInstall.Size = new System.Drawing.Size(404, 48);
            this.lcUxInstall.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxInstall.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 82);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(404, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(325, 92);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnInstall
            // 
            this.lcBtnInstall.Control = this.btnInstall;
            this.lcBtnInstall.Location = new System.Drawing.Point(246, 92);
            this.lcBtnInstall.Name = "lcBtnInstall";
            this.lcBtnInstall.Size = new System.Drawing.Size(79, 27);
            this.lcBtnInstall.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnInstall.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 92);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(246, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LoadScheduler
            // 
            this.AcceptButton = this.btnInstall;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlInstallScheduler);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadScheduler";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.pnlInstallScheduler)).EndInit();
            this.pnlInstallScheduler.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.lcLblInstall)).EndInit();
            ((ISupportInitialize)(this.lcUxInstall)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((ISupportInitialize)(this.lcBtnInstall)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private IContainer components = null;
        private STLabel lblInstall;
        private STSimpleButton btnCancel;
        private STSimpleButton btnInstall;
        private STLayoutControl pnlInstallScheduler;
        private STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcLblInstall;
        private LayoutControlItem lcUxInstall;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnInstall;
        private EmptySpaceItem emptySpaceItem2;
        private AssignCredential uxInstall;
    }
}
