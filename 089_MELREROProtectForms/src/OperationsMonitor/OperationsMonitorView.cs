/*
 * Hosts an operations monitor control in a window that is hidden rather than closed, and forwards
 * requests to add agent commands, agent installations, scans, deployments, downloads and power
 * tasks straight to that control. A user close, a bare Escape and the control's own hide request
 * all go through one path. That path saves the control settings and window bounds, hides the form
 * and brings the owner forward. Becoming visible restores the saved bounds and resumes the
 * control's updates, and becoming hidden pauses them. The help topic starts from a fixed index on
 * each activation and then follows the index the control reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using MELRERO.Virtual.Vim;
using MELRERO.Branding;
using Dbg = MELRERO.Protect.Forms.Trace;


namespace MELRERO.Protect.Forms.OperationsMonitor
{
    /// <summary>
    /// The main operations monitor form.
    /// </summary>
    public sealed class OperationsMonitorView : STForm
    {
        private IContainer components;
        private OperationsMonitorControl uxOperationsMonitor;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationsMonitorView"/> class.
        /// </summary>
        public OperationsMonitorView()
        {
            // The child control is created inside InitializeComponent, so the event subscriptions
            // below must follow it or they would dereference a null field.
            InitializeComponent();

            uxOperationsMonitor.HideControl += UxOperationsMonitorHideControl;
            uxOperationsMonitor.HelpIndexChanged += UxOperationsMonitorHelpIndexChanged;
        }

        /// <summary>
        /// Shows the operations monitor.
        /// </summary>
        public void ShowOperationsMonitor()
        {
            // When the form was hidden, Show raises VisibleChanged, which restores the saved
            // bounds and resumes the control's updates before the form is activated.
            Show();

            // If the form is minimized, make it normal size before activating.
            // Ideally, want it to automatically bring itself into the foreground.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            Activate();
        }

        /// <summary>
        /// Raises the <see cref="Form.Activated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/>
        /// that contains the event data.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Each activation rebinds help to the form's default topic, replacing any index the
            // control set earlier through HelpIndexChanged.
            GetHelpProvider().Bind(this, 395);
        }

        /// <summary>
        /// Processes a dialog key.
        /// </summary>
        /// <param name="keyData">One of the <see
        /// cref="T:System.Windows.Forms.Keys">Keys</see>
        /// values that represents the key to process.</param>
        /// <returns>
        /// True if the keystroke was processed and consumed by the control;
        /// otherwise, false to allow further processing.
        /// </returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Escape hides the window, and Escape with Shift, Ctrl or Alt held falls
            // through to the base handling. Returning true marks the key as consumed so no other
            // control processes it.
            if (ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                HideClickHandler();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Sets localized user interface resources.
        /// </summary>
        protected override void SetResources()
        {
            SetIcon(SvgImages.OperationsMonitor);
            // The title is the localized monitor name and the product name joined by a spaced
            // hyphen, formatted with the current culture.
            Text = string.Format(
                CultureInfo.CurrentCulture,
                "{0} - {1}",
                FormResources.OperationsMonitor,
                Branded.ProductNameBase
            );
        }

        /// <summary>
        /// These internal members are thin pass-throughs: each hands its argument to the hosted
        /// control unchanged, and the asynchronous ones return the control's task so the caller can
        /// await completion. They add no checks of their own, so null or empty inputs get whatever
        /// handling the control applies.
        /// </summary>
        internal void AddAgentCommand(AgentCommandCompletedMessage e)
        {
            uxOperationsMonitor.AddAgentCommand(e);
        }

        internal Task AddAgentCommandAsync(AgentCommandMessage e)
        {
            return uxOperationsMonitor.AddAgentCommandAsync(e);
        }

        internal Task AddAgentCommandAsync(MachineActionMessage e)
        {
            return uxOperationsMonitor.AddAgentCommandAsync(e);
        }

        internal Task AddAgentInstallationAsync(MachineActionMessage e)
        {
            return uxOperationsMonitor.AddAgentInstallationAsync(e);
        }

        internal Task AddAgentInstallationAsync(UnmanagedMachinesActionMessage e)
        {
            return uxOperationsMonitor.AddAgentInstallationAsync(e);
        }

        internal void AddAssetScan(WorkItemController controller)
        {
            uxOperationsMonitor.AddAssetScan(controller);
        }

        internal void AddCancelDeploymentTask(WorkItemController controller)
        {
            uxOperationsMonitor.AddCancelDeploymentTask(controller);
        }

        internal void AddHypervisorPatchDeployRun(WorkItemController controller)
        {
            uxOperationsMonitor.AddHypervisorPatchDeployRun(controller);
        }

        internal void AddHypervisorPatchScanRun(WorkItemController controller)
        {
            uxOperationsMonitor.AddHypervisorPatchScanRun(controller);
        }

        internal void AddCalmeRioRun(WorkItemController controller)
        {
            uxOperationsMonitor.AddCalmeRioRun(controller);
        }

        internal void AddPatchDeployment(WorkItemController controller)
        {
            uxOperationsMonitor.AddPatchDeployment(controller);
        }

        internal Task AddPatchDownloadsAsync(DownloadPatchesMessage e)
        {
            return uxOperationsMonitor.AddPatchDownloadsAsync(e);
        }

        internal void AddPatchScan(WorkItemController controller)
        {
            uxOperationsMonitor.AddPatchScan(controller);
        }

        internal Task AddPowerOnTasksAsync(IReadOnlyCollection<VirtualMachine> virtualMachines)
        {
            return uxOperationsMonitor.AddPowerOnTasksAsync(virtualMachines);
        }

        internal Task AddPowerStateTasksAsync(PowerStateTask powerStateTask)
        {
            return uxOperationsMonitor.AddPowerStateTasksAsync(powerStateTask);
        }

        internal void AddPowerStatusScan(
            WorkItemController controller, AgentlessOperation operation)
        {
            uxOperationsMonitor.AddPowerStatusScan(controller, operation);
        }

        internal Task AddRestartTasksAsync(
            IReadOnlyCollection<Machine> machines)
        {
            return uxOperationsMonitor.AddRestartTasksAsync(machines);
        }

        internal Task AddShutdownTasksAsync(
            IReadOnlyCollection<VirtualMachine> virtualMachines)
        {
            return uxOperationsMonitor.AddShutdownTasksAsync(virtualMachines);
        }

        internal Task AddShutdownTasksAsync(
            IReadOnlyCollection<Machine> machines)
        {
            return uxOperationsMonitor.AddShutdownTasksAsync(machines);
        }

        internal Task AddWakeOnLanTasksAsync(
            IReadOnlyCollection<Machine> machines)
        {
            return uxOperationsMonitor.AddWakeOnLanTasksAsync(machines);
        }

        internal Task SetAgentCommandErrorAsync(AgentCommandErrorMessages e)
        {
            return uxOperationsMonitor.SetAgentCommandErrorAsync(e);
        }

        internal Task SetAgentCommandErrorAsync(AgentCommandErrorMessage e)
        {
            return uxOperationsMonitor.SetAgentCommandErrorAsync(e);
        }

        /// <summary>
        /// Like the other pass-throughs, this delegates directly and does not validate the
        /// deployment id.
        /// </summary>
        internal Task ShowDeploymentAsync(int deploymentId)
        {
            return uxOperationsMonitor.ShowDeploymentAsync(deploymentId);
        }

        private void HideClickHandler()
        {
            // The layout is saved while the form is still shown, and Hide then raises
            // VisibleChanged, which pauses the control's updates. Owner can be null for an unowned
            // form, hence the conditional call.
            SaveFormLayout();
            Hide();
            Owner?.BringToFront();
        }

        private void OperationsMonitorFormClosing(object sender, FormClosingEventArgs e)
        {
            // Layout is saved and the form hidden for every close reason. Only a user-initiated
            // close is cancelled below, so closes from other sources, such as the application
            // exiting, still proceed.
            HideClickHandler();

            if (e.CloseReason == CloseReason.UserClosing)
            {
                // prevent form from being closed by the user;
                // hide it instead
                e.Cancel = true;
            }
        }

        private void OperationsMonitorVisibleChanged(object sender, EventArgs e)
        {
            // Layout is restored on every transition to visible, not only the first, so the bounds
            // saved at the last hide are reapplied each time the form reappears.
            if (Visible)
            {
                RestoreFormLayout();
                uxOperationsMonitor.ResumeUpdates();
            }
            else
            {
                uxOperationsMonitor.PauseUpdates();
            }
        }

        private void RestoreFormLayout()
        {
            // A manual start position makes the form honour the bounds applied by
            // RestoreWindowLayout instead of letting Windows choose where to place it.
            StartPosition = FormStartPosition.Manual;

            RestoreWindowLayout(
                new WindowAttributes(
                    MELRERO.UI.Controllers.Configuration.Protect.OperationsMonitorRestoreBounds, FormWindowState.Normal, 800, 600));
        }

        private void SaveFormLayout()
        {
            Dbg.Verbose("SaveFormLayout");

            // Control settings are saved whatever the window state, and only the bounds depend on
            // it.
            uxOperationsMonitor.SaveSettings();

            // Bounds are stored only for a normal window, so hiding while minimized or maximized
            // keeps the last normal-state bounds.
            if (WindowState == FormWindowState.Normal)
            {
                MELRERO.UI.Controllers.Configuration.Protect.OperationsMonitorRestoreBounds =
                    SelectRestoreBounds();

                try
                {
                    MELRERO.UI.Controllers.Configuration.Protect.SavePerUserRoamingAndLocal();
                }
                catch (ConfigurationErrorsException ex)
                {
                    // A failure while writing the configuration is logged and swallowed so that
                    // hiding the form still completes.
                    Dbg.Error(ex);
                }
            }
        }

        private void UxOperationsMonitorHelpIndexChanged(object sender, GenericEventArgs<int> e)
        {
            // The control supplies the help topic index for its current content.
            GetHelpProvider().Bind(this, e.Item);
        }

        private void UxOperationsMonitorHideControl(object sender, EventArgs e)
        {
            HideClickHandler();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // SetCanceled runs only on explicit disposal, before the base class tears the form
                // down.
                SetCanceled();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides laying out the control from resources, this wires FormClosing and
        /// VisibleChanged, which the hide-instead-of-close and pause/resume behaviour depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(OperationsMonitorView));
            this.uxOperationsMonitor = new OperationsMonitorControl();
            this.SuspendLayout();
            //
            // uxOperationsMonitor
            //
            resources.ApplyResources(this.uxOperationsMonitor, "uxOperationsMonitor");
            this.uxOperationsMonitor.Name = "uxOperationsMonitor";
            //
            // OperationsMonitorView
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxOperationsMonitor);
            this.IconOptions.ShowIcon = false;
            this.Name = "OperationsMonitorView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OperationsMonitorFormClosing);
            this.VisibleChanged += new System.EventHandler(this.OperationsMonitorVisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
