/*
 * Routes operation requests that arrive as published messages into a single operations monitor
 * window. The presenter subscribes itself to the state event aggregator when it is constructed.
 * For each message type, it first makes the monitor visible and then passes the message, or its
 * work item controller, to the matching method on the view. The view is built lazily, so no window
 * exists until a message or a show request reads it. Machine actions first go through a restart or
 * shutdown prompt before they become restart, shutdown, wake-on-LAN, power-on, test deployment,
 * remote desktop or CalmeRio launches. Dispose unsubscribes before it releases the view.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.MachineResolver;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Core.Net;
    using MELRERO.Engines.Client.Power;
    using MELRERO.Protect.Forms.CalmeRios;
    using MELRERO.Services.Interfaces.Console;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Deploy;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Power;
    using MELRERO.UI.Controllers.Scheduling;
    using MELRERO.UI.Controllers.Tasks;
    using MELRERO.UI.UserControls;
    using MELRERO.Virtual.Vim;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using VirtualMachineItem = MELRERO.BusinessObjects.Power.VirtualMachineItem;

    /// <summary>
    /// Each IListener implementation adds one Receive overload, and the aggregator calls the
    /// overload whose message type was published.
    /// </summary>
    internal sealed class OperationsMonitorPresenter :
        IListener<MachineActionMessage>,
        IListener<UnmanagedMachinesActionMessage>,
        IListener<RunPatchScanMessage>,
        IListener<RunAssetScanMessage>,
        IListener<PowerStateTaskMessage>,
        IListener<RunPowerStatusScanMessage>,
        IListener<AgentCommandMessage>,
        IListener<AgentCommandErrorMessage>,
        IListener<AgentCommandErrorMessages>,
        IListener<RunPatchDeployMessage>,
        IListener<DownloadPatchesMessage>,
        IListener<RunCalmeRioMessage>,
        IListener<RunHypervisorPatchScanMessage>,
        IListener<RunHypervisorPatchDeployMessage>,
        IListener<AgentCommandCompletedMessage>,
        IListener<ShowOperationsMonitorMessage>,
        IListener<NavigateToTrackerMessage>,
        IListener<RunCancelDeploymentMessage>,
        IDisposable
    {
        /// <summary>
        /// This is the form given at construction. It is used only as the parent of the CalmeRio
        /// connection dialog.
        /// </summary>
        private readonly Form _owner;
        /// <summary>
        /// This is the backing field for View. It is null until View is first read, and null again
        /// after Dispose.
        /// </summary>
        private OperationsMonitorView _operationsMonitor;
        internal OperationsMonitorPresenter(Form owner)
        {
            _owner = owner;
            // Messages can be delivered from this point on, until StopListening or Dispose
            // unsubscribes this instance.
            StateEventAggregator.Subscribe(this);
        }
        private OperationsMonitorView View
        {
            get
            {
                // The factory runs only while the field is null. After Dispose nulls the field,
                // the next read of View builds a new window rather than failing.
                return LazyInitializer.EnsureInitialized(ref _operationsMonitor, () => CreateView());
            }
        }
        public void Dispose()
        {
            // Unsubscribing comes first because any message received after the view is released
            // would go through View and lazily build a fresh window.
            StopListening();

            if (_operationsMonitor != null)
            {
                _operationsMonitor.Dispose();
                _operationsMonitor = null;
            }
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        public void Receive(AgentCommandCompletedMessage receivedEvent)
        {
            AddAgentCommand(receivedEvent);
        }
        /// <summary>
        /// Error messages update entries that already exist. Unlike most receivers, they do not
        /// call ShowOperationsMonitor.
        /// </summary>
        public async void Receive(AgentCommandErrorMessage receivedEvent)
        {
            await SetAgentCommandErrorAsync(receivedEvent).ConfigureAwait(true);
        }

        public async void Receive(AgentCommandErrorMessages receivedEvent)
        {
            await SetAgentCommandErrorAsync(receivedEvent).ConfigureAwait(true);
        }
        public async void Receive(AgentCommandMessage receivedEvent)
        {
            await AddAgentCommandAsync(receivedEvent).ConfigureAwait(true);
        }

        public async void Receive(DownloadPatchesMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            await this.AddPatchDownloadsAsync(receivedEvent).ConfigureAwait(true);
        }

        /// <summary>
        /// Only the first matching branch runs, checked in this order: policy, task, action,
        /// command. A message that sets both TaskToRun and Action takes the agent command path. A
        /// message with none of the four set is ignored.
        /// </summary>
        public async void Receive(MachineActionMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            if (receivedEvent.PolicyToAssign != null)
            {
                await AddAgentInstallationAsync(receivedEvent).ConfigureAwait(true);
            }
            else if (receivedEvent.TaskToRun != null)
            {
                await AddAgentCommandAsync(receivedEvent).ConfigureAwait(true);
            }
            else if (receivedEvent.Action != MachineAction.None)
            {
                await DoMachineActionAsync(receivedEvent).ConfigureAwait(true);
            }
            else if (receivedEvent.Command != AgentCommand.None)
            {
                await AddAgentCommandAsync(receivedEvent).ConfigureAwait(true);
            }
        }

        public async void Receive(NavigateToTrackerMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // A positive id becomes the remembered deployment and turns off the by-days view. With
            // an id of 0 or less, the previously remembered deployment is reopened.
            if (receivedEvent.DeploymentId > 0)
            {
                MELRERO.UI.Controllers.Configuration.Protect.TrackerLastViewedDeploymentId = receivedEvent.DeploymentId;
                MELRERO.UI.Controllers.Configuration.Protect.TrackerViewByDaysChecked = false;
            }

            ShowOperationsMonitor();

            // This reads the stored setting rather than the event's id, so both branches above end
            // up showing the same value.
            await View.ShowDeploymentAsync(MELRERO.UI.Controllers.Configuration.Protect.TrackerLastViewedDeploymentId).ConfigureAwait(true);
        }

        public async void Receive(PowerStateTaskMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            await this.AddPowerStateTasksAsync(receivedEvent).ConfigureAwait(true);
        }

        public void Receive(RunAssetScanMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            AddAssetScan(receivedEvent.Controller);
        }

        public void Receive(RunCancelDeploymentMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            AddCancelDeploymentTask(receivedEvent.Controller);
        }

        public void Receive(RunHypervisorPatchDeployMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            AddHypervisorPatchDeployRun(receivedEvent.Controller);
        }

        public void Receive(RunHypervisorPatchScanMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            AddHypervisorPatchScanRun(receivedEvent.Controller);
        }

        public void Receive(RunCalmeRioMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            AddCalmeRioRun(receivedEvent.Controller);
        }

        public void Receive(RunPatchDeployMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            AddPatchDeployment(receivedEvent.Controller);
        }

        public void Receive(RunPatchScanMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            AddPatchScan(receivedEvent.Controller);
        }

        public void Receive(RunPowerStatusScanMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            AddPowerStatusScan(receivedEvent.Controller, receivedEvent.Operation);
        }

        public void Receive(ShowOperationsMonitorMessage receivedEvent)
        {
            ShowOperationsMonitor();
        }

        public async void Receive(UnmanagedMachinesActionMessage receivedEvent)
        {
            await this.AddAgentInstallationAsync(receivedEvent).ConfigureAwait(true);
        }

        /// <summary>
        /// The text always starts with the scanning prefix, followed by group text, machine text,
        /// or both joined by ", ". For example, 3 group ids and 1 machine id give the prefix, the
        /// formatted three-groups text, ", ", then the one-machine text. Empty arrays add nothing,
        /// so two empty arrays leave just the prefix.
        /// </summary>
        internal static string BuildTargetMachinesSummary(TargetMachines targetMachines)
        {
            StringBuilder sb = new StringBuilder(FormResources.PrefixScanning);

            string machineGroupsText = string.Empty;

            // A count of exactly one uses fixed wording, while larger counts are formatted into a
            // template with the number.
            if (targetMachines.MachineGroupIds.Length == 1)
            {
                machineGroupsText = FormResources.OneMachineGroup;
            }
            else if (targetMachines.MachineGroupIds.Length > 1)
            {
                machineGroupsText = string.Format(CultureInfo.CurrentCulture,
                                                  FormResources.XMachineGroups_1,
                                                  targetMachines.MachineGroupIds.Length);
            }

            string managedMachinesText = string.Empty;

            if (targetMachines.ManagedMachineIds.Length == 1)
            {
                managedMachinesText = FormResources.OneMachine;
            }
            else if (targetMachines.ManagedMachineIds.Length > 1)
            {
                managedMachinesText = string.Format(CultureInfo.CurrentCulture,
                                                    FormResources.Xmachines_1,
                                                    targetMachines.ManagedMachineIds.Length);
            }

            bool haveGroupsText = !string.IsNullOrEmpty(machineGroupsText);
            bool haveMachinesText = !string.IsNullOrEmpty(managedMachinesText);

            if (haveGroupsText && haveMachinesText)
            {
                sb.AppendFormat(CultureInfo.CurrentCulture, "{0}, {1}", machineGroupsText, managedMachinesText);
            }
            else if (haveGroupsText)
            {
                sb.Append(machineGroupsText);
            }
            else if (haveMachinesText)
            {
                sb.Append(managedMachinesText);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reading View here is what creates the window the first time any operation arrives.
        /// </summary>
        internal void ShowOperationsMonitor()
        {
            this.View.ShowOperationsMonitor();
        }

        /// <summary>
        /// Each Add helper below follows the same order: show the monitor, then hand the item to
        /// the view. This means the window exists before the view method runs.
        /// </summary>
        private void AddAgentCommand(AgentCommandCompletedMessage receivedEvent)
        {
            ShowOperationsMonitor();
            this.View.AddAgentCommand(receivedEvent);
        }

        private Task AddAgentCommandAsync(AgentCommandMessage receivedEvent)
        {
            this.ShowOperationsMonitor();
            return this.View.AddAgentCommandAsync(receivedEvent);
        }

        private Task AddAgentCommandAsync(MachineActionMessage receivedEvent)
        {
            ShowOperationsMonitor();
            return this.View.AddAgentCommandAsync(receivedEvent);
        }

        private Task AddAgentInstallationAsync(MachineActionMessage e)
        {
            ShowOperationsMonitor();

            return this.View.AddAgentInstallationAsync(e);
        }

        private Task AddAgentInstallationAsync(UnmanagedMachinesActionMessage receivedEvent)
        {
            ShowOperationsMonitor();

            return this.View.AddAgentInstallationAsync(receivedEvent);
        }

        private void AddAssetScan(WorkItemController controller)
        {
            ShowOperationsMonitor();
            this.View.AddAssetScan(controller);
        }

        private void AddCancelDeploymentTask(WorkItemController controller)
        {
            ShowOperationsMonitor();
            View.AddCancelDeploymentTask(controller);
        }

        private void AddHypervisorPatchDeployRun(WorkItemController controller)
        {
            ShowOperationsMonitor();
            View.AddHypervisorPatchDeployRun(controller);
        }

        private void AddHypervisorPatchScanRun(WorkItemController controller)
        {
            ShowOperationsMonitor();
            View.AddHypervisorPatchScanRun(controller);
        }

        private void AddCalmeRioRun(WorkItemController controller)
        {
            ShowOperationsMonitor();
            View.AddCalmeRioRun(controller);
        }

        private void AddPatchDeployment(WorkItemController controller)
        {
            ShowOperationsMonitor();
            View.AddPatchDeployment(controller);
        }

        private Task AddPatchDownloadsAsync(DownloadPatchesMessage receivedEvent)
        {
            ShowOperationsMonitor();
            return this.View.AddPatchDownloadsAsync(receivedEvent);
        }

        private void AddPatchScan(WorkItemController controller)
        {
            ShowOperationsMonitor();
            View.AddPatchScan(controller);
        }

        private Task AddPowerOnVMTasksAsync(IReadOnlyCollection<VirtualMachine> virtualMachines)
        {
            ShowOperationsMonitor();

            return View.AddPowerOnTasksAsync(virtualMachines);
        }

        private Task AddPowerStateTasksAsync(PowerStateTaskMessage receivedEvent)
        {
            ShowOperationsMonitor();

            return View.AddPowerStateTasksAsync(receivedEvent.Task);
        }

        private void AddPowerStatusScan(WorkItemController controller, AgentlessOperation operation)
        {
            ShowOperationsMonitor();
            View.AddPowerStatusScan(controller, operation);
        }

        private Task AddRestartNowTasksAsync(IReadOnlyCollection<Machine> machines)
        {
            ShowOperationsMonitor();

            return View.AddRestartTasksAsync(machines);
        }

        private Task AddShutdownNowTasksAsync(IReadOnlyCollection<VirtualMachine> virtualMachines)
        {
            ShowOperationsMonitor();

            return View.AddShutdownTasksAsync(virtualMachines);
        }

        private Task AddShutdownNowTasksAsync(IReadOnlyCollection<Machine> machines)
        {
            ShowOperationsMonitor();

            return View.AddShutdownTasksAsync(machines);
        }

        /// <summary>
        /// This helper is static and does not open the monitor. It starts a test deployment through
        /// a new controller that reports on the default aggregator, and the deployment cannot be
        /// cancelled.
        /// </summary>
        private static Task AddTestPatchDeploymentsAsync(IReadOnlyCollection<Machine> machines)
        {
            TestPatchDeploymentController controller = new TestPatchDeploymentController(machines);
            return controller.InitiateTestDeployAsync(StateEventAggregator.Default, CancellationToken.None);
        }

        private Task AddWakeOnLanTasksAsync(IReadOnlyCollection<Machine> machines)
        {
            ShowOperationsMonitor();

            return View.AddWakeOnLanTasksAsync(machines);
        }

        /// <summary>
        /// A construction failure is rethrown unchanged. LazyInitializer then leaves the field
        /// null, so a later read of View tries again.
        /// </summary>
        private static OperationsMonitorView CreateView()
        {
            OperationsMonitorView view = null;

            try
            {
                view = new OperationsMonitorView();
            }
            catch (Exception)
            {
                view?.Dispose();
                throw;
            }

            return view;
        }

        private async Task DoMachineActionAsync(MachineActionMessage receivedEvent)
        {
            // The prompt helper gets the whole message. A false result drops the action entirely,
            // before any branch below runs.
            if (!UserPrompt.PromptToRestartOrShutdown(View.Owner, receivedEvent))
            {
                return;
            }

            // Actions not listed here, including None, fall through and do nothing.
            switch (receivedEvent.Action)
            {
                case MachineAction.Restart:
                    await AddRestartNowTasksAsync(receivedEvent.Machines).ConfigureAwait(true);
                    break;
                // Physical and virtual machines in one message are handled separately, physical
                // first, and each only when its list is non-empty.
                case MachineAction.Shutdown:
                    if (receivedEvent.Machines.AnyFast())
                    {
                        await AddShutdownNowTasksAsync(receivedEvent.Machines).ConfigureAwait(true);
                    }
                    if (receivedEvent.VirtualMachines.AnyFast())
                    {
                        await AddShutdownNowTasksAsync(receivedEvent.VirtualMachines).ConfigureAwait(true);
                    }
                    break;
                case MachineAction.WakeOnLan:
                    await AddWakeOnLanTasksAsync(receivedEvent.Machines).ConfigureAwait(true);
                    break;
                case MachineAction.TestPatchDeploy:
                    await AddTestPatchDeploymentsAsync(receivedEvent.Machines).ConfigureAwait(true);
                    break;
                case MachineAction.RemoteDesktop:
                    SpawnRemoteDesktopConnectionRequest(receivedEvent);
                    break;
                case MachineAction.CalmeRio:
                    await SpawnCalmeRioConnectionRequestAsync(receivedEvent).ConfigureAwait(true);
                    break;
                case MachineAction.PowerOnVM:
                    await AddPowerOnVMTasksAsync(receivedEvent.VirtualMachines).ConfigureAwait(true);
                    break;
            }
        }

        /// <summary>
        /// This forwards straight to the view without bringing the monitor forward.
        /// </summary>
        private Task SetAgentCommandErrorAsync(AgentCommandErrorMessages receivedEvent)
        {
            return this.View.SetAgentCommandErrorAsync(receivedEvent);
        }

        private Task SetAgentCommandErrorAsync(AgentCommandErrorMessage receivedEvent)
        {
            return this.View.SetAgentCommandErrorAsync(receivedEvent);
        }

        private async Task SpawnCalmeRioConnectionRequestAsync(MachineActionMessage e)
        {
            // Only the first selected machine is used. An empty list makes First throw
            // InvalidOperationException.
            Machine machine = e.Machines.First();

            // For the local machine, the client opens with no configuration, skipping both the
            // settings lookup and the dialog.
            if (machine.MachineName.IsLocalMachine())
            {
                CalmeRioPresenter.CreateCalmeRioClient();
                return;
            }

            // The PowerShell port and SSL flag come from environment settings, which are loaded
            // fresh for each request.
            EnvironmentSettingsController settingsController = await EnvironmentSettingsController.CreateAsync(CancellationToken.None).ConfigureAwait(true);
            CalmeRioClientConfiguration configuration = new CalmeRioClientConfiguration(machine.MachineName, settingsController.PowerShellPort, settingsController.PowerShellUseSsl)
            {
                ManagedMachineId = machine.ManagedMachineId,
                AddToTrustedHosts = MELRERO.UI.Controllers.Configuration.Protect.PowerShellTrustedHosts
            };

            // The dialog is disposed as soon as it closes. Cancel aborts, and any other result
            // goes on to open the client with this configuration.
            using (CalmeRioConnectionConfig config = new CalmeRioConnectionConfig(configuration))
            {
                if (config.ShowDialog(_owner) == DialogResult.Cancel)
                {
                    return;
                }
            }

            CalmeRioPresenter.CreateCalmeRioClient(configuration);
        }

        private static void SpawnRemoteDesktopConnectionRequest(MachineActionMessage e)
        {
            Machine machine = e.Machines.First();

            if (machine.MachineName.IsLocalMachine())
            {
                // A remote desktop session to the local machine is refused by publishing an error
                // message instead of starting a process.
                StateEventAggregator.Publish(new ErrorMessage(FormResources.RDPToLocalNotSupported));
                return;
            }

            // Disposing the Process object only releases its handle; the started client keeps
            // running.
            using (Process p = new Process())
            {
                p.StartInfo.FileName = Path.Combine(PropertiesController.ApplicationPath, "MELRERO.RdpClient.exe");
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // Invariant culture keeps the id free of locale formatting. For example, id 42
                // gives "-managedMachineId 42".
                p.StartInfo.Arguments = string.Format(CultureInfo.InvariantCulture, "-managedMachineId {0}", machine.ManagedMachineId);
                p.Start();
            }
        }
    }
}
