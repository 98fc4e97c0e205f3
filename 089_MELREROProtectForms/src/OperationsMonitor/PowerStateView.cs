/*
 * Lists per-machine power-state requests (power on, shutdown, restart, wake on LAN) in a grid and
 * tracks how each one progresses. Each Add…TasksAsync method increments the active-controller
 * counter, starts the spinner, gets a work-item controller from PowerStateTaskPresenter, usually
 * seeds rows tagged with the controller id, and hands the controller to RunAsync. Status messages
 * from StateEventAggregator reach the Receive methods, and UpdateStatus matches each one to a row
 * by context id and machine id. When a controller's run finishes, the counter drops, and the
 * spinner stops once it reaches zero. Grid changes go through Send, and RefreshView recounts the
 * summary labels. StopListening must be called before the view is discarded.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Power;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Engines.Client.Power;
using MELRERO.Services.Interfaces.Console.Power;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    /// <summary>
    /// View to show and manage power state requests
    /// </summary>
    public sealed class PowerStateView
        : STUserControl,
        IListener<PowerStateStatusMessage>,
        IListener<PowerStateDeployStatusMessage>,
        IListener<PowerStateVirtualStatusMessage>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PowerStateView()
        {
            InitializeComponent();

            // Only a running instance subscribes, so the designer never registers this control
            // with the aggregator.
            if (this.IsActuallyDesignMode() == false)
            {
                StateEventAggregator.Subscribe(this);
            }
        }

        internal bool IsEmpty
        {
            get
            {
                // A running controller counts as content even before any row exists, which keeps
                // the "no items" message hidden while a request is starting. For example, a
                // counter of 1 with 0 rows gives false.
                if (_activeControllers.IsEmpty == false)
                {
                    return false;
                }

                return _items.Count == 0;
            }
        }

        protected override void LoadLayout()
        {
            // Order matters here: default appearance first, then the saved layout over it, then
            // column defaults, and only then is _items bound as the data source.
            gdPowerStateTasks.SetDefaultAppearance();

            gdPowerStateTasks.LoadLayout(LayoutConfigurationStore.PowerStateView);
            gdPowerStateTasks.SetDefaultColumnValues();
            gdPowerStateTasks.Bind(_items);
        }

        protected override Task OnLoadAsync()
        {
            // Counts the labels and sets the empty-message state before the base load runs.
            RefreshView();
            return base.OnLoadAsync();
        }

        protected override void SaveLayout()
        {
            gdPowerStateTasks.SaveLayout();
        }

        protected override void SetResources()
        {
            // These strings must match property names on PowerStateItem, because the grid binds
            // columns by field name.
            this.colMachine.FieldName = "MachineName";
            this.colIPAddress.FieldName = "IPAddress";
            this.colStarted.FieldName = "Started";
            this.colRequestedAction.FieldName = "RequestedAction";
            this.colInstallationStatus.FieldName = "Status";
            this.colErrors.FieldName = "Errors";
        }

        #region IListener Implementation

        /// <summary>
        /// This method must be called before the view goes out of scope to prevent memory leaks.
        /// </summary>
        public void StopListening() => StateEventAggregator.Unsubscribe(this);

        /// <summary>
        /// Processes the received <paramref name="receivedEvent" />
        /// </summary>
        /// <param name="receivedEvent">event to process</param>
        public void Receive(PowerStateDeployStatusMessage receivedEvent)
        {
            // Each Receive overload unwraps its own message type; the matching UpdateStatus
            // overload is then chosen by the static type of Message.
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            UpdateStatus(receivedEvent.Message);
        }

        /// <summary>
        /// Processes the received <paramref name="receivedEvent" />
        /// </summary>
        /// <param name="receivedEvent">event to process</param>
        public void Receive(PowerStateStatusMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            UpdateStatus(receivedEvent.Message);
        }

        /// <summary>
        /// Processes the received <paramref name="receivedEvent" />
        /// </summary>
        /// <param name="receivedEvent">event to process</param>
        public void Receive(PowerStateVirtualStatusMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            UpdateStatus(receivedEvent.Message);
        }

        #endregion

        #region Managing Tasks

        /// <summary>
        /// Add sequential power on operations to the queue and start processing them.
        /// </summary>
        /// <param name="virtualMachines">the <see cref="VirtualMachineItem"/>s on which to perform the power on operations</param>
        internal Task AddPowerOnTasksAsync(IReadOnlyCollection<VirtualMachineItem> virtualMachines)
        {
            Argument.NotNull(virtualMachines, nameof(virtualMachines));

            // The counter goes up before the controller runs, so every decrement in
            // ControllerWorkItemsCompletedAsync has a matching increment.
            _activeControllers.Increment();
            StartStatusIndicator();

            // Virtual-machine controllers are created synchronously. Rows are seeded with
            // controller.Id so later VirtualPowerMessage updates, whose ContextId carries that id,
            // can find them.
            var controller = PowerStateTaskPresenter.CreateVirtualPowerStateController(virtualMachines, PowerStateAction.Start);
            AddMachines(virtualMachines, controller.Id, PowerStateAction.Start);

            return RunAsync(controller);
        }

        /// <summary>
        /// Add the requested operations to the queue and start processing them.
        /// </summary>
        /// <param name="powerStateTask">the <see cref="PowerStateTask"/> to process</param>
        /// <returns>a task to await</returns>
        internal async Task AddPowerStateTasksAsync(PowerStateTask powerStateTask)
        {
            // An empty request returns before the counter or spinner are touched, so nothing is
            // left waiting for a completion that never comes.
            if (powerStateTask.IsEmpty())
            {
                return;
            }

            _activeControllers.Increment();
            StartStatusIndicator();

            // No rows are seeded on this path. Rows appear only when an ApplicationRequestSent
            // deploy message arrives (see UpdateStatus). After ConfigureAwait(false) the
            // continuation may leave the UI thread, which is why UI work in RunAsync goes through
            // Send.
            var controller = await PowerStateTaskPresenter.CreatePowerStateControllerAsync(powerStateTask, CancellationToken.None).ConfigureAwait(false);
            await RunAsync(controller).ConfigureAwait(false);
        }

        /// <summary>
        /// Add restart operations to the queue and start processing them.
        /// </summary>
        /// <param name="machines">the machines on which to perform the restart operations</param>
        internal async Task AddRestartTasksAsync(IReadOnlyCollection<Machine> machines)
        {
            Argument.NotNull(machines, nameof(machines));

            _activeControllers.Increment();
            StartStatusIndicator();

            // Restart rows are added only after the awaited controller exists, because they need
            // its Id.
            var controller = await PowerStateTaskPresenter.CreateRestartControllerAsync(machines, CancellationToken.None).ConfigureAwait(false);
            AddMachines(machines, controller.Id, PowerStateAction.Restart);

            await RunAsync(controller).ConfigureAwait(false);
        }

        /// <summary>
        /// Add sequential shutdown operations to the queue and start processing them.
        /// </summary>
        /// <param name="virtualMachines">the <see cref="VirtualMachineItem"/>s on which to perform the shutdown operations</param>
        internal Task AddShutdownTasksAsync(IReadOnlyCollection<VirtualMachineItem> virtualMachines)
        {
            Argument.NotNull(virtualMachines, nameof(virtualMachines));

            _activeControllers.Increment();
            StartStatusIndicator();

            var controller = PowerStateTaskPresenter.CreateVirtualPowerStateController(virtualMachines, PowerStateAction.Shutdown);
            AddMachines(virtualMachines, controller.Id, PowerStateAction.Shutdown);

            return RunAsync(controller);
        }

        /// <summary>
        /// Add shutdown operations to the queue and start processing them.
        /// </summary>
        /// <param name="machines">the machines on which to perform the shutdown operations</param>
        internal async Task AddShutdownTasksAsync(IReadOnlyCollection<Machine> machines)
        {
            Argument.NotNull(machines, nameof(machines));

            _activeControllers.Increment();
            StartStatusIndicator();

            var controller = await PowerStateTaskPresenter.CreateShutdownControllerAsync(machines, CancellationToken.None).ConfigureAwait(false);
            AddMachines(machines, controller.Id, PowerStateAction.Shutdown);

            await RunAsync(controller).ConfigureAwait(false);
        }

        /// <summary>
        /// Add wake on lan operations to the queue and start processing them.
        /// </summary>
        /// <param name="machines">the machines on which to perform the wake on lan operations</param>
        internal Task AddWakeOnLanTasksAsync(IReadOnlyCollection<Machine> machines)
        {
            Argument.NotNull(machines, nameof(machines));

            _activeControllers.Increment();
            StartStatusIndicator();

            // Wake-on-LAN rows receive no status messages here. They are completed by
            // ControllerWorkItemCompleted when the controller reports a WorkItemPowerWakeOnLan
            // work item.
            var controller = PowerStateTaskPresenter.CreateWakeOnLanController(machines);
            AddMachines(machines, controller.Id, PowerStateAction.WakeOnLan);

            return RunAsync(controller);
        }

        /// <summary>
        /// Clears completed tasks from the task list
        /// </summary>
        internal void ClearCompleted()
        {
            // Removal is routed through Send like every other change to _items.
            Send(ClearCompletedInternal);
        }

        private PowerStateItem AddMachine(PowerStateDeployMessage message)
        {
            // item is assigned inside the delegate. The caller gets it only if Send has run the
            // delegate by the time it returns; otherwise null comes back, which is why callers use
            // ?. on the result.
            PowerStateItem item = null;

            Send(() =>
            {
                // Set the raising of ListChanged events to false so UI thread and background thread do not enter a lock condition when re-indexing.
                _items.RaiseListChangedEvents = false;

                // ContextId becomes the row's controller id, which is what FindExistingViewItem
                // later matches on.
                item = new PowerStateItem(message.ContextId, message.MachineId, message.MachineName, message.IPAddress, message.Message, message.StatusType);

                // _items is keyed by each item's UniqueId, the selector given where the field is
                // declared.
                _items.AddOrUpdate(item);
                gdPowerStateTasks.RefreshDataSource();

                // Events are turned back on only after RefreshDataSource. RefreshView then
                // recounts the labels from the updated list.
                _items.RaiseListChangedEvents = true;
                RefreshView();
            });

            return item;
        }

        private void AddMachines(IReadOnlyCollection<Machine> machines, Guid controllerId, PowerStateAction action)
        {
            Send(() =>
            {
                // Set the raising of ListChanged events to false so UI thread and background thread do not enter a lock condition when re-indexing.
                _items.RaiseListChangedEvents = false;

                // Select is lazy, so the PowerStateItem objects are built while AddOrUpdate
                // enumerates them, inside the same delegate.
                var items = machines.Select(m => new PowerStateItem(controllerId, m, action));
                _items.AddOrUpdate(items);

                gdPowerStateTasks.RefreshDataSource();

                _items.RaiseListChangedEvents = true;

                RefreshView();
            });
        }

        private void AddMachines(IReadOnlyCollection<VirtualMachineItem> machines, Guid controllerId, PowerStateAction action)
        {
            Send(() =>
            {
                // Set the raising of ListChanged events to false so UI thread and background thread do not enter a lock condition when re-indexing.
                _items.RaiseListChangedEvents = false;

                // Same steps as the Machine overload; only the PowerStateItem constructor used
                // differs.
                var items = machines.Select(m => new PowerStateItem(controllerId, m, action));
                _items.AddOrUpdate(items);

                gdPowerStateTasks.RefreshDataSource();

                _items.RaiseListChangedEvents = true;

                RefreshView();
            });
        }

        private void ClearCompletedInternal()
        {
            // Which rows qualify is decided by each item's CanBeCleared. If a row is already gone,
            // Remove returns false, the case is logged at verbose level, and the loop goes on.
            foreach (var item in _items.SelectItems().Where(item => item.CanBeCleared))
            {
                if (_items.Remove(item) == false)
                {
                    Trace.Verbose("item already removed");
                }
            }

            // Labels are recounted before the grid redraws, so the counters never include the
            // removed rows.
            RefreshView();
            gdPowerStateTasks.RefreshDataSource();
        }

        private void CompleteWakeOnLanRequests(Guid controllerId)
        {
            Send(() =>
            {
                // Every row with this controller id is marked complete, not just one machine's
                // row.
                var items = FindExistingViewItems(controllerId);

                foreach (var item in items)
                {
                    item?.SetComplete();
                }

                RefreshView();
                gdPowerStateTasks.RefreshDataSource();
            });
        }

        private void ControllerWorkItemCompleted(IWorkItemController sender, WorkItem e)
        {
            // Only wake-on-LAN work items act here. Other kinds complete through status messages
            // handled by UpdateStatus.
            if (e is WorkItemPowerWakeOnLan)
            {
                CompleteWakeOnLanRequests(sender.Id);
            }
        }

        private void ControllerWorkItemError(WorkItem sender, Exception e)
        {
            // Work-item errors are shown through a published ErrorMessage, not written to a row.
            // The secondary text is set only for UserViewableException and is null otherwise.
            StateEventAggregator.Publish(new ErrorMessage(e.Message, (e as UserViewableException)?.SecondaryMessage));
        }

        private Task ControllerWorkItemsCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            // Example: with two controllers running, the first completion leaves 1 and the spinner
            // keeps turning; the second leaves 0 and stops it.
            _activeControllers.Decrement();

            if (_activeControllers.Value == 0)
            {
                StopStatusIndicator();
            }

            return Task.CompletedTask;
        }

        private PowerStateItem FindExistingViewItem(Guid controllerId, Guid machineId)
        {
            // Both ids must match, so the same machine in two concurrent requests keeps two
            // separate rows.
            return _items.FirstOrDefault(task => task.ControllerId == controllerId && task.UniqueId == machineId);
        }

        private PowerStateItem FindExistingViewItem(Guid controllerId, int machineId)
        {
            // This overload matches on ManagedMachineId (int) instead of UniqueId.
            return _items.FirstOrDefault(task => task.ControllerId == controllerId &&
                                                                       task.ManagedMachineId == machineId);
        }

        private PowerStateItem[] FindExistingViewItems(Guid controllerId)
        {
            // Materialized into an array so the caller loops over a fixed snapshot of the matching
            // rows.
            return _items.Where(task => task.ControllerId == controllerId).ToArray();
        }

        private void GvPowerStateTasksCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdPowerStateTasks.CustomDrawCell(e);
        }

        private void GvPowerStateTasksCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdPowerStateTasks.CustomDrawGroupRow(e);
        }

        private void PowerStateViewSizeChanged(object sender, EventArgs e)
        {
            // The empty-state message is re-evaluated whenever the view is resized.
            SetNoneMessageVisibility();
        }

        /// <summary>
        /// Prepares and refreshes the view based on a change to the power state queue bound to the view. Updates controls with the most recent details.
        /// </summary>
        private void RefreshView()
        {
            // Each row is counted once. Success takes precedence over error, and anything that is
            // neither counts as active. Rows [success, error, running, running] give Active 2,
            // Successful 1, Failed 1.
            int active = 0, complete = 0, error = 0;
            foreach (var task in _items)
            {
                if (task.CompletedSuccessfully)
                {
                    complete++;
                }
                else if (task.CompletedWithError)
                {
                    error++;
                }
                else
                {
                    active++;
                }
            }

            lblMachinesActive.SetBoldText(FormResources.PrefixActive, active);
            lblMachinesSuccess.SetBoldText(FormResources.PrefixSuccessful, complete);
            lblMachinesError.SetBoldText(FormResources.PrefixFailed, error);
            SetNoneMessageVisibility();
        }

        private Task RunAsync(IWorkItemController controller)
        {
            // Handlers are bound before the run starts, so no work-item or completion event is
            // raised before the view is listening.
            SubscribeToControllerEvents(controller);
            StartStatusIndicator();
            // The message is hidden right away, since a run is about to add or update rows.
            Send(() => uxNoItems.Hide());
            return controller.RunAsync();
        }

        private void SetNoneMessageVisibility()
        {
            // IsEmpty considers both running controllers and rows; the message is shown over the
            // grid only when both are absent.
            if (IsEmpty)
            {
                uxNoItems.Show(FormResources.NoPowerStateTasks, gdPowerStateTasks);
            }
            else
            {
                uxNoItems.Hide();
            }
        }

        private void StartStatusIndicator() => Send(() => statusIndicator.Start());

        private void StopStatusIndicator() => Send(() => statusIndicator.Stop());

        private void SubscribeToControllerEvents(IWorkItemController controller)
        {
            controller.BindWorkItemError(ControllerWorkItemError);
            controller.BindWorkItemCompleted(ControllerWorkItemCompleted);
            controller.AddRunCompletedHandler(ControllerWorkItemsCompletedAsync);
        }

        private void UpdateStatus(PowerStateDeployMessage message)
        {
            // This status is what creates the row for deploy messages, including those from
            // AddPowerStateTasksAsync, which seeds none itself.
            if (message.StatusType == PowerStateDeployStatusType.ApplicationRequestSent)
            {
                _ = AddMachine(message);
                return;
            }

            var item = FindExistingViewItem(message.ContextId, message.MachineId);
            // A failure with no row yet gets a row created so the error can be shown on it.
            if (item == null && message.StatusType == PowerStateDeployStatusType.ApplicationRequestFailed)
            {
                // When we cannot connect to the application server and perform an action the item will have never been added to the UI.
                // Create it so that it can be updated to error
                item = AddMachine(message);
                item?.SetError(message.Message);
                return;
            }

            // Any other status for an unknown row is logged with its ids and dropped.
            if (item == null)
            {
                Trace.Error("Item should be created already; contextId: {0}, machineId: {1}, statusType: {2}",
                    message.ContextId, message.MachineId, message.StatusType);
                return;
            }

            if (message.StatusType == PowerStateDeployStatusType.ApplicationRequestSending)
            {
                // In this case we don't know yet if the power state request is sent to the MELRERO app server
                item.SetStatus(string.IsNullOrWhiteSpace(message.Message)
                    ? FormResources.SentRequestedPowerStateAction
                    : message.Message);
                return;
            }

            if (message.StatusType == PowerStateDeployStatusType.ApplicationRequestComplete)
            {
                item.SetStatus(string.IsNullOrWhiteSpace(message.Message) ? FormResources.SuccessfullySentRequest : message.Message);
                item.SetComplete();
                return;
            }

            // Both failure kinds record the message text as an error. Status values not handled
            // above change nothing.
            if (message.StatusType == PowerStateDeployStatusType.ApplicationRequestFailed ||
                message.StatusType == PowerStateDeployStatusType.GlobalError)
            {
                item.SetError(message.Message);
            }
        }

        private void UpdateStatus(PowerStateMessage message)
        {
            var item = FindExistingViewItem(message.ContextId, message.MachineId);
            if (item == null)
            {
                Trace.Error("Item should be created already; contextId: {0}, machineId: {1}, statusType: {2}",
                    message.ContextId, message.MachineId, message.StatusType);
                return;
            }
            // Active replaces the status text as is, even when it is empty; only Completed falls
            // back to resource text.
            if (message.StatusType == PowerStateStatusType.Active)
            {
                item.SetStatus(message.Message);
            }
            else if (message.StatusType == PowerStateStatusType.Completed)
            {
                // In this case the power state request was accepted
                item.SetStatus(string.IsNullOrWhiteSpace(message.Message)
                    ? FormResources.SuccessfullySentRequest
                    : message.Message);
                item.SetComplete();
            }
            else if (message.StatusType == PowerStateStatusType.Failed ||
                     message.StatusType == PowerStateStatusType.GlobalError)
            {
                item.SetError(message.Message);
            }
        }

        private void UpdateStatus(VirtualPowerMessage message)
        {
            var item = FindExistingViewItem(message.ContextId, message.MachineId);
            if (item == null)
            {
                Trace.Error("Item should be created already; contextId: {0}, machineId: {1}, statusType: {2}",
                    message.ContextId, message.MachineId, message.StatusType);
                return;
            }
            // Both error kinds are treated alike. Cancelled and Success both mark the row complete
            // and differ only in their fallback text.
            if (message.StatusType == VirtualPowerStatusType.GlobalError || message.StatusType == VirtualPowerStatusType.Error)
            {
                item.SetError(message.Message);
            }
            else if (message.StatusType == VirtualPowerStatusType.Cancelled)
            {
                item.SetStatus(string.IsNullOrWhiteSpace(message.Message)
                    ? FormResources.Canceled
                    : message.Message);
                item.SetComplete();
            }
            else if (message.StatusType == VirtualPowerStatusType.Success)
            {
                // In this case the power state request was accepted
                item.SetStatus(string.IsNullOrWhiteSpace(message.Message)
                    ? FormResources.SuccessfullySentRequest
                    : message.Message);
                item.SetComplete();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// This override only forwards to the base. Unsubscribing from the aggregator is left to
        /// StopListening.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top row of progress labels, a hidden status label, and a hidden
        /// spinner item, with the grid below. The grid has six read-only, non-focusable columns
        /// sorted by machine and then start time; the "no items" container sits on the control
        /// itself.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerStateView));
            this.errors = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.statusIndicator = new MELRERO.UI.UserControls.CircleProgressIndicator();
            this.pnlPowerState = new MELRERO.UI.UserControls.STLayoutControl();
            this.gdPowerStateTasks = new PowerStateGrid();
            this.gvPowerStateTasks = new MELRERO.UI.UserControls.STGridView();
            this.colMachine = new MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colStarted = new MELRERO.UI.UserControls.STGridColumn();
            this.colRequestedAction = new MELRERO.UI.UserControls.STGridColumn();
            this.colInstallationStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colErrors = new MELRERO.UI.UserControls.STGridColumn();
            this.lblMachinesActive = new MELRERO.UI.UserControls.STLabel();
            this.lblStatus = new MELRERO.UI.UserControls.STLabel();
            this.lblMachinesSuccess = new MELRERO.UI.UserControls.STLabel();
            this.lblMachinesError = new MELRERO.UI.UserControls.STLabel();
            this.lblOverallProgress = new MELRERO.UI.UserControls.STLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblOverallProgress = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesActive = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesError = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesDone = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcStatusIndicator = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGdPowerStateTasks = new DevExpress.XtraLayout.LayoutControlItem();
            this.uxNoItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            ((System.ComponentModel.ISupportInitialize)(this.errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPowerState)).BeginInit();
            this.pnlPowerState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdPowerStateTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPowerStateTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblOverallProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesDone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStatusIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdPowerStateTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // errors
            // 
            this.errors.Name = "errors";
            // 
            // statusIndicator
            // 
            resources.ApplyResources(this.statusIndicator, "statusIndicator");
            this.statusIndicator.Name = "statusIndicator";
            this.statusIndicator.RingAnimationDiameter = 22;
            this.statusIndicator.ShowCaption = false;
            this.statusIndicator.ShowDescription = false;
            this.statusIndicator.ShowToolTips = false;
            this.statusIndicator.StyleController = this.pnlPowerState;
            this.statusIndicator.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // pnlPowerState
            // 
            this.pnlPowerState.AllowCustomization = false;
            this.pnlPowerState.Controls.Add(this.statusIndicator);
            this.pnlPowerState.Controls.Add(this.gdPowerStateTasks);
            this.pnlPowerState.Controls.Add(this.lblMachinesActive);
            this.pnlPowerState.Controls.Add(this.lblStatus);
            this.pnlPowerState.Controls.Add(this.lblMachinesSuccess);
            this.pnlPowerState.Controls.Add(this.lblMachinesError);
            this.pnlPowerState.Controls.Add(this.lblOverallProgress);
            resources.ApplyResources(this.pnlPowerState, "pnlPowerState");
            this.pnlPowerState.Name = "pnlPowerState";
            this.pnlPowerState.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1962, 633, 250, 350);
            this.pnlPowerState.Root = this.root;
            // 
            // gdPowerStateTasks
            // 
            resources.ApplyResources(this.gdPowerStateTasks, "gdPowerStateTasks");
            this.gdPowerStateTasks.MainView = this.gvPowerStateTasks;
            this.gdPowerStateTasks.Name = "gdPowerStateTasks";
            this.gdPowerStateTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPowerStateTasks});
            // 
            // gvPowerStateTasks
            // 
            this.gvPowerStateTasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMachine,
            this.colIPAddress,
            this.colStarted,
            this.colRequestedAction,
            this.colInstallationStatus,
            this.colErrors});
            this.gvPowerStateTasks.GridControl = this.gdPowerStateTasks;
            this.gvPowerStateTasks.Name = "gvPowerStateTasks";
            this.gvPowerStateTasks.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colMachine, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colStarted, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvPowerStateTasks.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvPowerStateTasksCustomDrawCell);
            this.gvPowerStateTasks.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvPowerStateTasksCustomDrawGroupRow);
            // 
            // colMachine
            // 
            resources.ApplyResources(this.colMachine, "colMachine");
            this.colMachine.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMachine.Name = "colMachine";
            this.colMachine.OptionsColumn.AllowEdit = false;
            this.colMachine.OptionsColumn.AllowFocus = false;
            this.colMachine.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colMachine.OptionsColumn.ReadOnly = true;
            this.colMachine.OptionsColumn.ShowInCustomizationForm = false;
            this.colMachine.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.OptionsColumn.AllowEdit = false;
            this.colIPAddress.OptionsColumn.AllowFocus = false;
            this.colIPAddress.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colIPAddress.OptionsColumn.ReadOnly = true;
            this.colIPAddress.OptionsColumn.ShowInCustomizationForm = false;
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStarted
            // 
            resources.ApplyResources(this.colStarted, "colStarted");
            this.colStarted.DisplayFormat.FormatString = "G";
            this.colStarted.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colStarted.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colStarted.Name = "colStarted";
            this.colStarted.OptionsColumn.AllowEdit = false;
            this.colStarted.OptionsColumn.AllowFocus = false;
            this.colStarted.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colStarted.OptionsColumn.ReadOnly = true;
            this.colStarted.OptionsColumn.ShowInCustomizationForm = false;
            this.colStarted.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colRequestedAction
            // 
            resources.ApplyResources(this.colRequestedAction, "colRequestedAction");
            this.colRequestedAction.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colRequestedAction.Name = "colRequestedAction";
            this.colRequestedAction.OptionsColumn.AllowEdit = false;
            this.colRequestedAction.OptionsColumn.AllowFocus = false;
            this.colRequestedAction.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colRequestedAction.OptionsColumn.ReadOnly = true;
            this.colRequestedAction.OptionsColumn.ShowInCustomizationForm = false;
            this.colRequestedAction.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colInstallationStatus
            // 
            resources.ApplyResources(this.colInstallationStatus, "colInstallationStatus");
            this.colInstallationStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colInstallationStatus.Name = "colInstallationStatus";
            this.colInstallationStatus.OptionsColumn.AllowEdit = false;
            this.colInstallationStatus.OptionsColumn.AllowFocus = false;
            this.colInstallationStatus.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colInstallationStatus.OptionsColumn.ReadOnly = true;
            this.colInstallationStatus.OptionsColumn.ShowInCustomizationForm = false;
            this.colInstallationStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colErrors
            // 
            resources.ApplyResources(this.colErrors, "colErrors");
            this.colErrors.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colErrors.Name = "colErrors";
            this.colErrors.OptionsColumn.AllowEdit = false;
            this.colErrors.OptionsColumn.AllowFocus = false;
            this.colErrors.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colErrors.OptionsColumn.ReadOnly = true;
            this.colErrors.OptionsColumn.ShowInCustomizationForm = false;
            this.colErrors.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // lblMachinesActive
            // 
            resources.ApplyResources(this.lblMachinesActive, "lblMachinesActive");
            this.lblMachinesActive.Name = "lblMachinesActive";
            this.lblMachinesActive.StyleController = this.pnlPowerState;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.StyleController = this.pnlPowerState;
            // 
            // lblMachinesSuccess
            // 
            resources.ApplyResources(this.lblMachinesSuccess, "lblMachinesSuccess");
            this.lblMachinesSuccess.Name = "lblMachinesSuccess";
            this.lblMachinesSuccess.StyleController = this.pnlPowerState;
            // 
            // lblMachinesError
            // 
            resources.ApplyResources(this.lblMachinesError, "lblMachinesError");
            this.lblMachinesError.Name = "lblMachinesError";
            this.lblMachinesError.StyleController = this.pnlPowerState;
            // 
            // lblOverallProgress
            // 
            resources.ApplyResources(this.lblOverallProgress, "lblOverallProgress");
            this.lblOverallProgress.Name = "lblOverallProgress";
            this.lblOverallProgress.StyleController = this.pnlPowerState;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblOverallProgress,
            this.lcLblMachinesActive,
            this.lcLblMachinesError,
            this.lcLblMachinesDone,
            this.emptySpaceItem1,
            this.lcLblStatus,
            this.lcStatusIndicator,
            this.lcGdPowerStateTasks});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(977, 286);
            this.root.TextVisible = false;
            // 
            // lcLblOverallProgress
            // 
            this.lcLblOverallProgress.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblOverallProgress.Control = this.lblOverallProgress;
            resources.ApplyResources(this.lcLblOverallProgress, "lcLblOverallProgress");
            this.lcLblOverallProgress.Location = new System.Drawing.Point(0, 0);
            this.lcLblOverallProgress.Name = "lcLblOverallProgress";
            this.lcLblOverallProgress.Size = new System.Drawing.Size(87, 28);
            this.lcLblOverallProgress.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblOverallProgress.TextVisible = false;
            // 
            // lcLblMachinesActive
            // 
            this.lcLblMachinesActive.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMachinesActive.Control = this.lblMachinesActive;
            resources.ApplyResources(this.lcLblMachinesActive, "lcLblMachinesActive");
            this.lcLblMachinesActive.Location = new System.Drawing.Point(87, 0);
            this.lcLblMachinesActive.Name = "lcLblMachinesActive";
            this.lcLblMachinesActive.Size = new System.Drawing.Size(63, 28);
            this.lcLblMachinesActive.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesActive.TextVisible = false;
            // 
            // lcLblMachinesError
            // 
            this.lcLblMachinesError.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMachinesError.Control = this.lblMachinesError;
            resources.ApplyResources(this.lcLblMachinesError, "lcLblMachinesError");
            this.lcLblMachinesError.Location = new System.Drawing.Point(150, 0);
            this.lcLblMachinesError.Name = "lcLblMachinesError";
            this.lcLblMachinesError.Size = new System.Drawing.Size(28, 28);
            this.lcLblMachinesError.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesError.TextVisible = false;
            // 
            // lcLblMachinesDone
            // 
            this.lcLblMachinesDone.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMachinesDone.Control = this.lblMachinesSuccess;
            resources.ApplyResources(this.lcLblMachinesDone, "lcLblMachinesDone");
            this.lcLblMachinesDone.Location = new System.Drawing.Point(178, 0);
            this.lcLblMachinesDone.Name = "lcLblMachinesDone";
            this.lcLblMachinesDone.Size = new System.Drawing.Size(84, 28);
            this.lcLblMachinesDone.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesDone.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.emptySpaceItem1.Location = new System.Drawing.Point(262, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(498, 28);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcLblStatus
            // 
            this.lcLblStatus.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblStatus.Control = this.lblStatus;
            resources.ApplyResources(this.lcLblStatus, "lcLblStatus");
            this.lcLblStatus.Location = new System.Drawing.Point(760, 0);
            this.lcLblStatus.Name = "lcLblStatus";
            this.lcLblStatus.Size = new System.Drawing.Size(163, 28);
            this.lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblStatus.TextVisible = false;
            this.lcLblStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcStatusIndicator
            // 
            this.lcStatusIndicator.Control = this.statusIndicator;
            resources.ApplyResources(this.lcStatusIndicator, "lcStatusIndicator");
            this.lcStatusIndicator.Location = new System.Drawing.Point(923, 0);
            this.lcStatusIndicator.Name = "lcStatusIndicator";
            this.lcStatusIndicator.Size = new System.Drawing.Size(54, 28);
            this.lcStatusIndicator.TextSize = new System.Drawing.Size(0, 0);
            this.lcStatusIndicator.TextVisible = false;
            this.lcStatusIndicator.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcGdPowerStateTasks
            // 
            this.lcGdPowerStateTasks.Control = this.gdPowerStateTasks;
            this.lcGdPowerStateTasks.Location = new System.Drawing.Point(0, 28);
            this.lcGdPowerStateTasks.Name = "lcGdPowerStateTasks";
            this.lcGdPowerStateTasks.Size = new System.Drawing.Size(977, 258);
            this.lcGdPowerStateTasks.TextSize = new System.Drawing.Size(0, 0);
            this.lcGdPowerStateTasks.TextVisible = false;
            // 
            // uxNoItems
            // 
            resources.ApplyResources(this.uxNoItems, "uxNoItems");
            this.uxNoItems.Name = "uxNoItems";
            // 
            // PowerStateView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxNoItems);
            this.Controls.Add(this.pnlPowerState);
            this.Name = "PowerStateView";
            this.SizeChanged += new System.EventHandler(this.PowerStateViewSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPowerState)).EndInit();
            this.pnlPowerState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdPowerStateTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPowerStateTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblOverallProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesDone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStatusIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdPowerStateTasks)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Counts controllers that have been created but whose run has not yet completed; IsEmpty
        /// and the spinner both depend on it.
        /// </summary>
        private readonly ThreadSafeCounter _activeControllers = new();
        /// <summary>
        /// Rows shown in the grid, keyed by UniqueId. It is written from status-message handlers as
        /// well as the Add… methods.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, PowerStateItem> _items = new(task => task.UniqueId);
        private STLabel lblMachinesActive;
        private STLabel lblMachinesSuccess;
        private STLabel lblMachinesError;
        private STLabel lblOverallProgress;
        private RepositoryItemHyperLinkEdit errors;
        /// <summary>
        /// Started by StartStatusIndicator and stopped only when _activeControllers returns to
        /// zero.
        /// </summary>
        private CircleProgressIndicator statusIndicator;
        private STLabel lblStatus;
        private PowerStateGrid gdPowerStateTasks;
        private STGridView gvPowerStateTasks;
        private STGridColumn colMachine;
        private STGridColumn colIPAddress;
        private STGridColumn colStarted;
        private STGridColumn colRequestedAction;
        private STGridColumn colInstallationStatus;
        private STGridColumn colErrors;
        private STLayoutControl pnlPowerState;
        private STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcLblOverallProgress;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesActive;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesError;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesDone;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcStatusIndicator;
        private DevExpress.XtraLayout.LayoutControlItem lcGdPowerStateTasks;
        /// <summary>
        /// Shown over the grid by SetNoneMessageVisibility when IsEmpty, and hidden as soon as a
        /// run starts.
        /// </summary>
        private NoItemsMessageContainer uxNoItems;

        #endregion
    }
}
