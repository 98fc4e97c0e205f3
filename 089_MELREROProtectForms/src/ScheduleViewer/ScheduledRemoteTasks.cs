/*
 * Shows the scheduled tasks and the scheduler log of one managed machine, combining tasks from an
 * ST scheduler client and, on newer platforms, a Microsoft scheduler client. OnLoadAsync wires the
 * grid events, subscribes to StateEventAggregator and builds the presenter. OnShownAsync then runs
 * LoadViewAsync, which resolves the machine and creates the clients in LoadMachineAsync, after
 * which FindTasksOnTargetAsync queries both schedulers and hands the results to BatchUpdate on the
 * UI thread. Task actions send a TaskItem with a null Task to the ST client and any other TaskItem
 * to the Microsoft client, then reload. Every remote call shares the token from _cts, and the
 * Canceled flag is checked between steps so that loading stops once the form is closing.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using MELRERO.Branding;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Protect.Scheduling;
using MELRERO.Deployment.Scheduling;
using MELRERO.Protect.Forms.Properties;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using Machine = MELRERO.UI.Controllers.Machines.Machine;

#endregion

namespace MELRERO.Protect.Forms.ScheduleViewer {
	/// <summary>
	/// Represents the scheduled tasks for a remote computer.
	/// </summary>
	/// <seealso cref="ST.UI.UserControls.STForm" />
	/// <seealso cref="ST.Core.Messaging.IListener{RemoteFileFailedMessage}" />
	/// <seealso cref="ST.Core.Messaging.IListener{ShowHelpMessage}" />
	public sealed partial class ScheduledRemoteTasks : STForm, IListener<RemoteFileFailedMessage>, IListener<ShowHelpMessage> {

		#region Fields

		/// <summary>
		/// Log rows keyed by UniqueId; BatchUpdate replaces the whole content with the ST client's
		/// Logs on every reload.
		/// </summary>
		private readonly ConcurrentFastBindingList<Guid, LogItem> _logs = new(f => f.UniqueId);
		/// <summary>
		/// ST and Microsoft task rows merged into one list keyed by UniqueId; gdTasks is bound to
		/// it, and GetSelectedTasks reads the selection back through the same Guid key.
		/// </summary>
		private readonly ConcurrentFastBindingList<Guid, TaskItem> _tasks = new(f => f.UniqueId);
		/// <summary>
		/// Supplies the token passed to every remote call; Dispose sets it to null, after which the
		/// CancellationToken property returns CancellationToken.None.
		/// </summary>
		private CancellationTokenSource? _cts = new();
		/// <summary>
		/// The machine whose tasks are shown; only the internal constructor assigns it.
		/// </summary>
		private readonly Machine _machine;
		/// <summary>
		/// Created in LoadMachineAsync only when the platform is not an old scheduler platform;
		/// while it is null, FindTasksOnTargetAsync uses an empty Microsoft task list.
		/// </summary>
		private MicrosoftSchedulerClient? _msClient;
		/// <summary>
		/// Created on each successful LoadMachineAsync with the presenter's default scheduler port;
		/// clearing logs, reading logs and ST task actions all go through it.
		/// </summary>
		private STSchedulerClient? _stClient;
		private ManagedMachineDetailsItem? _machineDetails;
		/// <summary>
		/// Built in OnLoadAsync from the console configuration; it stays null if that lookup is
		/// canceled.
		/// </summary>
		private RemoteSchedulePresenter? _presenter;
		/// <summary>
		/// Keeps a second OpenLogs failure message from opening another dialog while the first is
		/// still on screen.
		/// </summary>
		private bool _showingLogsDialog;
		/// <summary>
		/// Same guard as _showingLogsDialog, for OpenTasks failures.
		/// </summary>
		private bool _showingTasksDialog;

		#endregion

		#region Constructors

		///<summary>INTERNAL DESIGN TIME USE ONLY</summary>
		public ScheduledRemoteTasks() {
			InitializeComponent();
		}

		///<summary>Initializes a new instance of the <see cref="ScheduledRemoteTasks" /> class.</summary>
		/// <param name="machine">The machine.</param>
		internal ScheduledRemoteTasks(Machine machine) {
			InitializeComponent();

			_machine = machine;

			// BeforePopup lets CmTasksOpening set the enabled state of each item before the
			// context menu appears.
			cmTasks.BeforePopup += CmTasksOpening;
		}

		#endregion

		#region Properties

		private CancellationToken CancellationToken => _cts?.Token ?? CancellationToken.None;

		#endregion

		#region Methods

		/// <summary>
		/// Updates the task view.
		/// </summary>
		public void UpdateTaskView() {
			// The detail panel only describes a single task; with zero selected tasks, or two or
			// more, every field is cleared.
			var selected = GetSelectedTasks();
			if (selected.Count == 1) {
				ShowItem(selected.First());
			}
			else {
				ClearItems();
			}
		}

		/// <summary>
		/// Handles message indicating an error with a scheduler remote file.
		/// </summary>
		/// <param name="receivedEvent">The <see cref="RemoteFileFailedMessage" /> instance containing the event data.</param>
		public async void Receive(RemoteFileFailedMessage receivedEvent) {
			receivedEvent.NotNull(nameof(receivedEvent));

			// Messages are broadcast for all machines, so any message whose machine id differs
			// from this form's machine is ignored.
			if (receivedEvent.ManagedMachine?.UniqueId != _machine.ManagedMachineId) {
				return;
			}

			// The dialog is shown only when the preference is MicrosoftOnly or the machine counts
			// as an old scheduler platform (checked here with no version). This relies on
			// OnLoadAsync having created _presenter.
			if (_presenter!.SchedulerPreference != SchedulerType.MicrosoftOnly && !RemoteSchedulePresenter.IsOldSchedulerPlatform(_machine, null)) {
				return;
			}

			await ShowMessageAsync(receivedEvent).ConfigureAwait(true);
		}

		public void Receive(ShowHelpMessage receivedEvent) {
			receivedEvent.NotNull(nameof(receivedEvent));

			HelpProviderPresenter.ShowHelp(receivedEvent.Index);
		}

		/// <summary>
		/// Stops monitoring the application state for value changes.
		/// </summary>
		public void StopListening() {
			StateEventAggregator.Unsubscribe(this);
		}

		/// <summary>
		/// Returns true only when the delete-logs button is chosen; the cancel button gives false.
		/// </summary>
		private static bool AskUserToDeleteSchedulerLogFiles(IWin32Window owner, string text) {
			var deleteLogButton = new TaskDialogButton(ButtonId.DeleteLogs, FormResources.DeleteLogs);
			var cancelButton = new TaskDialogButton(ButtonId.Cancel, FormResources.Cancel);

			var details = FormResources.DeletingTheLogs;

			var buttonClicked = TaskDialog.ShowStandardButtons(owner, FormResources.RefreshMachine, text, details, deleteLogButton, cancelButton);

			return buttonClicked == deleteLogButton.ButtonId;
		}

		/// <summary>
		/// Returns true only when the upgrade button is chosen, which makes ShowMessageAsync run
		/// the Upgrade scheduler action.
		/// </summary>
		private static bool AskUserToUpdateScheduler(IWin32Window owner, string text) {
			var updateButton = new TaskDialogButton(ButtonId.Update, FormResources.UpgradeSchedulerNow);
			var cancelButton = new TaskDialogButton(ButtonId.Cancel, FormResources.Cancel);

			var details = FormResources.UpgradingTheScheduler;

			var buttonClicked = TaskDialog.ShowStandardButtons(owner, FormResources.RefreshMachine, text, details, updateButton, cancelButton);

			return buttonClicked == updateButton.ButtonId;
		}

		/// <summary>
		/// Reached through SendAsync, so it runs on the UI thread. Tasks are replaced before
		/// UpdateTaskView so that the detail panel reflects the new rows, and
		/// ToggleUIWhileLoading(true) comes last: it re-enables the panels and closes the wait form
		/// opened by FindTasksOnTargetAsync.
		/// </summary>
		private void BatchUpdate(IReadOnlyList<TaskItem> stTasks, IReadOnlyList<TaskItem> msTasks) {
			_tasks.Replace(stTasks.Concat(msTasks));
			gdTasks.BindWithBestFit(_tasks);

			_logs.Replace(_stClient!.Logs);
			gdLogs.BindWithBestFit(_logs);

			UpdateTaskView();

			ToggleUIWhileLoading(true);
		}

		/// <summary>
		/// The logs are cleared on the ST scheduler and then tasks and logs are reloaded so that
		/// the log grid empties. Cancellation is only traced, and any other exception is not caught
		/// here.
		/// </summary>
		private async void BtnClearLogClick(object sender, ItemClickEventArgs e) {
			try {
				var dialogResults = this.ShowActionCancelQuestion(FormResources.PromptClearLogs, FormResources.ClearLogs, TaskDialogButtons.Clear);
				if (dialogResults == DialogResult.Yes) {
					using (new WaitCursor()) {
						await _stClient!.ClearLogAsync(CancellationToken).ConfigureAwait(true);
						await FindTasksOnTargetAsync().ConfigureAwait(true);
					}
				}
			}
			catch (OperationCanceledException) {
				Trace.Out().Verbose("Canceled");
			}
		}

		private void BtnHelpItemClick(object? sender, ItemClickEventArgs e) {
			// 385 is the same help id that SetResources registers for the form.
			HelpProviderPresenter.ShowHelp(385);
		}

		/// <summary>
		/// An ST task (null Task) shows its LastRun value, and a Microsoft task shows the value
		/// computed by BuildLastRuntime; either gives an empty string when no time is available.
		/// </summary>
		private static string BuildLastTimeTarget(TaskItem item) {
			if (item.Task is null) {
				return item.LastRun?.ToGeneralDateString() ?? string.Empty;
			}

			var timeDateOffset = item.Task.BuildLastRuntime();
			return timeDateOffset is null ? string.Empty : timeDateOffset.Value.ToGeneralDateString();
		}

		/// <summary>
		/// A stored NextRun takes priority for both kinds of task. Only a Microsoft task falls back
		/// to BuildNextRuntime, and an ST task without NextRun shows an empty string.
		/// </summary>
		private static string BuildNextTimeTarget(TaskItem item) {
			if (item.NextRun != null) {
				return item.NextRun.Value.ToGeneralDateString();
			}

			if (item.Task is not null) {
				var timeDateOffset = item.Task.BuildNextRuntime();
				return timeDateOffset is null ? string.Empty : timeDateOffset.Value.ToGeneralDateString();
			}

			return string.Empty;
		}

		private void ClearItems() {
			// The caption is reset because ShowItem replaces it with one that includes the
			// schedule type.
			grpSchedule.Text = FormResources.Schedule;
			txtScheduledFromMachine.Text = string.Empty;
			txtScheduledByUser.Text = string.Empty;
			txtUserRunAs.Text = string.Empty;
			txtWorkingDirectory.Text = string.Empty;
			txtCommand.Text = string.Empty;
			txtTaskId.Text = string.Empty;
			txtTaskName.Text = string.Empty;
			txtParameters.Text = string.Empty;
			txtConfiguration.Text = string.Empty;
			txtNextTimeTarget.Text = string.Empty;
			txtLastTimeTarget.Text = string.Empty;
		}

		private void CmTasksOpening(object sender, CancelEventArgs e) {
			var selected = GetSelectedTasks();
			// With nothing selected, the items keep whatever state they had the last time the menu
			// opened.
			if (selected.Count == 0) {
				return;
			}

			// Run Now and Reschedule require every selected task to be a patch deployment. For
			// example, selecting one patch task and one other task disables both.
			var isPatch = selected.All(s => s.IsPatchDeployment);

			miTasksDelete.Enabled = true;
			miTasksRunNow.Enabled = isPatch;
			miTasksReschedule.Enabled = isPatch;
			miTasksCopy.Enabled = ViewExtensions.IsDebugMode;
			miTasksCopy.SetVisibility(ViewExtensions.IsDebugMode);
		}

		/// <summary>
		/// Tasks are deleted one at a time and each is routed by whether Task is null. A
		/// cancellation partway through keeps the deletions already made, skips the reload and is
		/// only traced.
		/// </summary>
		private async Task DeleteTasksAsync(IReadOnlyCollection<TaskItem> selected) {
			try {
				using (new WaitCursor()) {
					foreach (var selectedItem in selected) {
						if (selectedItem.Task is null) {
							await _stClient!.DeleteTaskAsync(selectedItem.TaskId, CancellationToken).ConfigureAwait(true);
						}
						else {
							await _msClient!.DeleteTaskAsync(selectedItem.TaskId, CancellationToken).ConfigureAwait(true);
						}
					}

					await FindTasksOnTargetAsync().ConfigureAwait(true);
				}
			}
			catch (OperationCanceledException) {
				Trace.Out().Verbose("Canceled");
			}
		}

		private async Task FindTasksOnTargetAsync() {
			// Skips the query once the form is canceled, so no wait form is shown.
			if (Canceled) {
				return;
			}

			ToggleUIWhileLoading(false);

			// ConfigureAwait(false) lets the code after this await run off the UI thread, which is
			// why the grid update below goes through SendAsync and not a direct call.
			var stTasks = await _stClient!.FindTasksAsync(CancellationToken).ConfigureAwait(false);

			Trace.Out().Verbose("Found '{0}' tasks on '{1}' from the ST scheduler", stTasks.Count, _machine.MachineName);

			IReadOnlyList<TaskItem> msTasks;
			if (_msClient is not null) {
				if (Canceled) {
					return;
				}

				msTasks = await _msClient.FindTasksAsync(CancellationToken).ConfigureAwait(false);

				Trace.Out().Verbose("Found '{0}' tasks on '{1}' from the MS scheduler", msTasks.Count, _machine.MachineName);
			}
			else {
				msTasks = Array.Empty<TaskItem>();
			}

			// Marshals BatchUpdate back to the UI thread with both result lists; the ST results
			// always come first in the merged list.
			await SendAsync(() => BatchUpdate(stTasks, msTasks)).ConfigureAwait(true);
		}

		private IReadOnlyCollection<TaskItem> GetSelectedTasks() {
			return gdTasks.GetSelectedEntities<Guid, TaskItem>();
		}

		private void GvTasksSelectionChanged(object sender, EventArgs e) {
			UpdateTaskView();
		}

		/// <summary>
		/// Three checks must pass in order: the machine's details still exist, the machine resolves
		/// on the network, and its power state is neither ShutDown nor Unknown. Each failure shows
		/// an error (unless canceled meanwhile) and returns false, which makes LoadViewAsync close
		/// the form.
		/// </summary>
		private async Task<bool> LoadMachineAsync() {
			if (Canceled) {
				return false;
			}

			try {
				// Find the machine's IP address.
				var details = await MachineController.FindDetailsAsync(_machine.ManagedMachineId, CancellationToken).ConfigureAwait(true);
				if (details is null) {
					if (Canceled) {
						return false;
					}

					var text = string.Format(CultureInfo.CurrentCulture, FormResources.MachineNoLongerExists_2, _machine.MachineName, _machine.ManagedMachineId);
					Trace.Out().Warning(text);
					this.ShowError(text, Text);
					return false;
				}

				var results = await _machine.ResolveAsync(CancellationToken).ConfigureAwait(true);
				if (results.ResolvedMachines.Count == 0) {
					if (Canceled) {
						return false;
					}

					var text = string.Format(CultureInfo.CurrentCulture, FormResources.MachineNotOnline_1, _machine.MachineName);
					Trace.Out().Warning(text);
					this.ShowError(text, Text);
					return false;
				}

				// Only the first resolved machine is used when several are returned.
				var machine = results.ResolvedMachines[0];
				if (machine.PowerStatusValue is Data.Protect.PowerStatus.PowerState.ShutDown or Data.Protect.PowerStatus.PowerState.Unknown) {
					if (Canceled) {
						return false;
					}

					var text = string.Format(CultureInfo.CurrentCulture, FormResources.MachineMustBeOnlineForScheduledTasks_1, _machine.MachineName);
					Trace.Out().Warning(text);
					this.ShowError(text, Text);
					return false;
				}

				_machineDetails = new ManagedMachineDetailsItem(details, machine.IPAddress);

				// The resolved IP address, as a string, is the host name that both scheduler
				// clients connect to.
				var resolvedMachineName = machine.Machine.IPAddress.ToString();

				if (Canceled) {
					return false;
				}

				var credential = await CredentialController.Create().FindMachineCredentialAsync(_machineDetails.Id, CancellationToken).ConfigureAwait(true);

				if (Canceled) {
					return false;
				}

				// Unlike the check in Receive, this call passes the platform version of the
				// resolved machine.
				if (!RemoteSchedulePresenter.IsOldSchedulerPlatform(_machine,machine.Machine.Platform?.Version)) {
					_msClient = new MicrosoftSchedulerClient(_machineDetails, resolvedMachineName, credential);
				}

				_stClient = new STSchedulerClient(_machineDetails, resolvedMachineName, _presenter!.DefaultSchedulerPort, credential, StateEventAggregator.Default);

				return true;
			}
			catch (OperationCanceledException) {
				// A canceled load returns false, so LoadViewAsync closes the form.
				return false;
			}
		}

		private Task LoadSchedulerByMethodAsync(SchedulerAction method) {
			// The install, uninstall or upgrade dialog runs first with the current ST client, and
			// the whole view (machine and clients included) is then reloaded.
			_presenter!.ShowLoadSchedulerDialog(this, _stClient!, method);

			ToggleUIWhileLoading(false);

			return LoadViewAsync();
		}

		private async Task LoadViewAsync() {
			// On success tasks are fetched; on any failure the form is marked canceled and closed.
			var result = await LoadMachineAsync().ConfigureAwait(true);
			if (result) {
				await FindTasksOnTargetAsync().ConfigureAwait(true);
				return;
			}

			SetCanceled();
			Close();
		}

		private async void MiMachinesRefreshClick(object sender, ItemClickEventArgs e) {
			// A full reload that resolves the machine again and recreates the scheduler clients.
			await LoadViewAsync().ConfigureAwait(true);
		}

		private async void MiMachinesSchedulerInstallClick(object sender, ItemClickEventArgs e) {
			await LoadSchedulerByMethodAsync(SchedulerAction.Install).ConfigureAwait(true);
		}

		private async void MiMachinesSchedulerUninstallClick(object sender, ItemClickEventArgs e) {
			await LoadSchedulerByMethodAsync(SchedulerAction.Uninstall).ConfigureAwait(true);
		}

		private async void MiTasksCopyClick(object sender, ItemClickEventArgs e) {
			var selected = GetSelectedTasks();

			var dialogResults = this.ShowActionCancelQuestion(FormResources.PromptCopyTask, FormResources.DuplicateTask, TaskDialogButtons.Duplicate);
			if (dialogResults == DialogResult.Yes) {
				// Only the first selected task is copied, even when several are selected.
				var task = selected.First();
				if (task.Task is null) {
					// An ST task is copied with a schedule rebuilt from the task's XML.
					var schedule = RemoteSchedulePresenter.FromXml(task);
					await _stClient!.CopyTasksAsync(task, schedule, CancellationToken).ConfigureAwait(true);
				}
				else {
					// ConfigureAwait(true) here keeps the following lines on the UI thread.
					var item = await ScheduledTaskItem.CreateAsync(task.Task, StateEventAggregator.Default, CancellationToken).ConfigureAwait(true);
					// The copy is named after the task description followed by a hyphen and the
					// localized copy suffix.
					var name = string.Format(CultureInfo.CurrentCulture, "{0}-{1}", task.Task.Description, FormResources.TaskCopySuffix);
					var copy = await item.CreateCopyAsync(task.Task.ScheduledOperation, name, StateEventAggregator.Default, CancellationToken).ConfigureAwait(true);

					// Clear the ID.
					copy.ScheduledTaskDto!.Id = null;
					
					// The Id was cleared above so that the copy is not sent with the source task's
					// id.
					await _msClient!.AddOrUpdateTaskAsync(copy.ScheduledTaskDto, CancellationToken).ConfigureAwait(true);
				}

				await FindTasksOnTargetAsync().ConfigureAwait(true);
			}
		}

		private async void MiTasksDeleteClick(object sender, ItemClickEventArgs e) {
			var selected = GetSelectedTasks();

			var dialogResults = this.ShowDeleteQuestion(FormResources.PromptDeleteTasks, FormResources.DeleteTask);
			if (dialogResults == DialogResult.Yes) {
				await DeleteTasksAsync(selected).ConfigureAwait(true);
				// DeleteTasksAsync has already reloaded the tasks; this click adds a full
				// LoadViewAsync on top of that.
				btnRefresh.PerformClick();
			}
		}

		private void MiTasksRescheduleClick(object sender, ItemClickEventArgs e) {
			// The reschedule dialog receives both clients so it can route each selected task
			// itself; the view is refreshed after it closes whatever the outcome.
			using (var form = new RescheduleForm(GetSelectedTasks(), _stClient!, _msClient!)) {
				form.ShowDialog(this);
				form.Close();
			}

			btnRefresh.PerformClick();
		}

		private async void MiTasksRunNowClick(object sender, ItemClickEventArgs e) {
			var selected = GetSelectedTasks();

			var dialogResults = this.ShowActionCancelQuestion(FormResources.PromptRunTask, FormResources.RunNow, TaskDialogButtons.Run);
			if (dialogResults == DialogResult.Yes) {
				await RunTasksAsync(selected).ConfigureAwait(true);
				btnRefresh.PerformClick();
			}
		}

		/// <summary>
		/// Tasks are started one at a time and routed as in DeleteTasksAsync. This method has no
		/// OperationCanceledException handler, so a cancellation surfaces in MiTasksRunNowClick.
		/// </summary>
		private async Task RunTasksAsync(IReadOnlyCollection<TaskItem> selected) {
			using (new WaitCursor()) {
				foreach (var task in selected) {
					if (task.Task is null) {
						// ST scheduler.
						await _stClient!.RunTaskAsync(task.TaskId, CancellationToken).ConfigureAwait(true);
					}
					else {
						// Microsoft scheduler.
						await _msClient!.RunTaskAsync(task.TaskId, CancellationToken).ConfigureAwait(true);
					}
				}

				await FindTasksOnTargetAsync().ConfigureAwait(true);
			}
		}

		private void SetColumnFieldNames() {
			// Columns are bound by property name here, called from SetResources; renaming a
			// property in TaskItem or LogItem therefore stays in step through nameof.
			colSource.FieldName = nameof(TaskItem.Source);
			colMachine.FieldName = nameof(TaskItem.MachineName);
			colDomain.FieldName = nameof(TaskItem.Domain);
			colTaskName.FieldName = nameof(TaskItem.TaskName);
			colNextTime.FieldName = nameof(TaskItem.NextTimeLocal);
			colComment.FieldName = nameof(TaskItem.Comment);
			coLastTime.FieldName = nameof(TaskItem.LastTimeLocal);
			colConsole.FieldName = nameof(TaskItem.Console);

			colTask.FieldName = nameof(LogItem.Job);
			colTaskId.FieldName = nameof(LogItem.Id);
			colTaskSchedule.FieldName = nameof(LogItem.Schedule);
			colTaskRunTime.FieldName = nameof(LogItem.Runtime);
			colTaskStatus.FieldName = nameof(LogItem.Status);
			colTaskConsole.FieldName = nameof(LogItem.Console);
			colTaskCreator.FieldName = nameof(LogItem.Creator);
			colTaskRanAs.FieldName = nameof(LogItem.RanAs);
			colTaskCommand.FieldName = nameof(LogItem.Command);
		}

		private void SetTasksMenuStateAndShow() {
			var selected = GetSelectedTasks();
			// The popup opens at the mouse position only when at least one task is selected;
			// CmTasksOpening sets the item states as it opens.
			if (selected.Count > 0) {
				cmTasks.ShowPopup(MousePosition);
			}
		}

		private void ShowItem(TaskItem item) {
			txtScheduledFromMachine.Text = item.Console;
			txtScheduledByUser.Text = item.Creator;
			txtUserRunAs.Text = item.UserAccountForExecution;
			txtWorkingDirectory.Text = item.WorkingDirectory;
			txtCommand.Text = item.Command;
			txtTaskId.Text = item.TaskId;
			txtTaskName.Text = item.TaskName;
			txtParameters.Text = item.CommandParameters;
			txtNextTimeTarget.Text = BuildNextTimeTarget(item);
			txtLastTimeTarget.Text = BuildLastTimeTarget(item);

			// The schedule group caption includes the task's schedule type, and ClearItems resets
			// it.
			grpSchedule.Text = string.Format(CultureInfo.CurrentCulture, FormResources.PrefixScheduleType_1, item.ScheduleType);

			// Now and Once tasks both show the fixed Once text; every other run type is described
			// by ScheduleStringFormatter.
			if (item.ScheduleTypeValue is STScheduleRunType.Now or STScheduleRunType.Once) {
				txtConfiguration.Text = FormResources.Once;
			}
			else {
				txtConfiguration.Text = ScheduleStringFormatter.Format(item);
			}
		}

		private async Task ShowMessageAsync(RemoteFileFailedMessage receivedEvent) {
			var name = string.Format(CultureInfo.CurrentCulture, FormResources.SchedulerTasksUnreadable_1, receivedEvent.ManagedMachine!.Name);

			switch (receivedEvent.FailureType) {
				case FailureType.OpenTasks: {
					if (_showingTasksDialog) {
						return;
					}

					_showingTasksDialog = true;
					// The format places the machine line first, then a line break, then the
					// failure message.
					var text = string.Format(CultureInfo.CurrentCulture, "{0}{2}{1}", name, receivedEvent.Message, Environment.NewLine);
					if (AskUserToUpdateScheduler(this, text)) {
						// Upgrading reloads the whole view through LoadSchedulerByMethodAsync
						// before the guard flag is cleared.
						await LoadSchedulerByMethodAsync(SchedulerAction.Upgrade).ConfigureAwait(true);
					}

					_showingTasksDialog = false;
					break;
				}
				case FailureType.OpenLogs: {
					if (_showingLogsDialog) {
						return;
					}

					_showingLogsDialog = true;
					var text = string.Format(CultureInfo.CurrentCulture, "{0}{2}{1}", name, receivedEvent.Message, Environment.NewLine);
					if (AskUserToDeleteSchedulerLogFiles(this, text)) {
						// Only the log files are cleared here; the view is not reloaded.
						await _stClient!.ClearLogAsync(CancellationToken).ConfigureAwait(true);
					}

					_showingLogsDialog = false;
					break;
				}
				default: {
					// Other failure types show the message as a plain error with no follow-up
					// action.
					this.ShowError(receivedEvent.Message, Text);
					break;
				}
			}
		}

		private void TasksKeyDown(object sender, KeyEventArgs e) {
			// F5 in the task grid behaves like the Refresh button.
			if (e.KeyCode == Keys.F5) {
				btnRefresh.PerformClick();
			}
		}

		private void TasksKeyUp(object sender, KeyEventArgs e) {
			// The Apps (context menu) key opens the same menu as a right click.
			if (e.KeyData == Keys.Apps) {
				SetTasksMenuStateAndShow();
			}
		}

		private void TasksMouseUp(object? sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				SetTasksMenuStateAndShow();
			}
		}

		#endregion

		#region Overrides

		/// <inheritdoc />
		protected override void Dispose(bool disposing) {
			// Canceling first makes pending loads stop at their next Canceled check. Listening
			// stops before the handles go away, and any wait form still open is closed directly
			// because ToggleUIWhileLoading does nothing once canceled.
			SetCanceled();
			StopListening();

			SplashScreenManager.CloseForm(false);

			if (disposing) {
				_cts?.Dispose();
				_cts = null;
			}

			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		/// <inheritdoc />
		protected override void LoadLayout() {
			// Default appearance and column values are applied before each saved layout, so a
			// stored layout overrides the defaults.
			gdTasks.SetDefaultAppearance();
			gdTasks.SetDefaultColumnValues();
			gdTasks.LoadLayout(LayoutConfigurationStore.RemoteTaskSchedulerTasks);

			gdLogs.SetDefaultAppearance();
			gdLogs.SetDefaultColumnValues();
			gdLogs.LoadLayout(LayoutConfigurationStore.RemoteTaskSchedulerLog);

			pnlTasks.LoadLayout(LayoutConfigurationStore.RemoteTasks);
		}

		/// <inheritdoc />
		protected override async Task OnLoadAsync() {
			// Grid handlers are attached here, not in the designer, and messages are received only
			// after Subscribe.
			gvTasks.MouseUp += TasksMouseUp;
			gvTasks.KeyUp += TasksKeyUp;
			gvTasks.KeyDown += TasksKeyDown;
			gvTasks.SelectionChanged += GvTasksSelectionChanged;

			StateEventAggregator.Subscribe(this);

			try {
				// The console configuration supplies the scheduler preference and default port
				// used later through _presenter.
				var consoleConfiguration = await ConsoleController.SelectConsoleConfigurationAsync(CancellationToken).ConfigureAwait(true);
				_presenter = new RemoteSchedulePresenter(consoleConfiguration);
			}
			catch (OperationCanceledException) {
				Trace.Out().Verbose("Canceled");
			}
		}

		/// <inheritdoc />
		protected override Task OnShownAsync() => LoadViewAsync();

		/// <inheritdoc />
		protected override void SaveLayout() {
			gdTasks.SaveLayout();
			gdLogs.SaveLayout();
			pnlTasks.SaveLayout();
		}

		/// <inheritdoc />
		protected override void SetResources() {
			// Also runs SetColumnFieldNames, so the grid column bindings are set up together with
			// the captions.
			SetIcon(SvgImages.Calendar);

			btnHelp.SetImage(SvgImages.Help);

			SetHelpId(385);

			lcTasks.Text = string.Format(CultureInfo.CurrentCulture, FormResources.SchedulerTasks_1, Branded.ProductBrand);
			lcLog.Text = string.Format(CultureInfo.CurrentCulture, FormResources.SchedulerLog_1, Branded.ProductBrand);

			// The window title names the machine that the form was opened for.
			Text = string.Format(CultureInfo.CurrentCulture, FormResources.ScheduledTasksFor_1, _machine.MachineName);

			SetColumnFieldNames();
		}

		/// <inheritdoc />
		protected override void ToggleUIWhileLoading(bool enabled) {
			// Once canceled, neither the panels nor the wait form change any more; Dispose closes
			// the wait form itself.
			if (Canceled) {
				return;
			}

			// Both the task panel and the toolbar are disabled while loading, which blocks new
			// actions until BatchUpdate re-enables them.
			pnlTasks.Enabled = tsMachines.Enabled = enabled;

			if (enabled) {
				SplashScreenManager.CloseForm(false);
			}
			else {
				// The wait form locks the parent form and shows a caption, a description and a
				// progress indicator while tasks are retrieved.
				SplashScreenManager.ShowForm(this, typeof(BasicWaitForm), false, false, false, ParentFormState.Locked);
				SplashScreenManager.Default.SetWaitFormCaption(FormResources.RetrievingRemoteTasks);
				SplashScreenManager.Default.SetWaitFormDescription(FormResources.ThisMayTakeAFewMinutes);
				SplashScreenManager.Default.SendCommand(WaitFormCommand.ProgressIndicator, null);
			}
		}
		#endregion
	}
}
