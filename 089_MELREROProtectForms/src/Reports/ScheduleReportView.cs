/*
 * Edits one scheduled report task: the chosen report, its filters, the schedule and the email
 * delivery settings. Two DTOs hold the form's state. _scheduledReport carries the report settings
 * and _schedule carries the timing, and each is either taken from an existing task item or created
 * fresh. OnLoadAsync fills the controls that need no server data through LoadViewState.
 * OnShownAsync then loads domains, patch groups, machine groups and recipients concurrently.
 * Saving validates the input, checks the scheduler credential, copies every control back into the
 * two DTOs and hands them to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

using MELRERO.Console.Client.Scheduler;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.Protect.Forms.Email;
using MELRERO.ReportEngine;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Reports
{
    public sealed partial class ScheduleReportView : STForm
    {
        /// <summary>
        /// The Save* methods change these in place rather than replacing them. They stay null when
        /// the form is built by the designer, because both constructors return before assigning
        /// them.
        /// </summary>
        private readonly ScheduledTaskDto _schedule;
        private readonly ScheduledReportDto _scheduledReport;
        /// <summary>
        /// Used only for its report list in SetReports; the other presenter calls in this class are
        /// static.
        /// </summary>
        private readonly ScheduleReportViewPresenter _presenter = new ScheduleReportViewPresenter();


        public ScheduleReportView()
        {
            InitializeComponent();

            // The designer runs the constructor too, so runtime-only setup stops here and the DTO
            // fields are left unassigned.
            if (IsActuallyDesignMode())
                return;

            _scheduledReport = ScheduleReportViewPresenter.Create(null);
            // A new task starts as a one-off run with Sunday preselected, authored by the default
            // scheduling user.
            _schedule = new ScheduledTaskDto
            {
                Author = SchedulingUser.FindDefaultUserName(false),
                IntervalType = IntervalTypeDto.Once,
                DaysOfWeek = DaysOfWeekDto.Sunday
            };
        }

        public ScheduleReportView(ScheduledTaskItem scheduledTaskItem)
        {
            // Checked before the designer code runs, so a null item fails before any controls are
            // created.
            Argument.NotNull(scheduledTaskItem, nameof(scheduledTaskItem));

            InitializeComponent();

            if (IsActuallyDesignMode())
                return;

            // The task arguments are cast directly, so arguments of any other type throw here
            // instead of yielding null.
            _scheduledReport = ScheduleReportViewPresenter.Create((ScheduledReportDto)scheduledTaskItem.TaskArguments);
            _schedule = scheduledTaskItem.ScheduledTaskDto;
        }

        private ExportTypeItem SelectedExportFormat
        {
            // A direct cast, unlike SelectedReport, so an item of any other type throws rather
            // than giving null.
            get => (ExportTypeItem)cmbExportFormat.SelectedItem;
        }

        private ScheduledReportDefinitionItem SelectedReport
        {
            // Yields null when nothing is selected or the item is not a report definition;
            // SetCurrentReportView treats null as "no filters available".
            get => cmbReports.SelectedItem as ScheduledReportDefinitionItem;
        }

        protected override string GetSaveValidationCaption()
        {
            return FormResources.Schedule;
        }

        /// <summary>
        /// Runs synchronously even though it returns a task. Event wiring and LoadViewState happen
        /// here, and server-backed lists wait for OnShownAsync.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            txtReportDescription.ApplyReadOnlyStyle();
            uxRecipients.ButtonPanelVisible = false;
            navScheduledReport.SelectedTabPageIndex = 0;
            navFilters.SelectedTabPageIndex = 0;

            uxRecipients.NewContactClick += UxRecipientsNewContactClick;
            uxRecipients.NewGroupClick += UxRecipientsNewGroupClick;
            uxRecipients.PropertiesClick += UxRecipientsPropertiesClick;

            // Index 0 is the single header button that the designer adds to the tab control;
            // clicking it opens the same help topic as SetResources registers.
            navScheduledReport.CustomHeaderButtons[0].ImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
            navScheduledReport.CustomHeaderButtons[0].ImageOptions.SvgImage = SvgImages.Help;
            navScheduledReport.CustomHeaderButtonClick += BtnHelpClick;

            LoadViewState();

            return Task.CompletedTask;
        }

        protected override async Task OnShownAsync()
        {
            // All four loads start before any is awaited, so they overlap. ConfigureAwait(true)
            // brings the continuation back to the UI thread, which the control updates after it
            // need.
            Task loadPatchGroupsTask = LoadPatchGroupsAsync();
            Task loadDomainsTask = LoadDomainsAsync();
            Task loadUxMachinesTask = uxMachines.PopulateMachineGroupsAsync(_scheduledReport.MachineGroupIds.ToHashSet());

            Task<IList<EmailRecipient>> recipients = RecipientController.FindEmailRecipientsAsync();
            await Task.WhenAll(loadDomainsTask, loadUxMachinesTask, recipients, loadPatchGroupsTask).ConfigureAwait(true);

            // The recipient list must be built before SetInitialRecipients can tick the stored
            // recipient ids in it.
            RecipientsReceived(recipients.Result);
            SetInitialRecipients();
        }

        protected override void SetResources()
        {
            GetHelpProvider().Register(this, 510);
        }

        protected override void SetWindowSizeAndLocation()
        {
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 95);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure wins. Only the name and email failures
        /// also switch the visible tab to where the problem is.
        /// </summary>
        protected override bool ValidForSave(out string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                navScheduledReport.SelectedTabPage = tpReport;

                // Clears a whitespace-only name and puts the caret in the box so the user can type
                // straight away.
                txtName.SetTextAndFocusAtEnd(string.Empty);
                errorMessage = FormResources.ANameMustBeEntered;

                return false;
            }

            // The extension records its complaint on the error provider against txtName, and the
            // message is read back from there.
            if (!txtName.Text.Trim().ValidateOperationName(ep, txtName, BusinessObjects.Configuration.STEnvironment.TempReportsDirectory))
            {
                errorMessage = ep.GetError(txtName);
                return false;
            }

            // Date checks apply only to a run scheduled in the future. Other schedule types pass
            // without a date.
            if (uxSchedule.SelectCurrentScheduleType() == ScheduleType.ScheduleInFuture)
            {
                DateTime? runAt = uxSchedule.BuildRunOnceDateTime();
                if (!runAt.HasValue)
                {
                    errorMessage = FormResources.ScheduledOperationNeedsDateTime;
                    return false;
                }

                if (runAt.IsTooSoonForConsoleTask())
                {
                    errorMessage = FormResources.ScheduledOperationWithinFiveMinutes;
                    return false;
                }
            }

            // A subject with no ticked recipient is rejected, while recipients with an empty
            // subject are accepted.
            if (!string.IsNullOrWhiteSpace(txtEmailSubject.Text) && uxRecipients.CheckedItems.Length == 0)
            {
                navScheduledReport.SelectedTabPage = tpEmail;
                errorMessage = FormResources.SelectEmailRecipient;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnDomainsCheckAllClick(object sender, EventArgs e)
        {
            clbDomains.CheckAll();
        }

        private void BtnDomainsUncheckAllClick(object sender, EventArgs e)
        {
            clbDomains.UnCheckAll();
        }

        private void BtnHelpClick(object sender, CustomHeaderButtonEventArgs e)
        {
            HelpController.ShowHelp(510);
        }

        private void BtnPatchGroupsCheckAllClick(object sender, EventArgs e)
        {
            clbPatchGroups.CheckAll();
        }

        private void BtnPatchGroupsUncheckAllClick(object sender, EventArgs e)
        {
            clbPatchGroups.UnCheckAll();
        }

        /// <summary>
        /// Async void event handler: validation failure or a null credential result stops before
        /// anything is written. Close runs only after the save has completed.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            if (!ValidForSaveWithErrorMessage())
                return;

            if (await CredentialPresenter.Create().CheckConsoleSchedulerCredentialAndScheduleAsync(this, false, false, CancellationToken.None).ConfigureAwait(true) is null)
                return;

            await SaveInternalAsync(CancellationToken.None).ConfigureAwait(true);

            Close();
        }

        /// <summary>
        /// Attached only at the end of SetReports, so it fires for user changes and not for the
        /// initial fill.
        /// </summary>
        private void CmbReportsSelectedIndexChanged(object sender, EventArgs e)
        {
            EnforceValidReportSelection();
        }

        private void EnforceValidReportSelection()
        {
            SetCurrentReportView(SelectedReport);
        }

        /// <summary>
        /// Radio buttons are set before the await so they show the stored style at once. Any style
        /// other than Excludes, including a default, means include.
        /// </summary>
        private async Task LoadDomainsAsync()
        {
            rbDomainsInclude.Checked = _scheduledReport.DomainsFilterStyle != FilterStyle.Excludes;
            rbDomainsExclude.Checked = !rbDomainsInclude.Checked;

            // LogicalStringComparer sorts the domain names before they are added to the list.
            string[] domains = (await MachineController.FindAllDomainsFromScansAsync(CancellationToken.None).ConfigureAwait(true)).OrderBy(d => d, LogicalStringComparer.Default).ToArray();

            clbDomains.BeginUpdate();
            clbDomains.MultiColumn = true;
            clbDomains.Items.Clear();
            clbDomains.Items.AddRange(domains);
            // Ticks the stored domain names among those found in the scans.
            clbDomains.CheckItems<string>(_scheduledReport.Domains);
            clbDomains.EndUpdate();
        }

        /// <summary>
        /// Lists every patch group by name and ticks those whose Id appears in the stored
        /// PatchGroupIds.
        /// </summary>
        private async Task LoadPatchGroupsAsync()
        {
            IReadOnlyList<PatchGroupItem> patchGroupItems = await PatchGroupController.FindAllSummariesAsync().ConfigureAwait(true);

            // Computed once so a null or empty id list skips the Contains lookup for every group.
            bool hasSelectedPatchGroupId = _scheduledReport.PatchGroupIds is not null && _scheduledReport.PatchGroupIds.AnyFast();
            clbPatchGroups.BeginUpdate();
            clbPatchGroups.Items.Clear();

            foreach (PatchGroupItem patchGroup in patchGroupItems.OrderBy(group => group.Name, LogicalStringComparer.Default))
            {
                int index = clbPatchGroups.Items.Add(new PatchGroupCheckedListBoxItem(patchGroup));
                if (hasSelectedPatchGroupId && _scheduledReport.PatchGroupIds.Contains(patchGroup.Id))
                    clbPatchGroups.SetItemChecked(index, true);
            }
            clbPatchGroups.MultiColumn = true;
            clbPatchGroups.EndUpdate();
        }

        /// <summary>
        /// Order matters. SetReports selects the report and, through SetCurrentReportView, builds
        /// the patch property list for it, and SetPatchTypes then reads SelectedReport to refill
        /// that list and tick the stored properties.
        /// </summary>
        private void LoadViewState()
        {
            SetOperationName(_schedule.Description);
            SetCustomText();
            SetReports();
            SetExportTypes();
            SetPatchTypes();
            SetMachineTypes();
            SetPatchSeverities();
            SetSchedulingDefaults();
            SetIPRange();
        }

        /// <summary>
        /// Keeps the ticked patch properties that the new report also offers and drops the rest.
        /// For example, ticked {A, B} and a report offering {B, C} leaves only B ticked.
        /// </summary>
        private void RebuildPatchTypes(ScheduledReportDefinitionItem report)
        {

            var previous = clbPatchProperties.SelectCheckedListBoxItems<PatchDetectedStateCheckedListBoxItem>().Select(p => p.PatchResultType).ToArray();
            PatchDetectedStateCheckedListBoxItem[] properties = ScheduleReportViewPresenter.GetPatchTypes(report).OrderBy(p => p.Description, LogicalStringComparer.Default).ToArray();
            clbPatchProperties.BeginUpdate();
            clbPatchProperties.Fill(properties);
            clbPatchProperties.CheckItems(properties.Where(s => previous.Contains(s.PatchResultType)).ToArray());
            clbPatchProperties.EndUpdate();
        }

        /// <summary>
        /// Null leaves the list as it is. System recipients are hidden, and the ids ticked before
        /// the rebuild are ticked again so adding or editing a contact does not lose the selection.
        /// </summary>
        private void RecipientsReceived(IList<EmailRecipient> result)
        {
            if (result is null)
                return;

            result = result.Where(er => !er.IsSystem).ToList();
            List<RecipientItem> previous = uxRecipients.CheckedItems.ToList();
            uxRecipients.Contacts = result;
            uxRecipients.BuildList();
            previous.ForEach(recipient => uxRecipients.PerformCheckOn(recipient.Id));
        }

        /// <summary>
        /// EmailReport follows the recipient list alone: at least one recipient id turns it on,
        /// whatever the subject holds.
        /// </summary>
        private void SaveExport()
        {
            _scheduledReport.EmailSubject = txtEmailSubject.Text.Trim();
            _scheduledReport.ExportFormat = SelectedExportFormat.ExportType;
            _scheduledReport.RecipientIds = uxRecipients.GetSelectedRecipientIds();
            _scheduledReport.EmailReport = _scheduledReport.RecipientIds.AnyFast();
        }

        /// <summary>
        /// Every control is copied into the two DTOs before the presenter saves them. The values
        /// are written even for filter pages that the current report has disabled.
        /// </summary>
        private Task SaveInternalAsync(CancellationToken cancellationToken)
        {
            SaveReport();
            SaveMachines();
            SavePatches();
            SaveSchedule();
            SaveExport();
            return ScheduleReportViewPresenter.SaveAsync(this, _scheduledReport, _schedule, cancellationToken);
        }

        /// <summary>
        /// Each bound becomes null when the range control holds no address for it.
        /// </summary>
        private void SaveIPRange()
        {
            _scheduledReport.IPRangeFilterStyle = rbIPRangeInclude.Checked ? FilterStyle.Includes : FilterStyle.Excludes;
            _scheduledReport.IPRangeLower = uxIPRange.LowerIPAddress?.ToBinaryString();
            _scheduledReport.IPRangeUpper = uxIPRange.UpperIPAddress?.ToBinaryString();
        }

        /// <summary>
        /// Domains, machine groups, custom fields, machine types and the IP range are all stored
        /// here.
        /// </summary>
        private void SaveMachines()
        {
            _scheduledReport.DomainsFilterStyle = rbDomainsInclude.Checked ? FilterStyle.Includes : FilterStyle.Excludes;
            _scheduledReport.Domains = clbDomains.SelectCheckedValues<string>().ToArray();
            _scheduledReport.MachineGroupIds = uxMachines.SelectedMachines.MachineGroupIds;

            _scheduledReport.Custom1 = txtCustom1.Text.Trim();
            _scheduledReport.Custom2 = txtCustom2.Text.Trim();
            _scheduledReport.Custom3 = txtCustom3.Text.Trim();

            _scheduledReport.MachineTypeFilterStyle = rbMachineTypesInclude.Checked ? FilterStyle.Includes : FilterStyle.Excludes;
            IReadOnlyList<MachineTypeItem> machineTypesItems = clbMachineTypes.SelectCheckedListBoxItems<MachineTypeItem>();

            // Reset first, because the loop only ORs flags in. For example, ticked types with
            // flags 1 and 4 store 5.
            _scheduledReport.MachineTypes = 0;
            foreach (MachineTypeItem machineType in machineTypesItems)
                _scheduledReport.MachineTypes |= machineType.MachineType;
            SaveIPRange();
        }

        private void SavePatches()
        {
            _scheduledReport.PatchSeverityFilterStyle = rbSeverityInclude.Checked ? FilterStyle.Includes : FilterStyle.Excludes;
            IReadOnlyList<SeverityItem> severities = clbSeverity.SelectCheckedListBoxItems<SeverityItem>();
            // Only the checked severity values are kept, and the Include/Exclude style decides how
            // the filter applies them.
            _scheduledReport.PatchSeverities2 = severities.Select(s => s.Severity).ToArray();

            _scheduledReport.PatchPropertiesFilterStyle = rbPatchPropertiesInclude.Checked ? FilterStyle.Includes : FilterStyle.Excludes;
            IReadOnlyList<PatchDetectedStateCheckedListBoxItem> properties = clbPatchProperties.SelectCheckedListBoxItems<PatchDetectedStateCheckedListBoxItem>();
            _scheduledReport.PatchProperties = properties.Select(p => p.PatchResultType).ToArray();

            _scheduledReport.PatchGroupIds = clbPatchGroups.SelectCheckedListBoxItems<PatchGroupCheckedListBoxItem>().Select(item => item.GroupId).ToArray();
        }

        /// <summary>
        /// Needs a selected report, since it reads SelectedReport.Value directly. The file name
        /// base is taken from the trimmed task name.
        /// </summary>
        private void SaveReport()
        {
            _scheduledReport.ReportId = SelectedReport.Value.Id;
            _scheduledReport.DeploymentDays = (int)numDeploymentDays.Value;
            _scheduledReport.FileNameBase = txtName.Text.Trim();
            // Records the user's current culture so the report can be produced in that language.
            _scheduledReport.LanguageLcid = BusinessObjects.Configuration.UserRegistryConfigurationSettings.CurrentCulture.LCID;
        }

        private void SaveSchedule()
        {
            uxSchedule.SaveSchedule(_schedule);
            // The task description and the report's FileNameBase both come from the same trimmed
            // name.
            _schedule.Description = txtName.Text.Trim();
        }

        /// <summary>
        /// Enables each filter tab according to the report definition's flags and enables the
        /// controls inside a tab one by one. With no report selected, every tab is disabled and the
        /// "no filters" label is shown.
        /// </summary>
        private void SetCurrentReportView(ScheduledReportDefinitionItem report)
        {
            if (report is null)
            {
                foreach (XtraTabPage tp in navFilters.TabPages)
                    tp.PageEnabled = false;

                lcNoFilters.SetVisibility(true);
                return;
            }

            bool filterBySeverity = report.Value.FilterBySeverity;
            bool filterByMachineDomain = report.Value.FilterByMachineDomain;
            bool filterByMachineIPRange = report.Value.FilterByMachineIPRange;
            bool filterByPatchResultType = report.Value.FilterByPatchResultType;
            bool filterByMachineTypes = report.Value.FilterByMachineTypes;
            bool filterByPatchGroups = report.Value.FilterByPatchGroups;
            bool filterByMachineGroup = report.Value.FilterByManagedGroupsAndCustomFields;
            bool filterByDays = report.Value.FilterByDaysInPast;

            tpSeverity.PageEnabled = filterBySeverity;
            tpDomains.PageEnabled = filterByMachineDomain;
            tpIPRange.PageEnabled = filterByMachineIPRange;
            // Patch targets has two independent parts, so the page is on if either flag is set and
            // each part is enabled separately below.
            tpPatchTargets.PageEnabled = (filterByPatchResultType || filterByPatchGroups);
            RebuildPatchTypes(report);

            lblSelectPatchGroups.Enabled = clbPatchGroups.Enabled = filterByPatchGroups;
            rbPatchPropertiesExclude.Enabled = rbPatchPropertiesInclude.Enabled = clbPatchProperties.Enabled = filterByPatchResultType;

            lblDeploymentDays.Enabled = numDeploymentDays.Enabled = filterByDays;

            tpMachineTargets.PageEnabled = filterByMachineGroup || filterByMachineTypes;
            uxMachines.Enabled = txtCustom1.Enabled = txtCustom2.Enabled = txtCustom3.Enabled = filterByMachineGroup;
            rbMachineTypesExclude.Enabled = rbMachineTypesInclude.Enabled = clbMachineTypes.Enabled = filterByMachineTypes;

            // The "no filters" label appears only when every filter page ended up disabled.
            lcNoFilters.SetVisibility(navFilters.TabPages.All(tp => !tp.PageEnabled));
        }

        private void SetCustomText()
        {
            txtCustom1.Text = _scheduledReport.Custom1;
            txtCustom2.Text = _scheduledReport.Custom2;
            txtCustom3.Text = _scheduledReport.Custom3;
        }

        /// <summary>
        /// Selects the stored export format from the presenter's list and also restores the email
        /// subject.
        /// </summary>
        private void SetExportTypes()
        {
            if (!IsActuallyDesignMode())
            {
                ExportTypeItem[] formats = ScheduleReportViewPresenter.GetExportFormats();
                cmbExportFormat.Fill(formats);
                ExportTypeItem selected = formats.FirstOrDefault(r => r.ExportType == _scheduledReport.ExportFormat);
                cmbExportFormat.SelectItem(selected);
                txtEmailSubject.Text = _scheduledReport.EmailSubject;
            }
        }

        /// <summary>
        /// Runs after the recipient list has been built in OnShownAsync; a null id list leaves
        /// nothing ticked.
        /// </summary>
        private void SetInitialRecipients()
        {
            if (_scheduledReport.RecipientIds is not null)
                foreach (int recipientId in _scheduledReport.RecipientIds)
                    uxRecipients.PerformCheckOn(recipientId);
        }

        /// <summary>
        /// The bounds are stored as binary hex strings, and an empty or null string leaves that
        /// side of the range unset.
        /// </summary>
        private void SetIPRange()
        {
            rbIPRangeInclude.Checked = _scheduledReport.IPRangeFilterStyle != FilterStyle.Excludes;
            rbIPRangeExclude.Checked = !rbIPRangeInclude.Checked;

            if (!string.IsNullOrEmpty(_scheduledReport.IPRangeLower))
                uxIPRange.SetLower(_scheduledReport.IPRangeLower.FromBinaryHexString());

            if (!string.IsNullOrEmpty(_scheduledReport.IPRangeUpper))
                uxIPRange.SetUpper(_scheduledReport.IPRangeUpper.FromBinaryHexString());
        }

        private void SetMachineTypes()
        {
            if (!IsActuallyDesignMode())
            {
                rbMachineTypesInclude.Checked = _scheduledReport.MachineTypeFilterStyle != FilterStyle.Excludes;
                rbMachineTypesExclude.Checked = !rbMachineTypesInclude.Checked;

                MachineTypeItem[] machinetypes = ScheduleReportViewPresenter.GetMachineTypes();

                clbMachineTypes.BeginUpdate();
                clbMachineTypes.Fill(machinetypes);

                var check = _scheduledReport.MachineTypes;
                // A type is ticked when its flag shares any bit with the stored mask. For example,
                // a stored 5 ticks the types with flags 1 and 4.
                clbMachineTypes.CheckItems(machinetypes.Where(machineType => (check & machineType.MachineType) != 0).ToArray());

                clbMachineTypes.EndUpdate();
            }
        }

        private void SetOperationName(string name)
        {
            txtName.Text = name;
            txtName.SelectionStart = 0;
            txtName.SelectionLength = 0;
        }

        private void SetPatchSeverities()
        {
            if (!IsActuallyDesignMode())
            {
                rbSeverityInclude.Checked = _scheduledReport.PatchSeverityFilterStyle != FilterStyle.Excludes;
                rbSeverityExclude.Checked = !rbSeverityInclude.Checked;

                SeverityItem[] severities = ScheduleReportViewPresenter.GetSeverityItems();

                clbSeverity.BeginUpdate();
                clbSeverity.Fill(severities);

                // A null stored list counts as empty, so no severity starts ticked.
                var previous = _scheduledReport.PatchSeverities2 ?? Array.Empty<MELRERO.Engines.Policy.Capabilities.Patch.PatchSeverity>();
                clbSeverity.CheckItems(severities.Where(s => previous.Contains(s.Severity)).ToArray());

                clbSeverity.EndUpdate();
            }
        }

        private void SetPatchTypes()
        {
            if (!IsActuallyDesignMode())
            {
                rbPatchPropertiesInclude.Checked = _scheduledReport.PatchPropertiesFilterStyle != FilterStyle.Excludes;
                rbPatchPropertiesExclude.Checked = !rbPatchPropertiesInclude.Checked;

                // Builds the list for the report already selected by SetReports, and then ticks
                // the stored patch result types.
                PatchDetectedStateCheckedListBoxItem[] properties = ScheduleReportViewPresenter.GetPatchTypes(SelectedReport).OrderBy(p => p.Description, LogicalStringComparer.Default).ToArray();
                clbPatchProperties.BeginUpdate();
                clbPatchProperties.Fill(properties);

                var previous = _scheduledReport.PatchProperties ?? Array.Empty<MELRERO.Data.Protect.Patches.ItemType>();
                clbPatchProperties.CheckItems(properties.Where(s => previous.Contains(s.PatchResultType)).ToArray());

                clbPatchProperties.EndUpdate();
            }
        }

        /// <summary>
        /// The handler is detached while the list is filled and the stored report selected, and the
        /// view is refreshed once explicitly instead. The null-conditional id check tolerates
        /// entries without a definition.
        /// </summary>
        private void SetReports()
        {
            cmbReports.SelectedIndexChanged -= CmbReportsSelectedIndexChanged;

            var reports = _presenter.Reports;
            cmbReports.Fill(reports);
            ScheduledReportDefinitionItem report = reports.FirstOrDefault(r => r?.Value?.Id == _scheduledReport.ReportId);
            cmbReports.SelectItem(report);
            EnforceValidReportSelection();

            cmbReports.SelectedIndexChanged += CmbReportsSelectedIndexChanged;
            // Restores the stored day count into the editor, which the designer limits to 1–90.
            numDeploymentDays.UpgradeValue(_scheduledReport.DeploymentDays);
        }

        private void SetSchedulingDefaults()
        {
            // The picker is populated relative to the current time and then given the stored
            // schedule.
            uxSchedule.PopulateScheduling(DateTime.Now);

            uxSchedule.AllowScheduling(false, true);
            uxSchedule.SetSchedule(_schedule);
        }

        /// <summary>
        /// A null result from the dialog leaves the recipient list unchanged.
        /// </summary>
        private async void UxRecipientsNewContactClick(object sender, EventArgs e)
        {
            var contacts = await RecipientPresenter.NewContactAsync(this).ConfigureAwait(true);
            if (contacts is not null)
                RecipientsReceived(contacts);
        }

        /// <summary>
        /// The dialog is disposed on exit. After it is confirmed, the whole recipient list is
        /// fetched again and rebuilt with the current ticks kept.
        /// </summary>
        private async void UxRecipientsNewGroupClick(object sender, EventArgs e)
        {
            using EditEmailGroup addGroup = new EditEmailGroup(-1);
            if (addGroup.ShowModal(this))
            {
                var contacts = await RecipientController.FindEmailRecipientsAsync().ConfigureAwait(true);
                RecipientsReceived(contacts);
            }

        }

        /// <summary>
        /// Needs a highlighted recipient; with none selected the click does nothing.
        /// </summary>
        private async void UxRecipientsPropertiesClick(object sender, EventArgs e)
        {
            if (uxRecipients.SelectedItem is null)
                return;

            var contacts = await RecipientPresenter.EditPropertiesAsync(this, uxRecipients.SelectedItem.Item).ConfigureAwait(true);

            if (contacts is not null)
                RecipientsReceived(contacts);
        }
    }
}
