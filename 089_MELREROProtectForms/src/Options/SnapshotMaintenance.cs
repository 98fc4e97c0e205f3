/*
 * Shows the scheduled snapshot maintenance tasks in a grid, with toolbar buttons to add, edit,
 * delete, run now and open help. OnLoadAsync disables the action buttons, attaches the handlers
 * and then calls LoadExistingTasksAsync. That method enables Add from a virtual infrastructure
 * lookup, binds the task list to the grid and recomputes the selection-based buttons. Add and Edit
 * first ask the shared credential presenter for a scheduler credential, then open
 * EditScheduledSnapshotMaintenance with a schedule model and a settings object. Unless that dialog
 * is cancelled, they save through VirtualSnapshotMaintenanceController and reload the grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Administration.Maintenance;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
namespace MELRERO.Protect.Forms.Options
{
   public sealed partial class SnapshotMaintenance : OptionsPageBase
   {
      /// <summary>
      /// One presenter is created with the page and shared by the Add and Edit handlers for their
      /// credential check.
      /// </summary>
      private readonly MELRERO.Protect.Forms.Credentials.CredentialPresenter _credentialPresenter = MELRERO.Protect.Forms.Credentials.CredentialPresenter.Create();
      public SnapshotMaintenance()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// Default appearance and column values are set first, so the stored layout is applied over
      /// them.
      /// </summary>
      protected override void LoadLayout()
      {
         this.gdSnapshotMaintenance.SetDefaultAppearance();
         this.gdSnapshotMaintenance.SetDefaultColumnValues();
         this.gdSnapshotMaintenance.LoadLayout(LayoutConfigurationStore.SnapshotMaintenance);
      }

      /// <summary>
      /// In design mode this returns a completed task without attaching handlers or calling any
      /// controller. Otherwise the returned task is the initial grid load.
      /// </summary>
      protected override Task OnLoadAsync()
      {
         if (this.IsActuallyDesignMode())
         {
            return Task.CompletedTask;
         }

         // Add stays disabled until the infrastructure lookup in LoadExistingTasksAsync. The other
         // three stay disabled until UpdateButtonStates sees a selection.
         this.btnAdd.Enabled = false;
         this.btnEdit.Enabled = false;
         this.btnDelete.Enabled = false;
         this.btnRunNow.Enabled = false;
         this.btnAdd.ItemClick += this.BtnAddItemClick;
         this.btnEdit.ItemClick += this.BtnEditItemClick;
         this.btnDelete.ItemClick += this.BtnDeleteItemClick;
         this.btnRunNow.ItemClick += this.BtnRunNowItemClick;
         this.btnHelp.ItemClick += this.BtnHelpItemClick;
         this.gdSnapshotMaintenance.MouseDoubleClick += this.GdSnapshotMaintenanceMouseDoubleClick;
         this.gvSnapshotMaintenance.SelectionChanged += this.GvSnapshotMaintenanceSelectionChanged;

         return this.LoadExistingTasksAsync();
      }

      protected override void SaveLayout()
      {
         this.gdSnapshotMaintenance.SaveLayout();
      }

      protected override void SetResources()
      {
         this.lblInstruction.SetText(string.Format(System.Globalization.CultureInfo.CurrentCulture, MELRERO.Protect.Forms.FormResources.EditSnapshotMaintenanceTasksInstruction_1, MELRERO.Branding.Branded.ProductNameUnlicensedWithoutBrand));
         this.btnHelp.SetImage(SvgImages.Help);
         this.btnAdd.SetImage(SvgImages.Plus);
         this.btnEdit.SetImage(SvgImages.Edit);
         this.btnDelete.SetImage(SvgImages.Delete);
         this.btnRunNow.SetImage(SvgImages.Play);

         // Each grid column is bound with nameof on a SnapshotMaintenanceTaskItem property, so
         // renaming one of those properties keeps its column bound.
         this.colAuthor.FieldName = nameof(SnapshotMaintenanceTaskItem.Author);
         this.colServer.FieldName = nameof(SnapshotMaintenanceTaskItem.Server);
         this.colRecurrence.FieldName = nameof(SnapshotMaintenanceTaskItem.Recurrence);
         this.colNextRunTime.FieldName = nameof(SnapshotMaintenanceTaskItem.NextRuntime);
         this.colLastRuntime.FieldName = nameof(SnapshotMaintenanceTaskItem.LastRuntime);
         this.colMaxSnapshots.FieldName = nameof(SnapshotMaintenanceTaskItem.MaxSnapshotsToKeep);
         this.colMaxSnapshotAge.FieldName = nameof(SnapshotMaintenanceTaskItem.MaxSnapshotAgeInDays);
      }

      private async void BtnAddItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // A null credential ends the add before any dialog opens, and nothing is saved.
         var credential = await this._credentialPresenter.CheckConsoleSchedulerCredentialAndScheduleAsync(this, false, FormResources.ScheduledSnapshotMaintenanceNeedsCredential, false, System.Threading.CancellationToken.None).ConfigureAwait(true);
         if (credential is null)
         {
            return;
         }

         var model = await MELRERO.Protect.Forms.Workflow.AssignScheduleState.CreateAsync(FormResources.NewScheduledSnapshotMaintenance).ConfigureAwait(true);
         model.AllowHourlyScheduling = true;
         // The dialog receives this settings object, and the same object is read afterwards for
         // the server name and the saved task.
         var settings = new SnapshotMaintenanceDto();

         using (var editor = new EditScheduledSnapshotMaintenance(model, settings))
         {
            editor.ShowDialog(this);
         }

         // Only Cancel stops here. Any other dialog result goes on to save.
         if (model.Result == DialogResult.Cancel)
         {
            return;
         }

         // The schedule is tagged as the retention manager operation, and its description takes
         // the server name entered in the dialog.
         model.Item.Operation = MELRERO.Services.Interfaces.Console.Scheduler.ScheduledOperationDto.VirtualSnapshotRetentionManager;
         model.Item.ScheduledTaskDto.Description = settings.ServerName;

         // The new task takes its credential id from the schedule and wraps its single settings
         // object in a one-element array.
         var task = new SnapshotMaintenanceAndScheduleDto
         {
            ScheduledTaskDto = model.Item.ScheduledTaskDto,
            Task = new SnapshotMaintenanceTaskDto { CredentialEntityId = model.Item.ScheduledTaskDto.CredentialEntityId, Tasks = new[] { settings } }
         };

         await VirtualSnapshotMaintenanceController.AddOrUpdateAsync(new[] { task }).ConfigureAwait(true);
         // Reloading also refreshes the button states for the new selection.
         await this.LoadExistingTasksAsync().ConfigureAwait(true);
      }

      private async void BtnDeleteItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // Every selected row is deleted by its UniqueId, but only after the user answers Yes. An
         // empty selection returns without asking.
         var selected = this.gdSnapshotMaintenance.GetSelectedEntities<string, MELRERO.UI.Controllers.Configuration.SnapshotMaintenanceTaskItem>();
         if (selected.Count == 0)
         {
            return;
         }

         if (STMessageBox.ShowDeleteQuestion(this.FindForm(), FormResources.PromptDeleteSnapshotMaintenance, FormResources.Delete) == DialogResult.Yes)
         {
            await VirtualSnapshotMaintenanceController.RemoveSnapshotTasksAsync(selected.Select(t => t.UniqueId).ToArray()).ConfigureAwait(true);
            await this.LoadExistingTasksAsync().ConfigureAwait(true);
         }
      }

      private async void BtnEditItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // Only the first selected row is edited. The button is enabled only when exactly one row
         // is selected.
         var selected = this.gdSnapshotMaintenance.GetSelectedEntities<string, MELRERO.UI.Controllers.Configuration.SnapshotMaintenanceTaskItem>().FirstOrDefault();
         if (selected != null)
         {
            var credential = await this._credentialPresenter.CheckConsoleSchedulerCredentialAndScheduleAsync(this, false, FormResources.ScheduledSnapshotMaintenanceNeedsCredential, false, System.Threading.CancellationToken.None).ConfigureAwait(true);
            if (credential is null)
            {
               return;
            }

            var title = string.Format(System.Globalization.CultureInfo.CurrentCulture, MELRERO.Protect.Forms.FormResources.EditScheduledSnapshotMaintenance_1, selected.Server);

            // The schedule editor state is rebuilt from the selected row's stored schedule, and
            // the title names its server.
            var item = await MELRERO.UI.Controllers.Scheduling.ScheduledTaskItem.CreateAsync(selected.Schedule, StateEventAggregator.Default).ConfigureAwait(true);

            var model = new MELRERO.Protect.Forms.Workflow.AssignScheduleState(item, title) { AllowHourlyScheduling = true };

            // The dialog edits the selected row's own Settings object, not a new one.
            var settings = selected.Settings;
            using (var options = new EditScheduledSnapshotMaintenance(model, settings))
            {
               options.ShowDialog(this);
            }

            if (model.Result == DialogResult.Cancel)
            {
               return;
            }

            model.Item.Operation = MELRERO.Services.Interfaces.Console.Scheduler.ScheduledOperationDto.VirtualSnapshotRetentionManager;
            model.Item.ScheduledTaskDto.Description = settings.ServerName;

            if (model.Result != DialogResult.Cancel)
            {
               // The selected row's Source record is what is passed to the controller for saving.
               await VirtualSnapshotMaintenanceController.AddOrUpdateAsync(new[] { selected.Source }).ConfigureAwait(true);
               await this.LoadExistingTasksAsync().ConfigureAwait(true);
            }
         }
      }

      private void BtnHelpItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         HelpController.ShowHelp(459);
      }

      /// <summary>
      /// Runs every selected task by its UniqueId. A critical exception is rethrown. Any other
      /// exception is published as a DelegatedExceptionMessage and returns before the completion
      /// notice, which is shown only after a successful call.
      /// </summary>
      private async void BtnRunNowItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         var selected = this.gdSnapshotMaintenance.GetSelectedEntities<string, MELRERO.UI.Controllers.Configuration.SnapshotMaintenanceTaskItem>();
         if (selected.Count == 0)
         {
            return;
         }

         try
         {
            await VirtualSnapshotMaintenanceController.RunNowAsync(selected.Select(t => t.UniqueId).ToArray()).ConfigureAwait(true);
         }
         catch (Exception ex)
         {
            if (ex.IsCritical())
            {
               throw;
            }

            StateEventAggregator.Publish(new MELRERO.BusinessObjects.DelegatedExceptionMessage(ex));
            return;
         }

         StateEventAggregator.Publish(new Notification(FormResources.SnaptshotMaintenanceWillCompleteInBackground, FormResources.SnapshotMaintenance, MELRERO.UI.UserControls.SvgImages.ClockDelete));
      }

      /// <summary>
      /// A double-click edits only when the grid reports a double-clickable spot, the left button
      /// was used and Edit is enabled, meaning exactly one row is selected.
      /// </summary>
      private void GdSnapshotMaintenanceMouseDoubleClick(object sender, MouseEventArgs e)
      {
         if (!this.gdSnapshotMaintenance.IsDoubleClickable(e))
         {
            return;
         }

         if (e.Button == MouseButtons.Left && this.btnEdit.Enabled)
         {
            this.btnEdit.PerformClick();
         }
      }

      private void GvSnapshotMaintenanceSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
      {
         this.UpdateButtonStates();
      }

      private async Task LoadExistingTasksAsync()
      {
         // When pi is null, the lifted comparison null > 0 is false, so Add is disabled. With 0
         // connectable endpoints it is also disabled, and with 2 it is enabled.
         var pi = await VirtualServerController.FindVirtualInfrastructureAsync(System.Threading.CancellationToken.None).ConfigureAwait(true);
         this.btnAdd.Enabled = pi?.ConnectableEndPointCount > 0;
         var tasks = await VirtualSnapshotMaintenanceController.FindSnapshotMaintenanceTasksAsync(StateEventAggregator.Default).ConfigureAwait(true);
         this.gdSnapshotMaintenance.BindWithBestFit(tasks.ToBindingList<string, SnapshotMaintenanceTaskItem>());
         this.UpdateButtonStates();
      }

      /// <summary>
      /// Add is left untouched here. With 0 rows selected, Edit, Delete and Run now are disabled.
      /// With 1 row all three are enabled. With 3 rows Delete and Run now are enabled and Edit is
      /// disabled.
      /// </summary>
      private void UpdateButtonStates()
      {
         var selected = this.gdSnapshotMaintenance.GetSelectedEntities<string, MELRERO.UI.Controllers.Configuration.SnapshotMaintenanceTaskItem>();
         this.btnEdit.Enabled = selected.Count == 1;
         this.btnDelete.Enabled = this.btnRunNow.Enabled = selected.Count > 0;
      }

      protected override void Dispose(bool disposing)
      {
         // The grid layout is saved whether disposing is true or false, before the components are
         // released.
         this.gdSnapshotMaintenance.SaveLayout();
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
