/*
 * Shows a dialog where the user picks a report from a category tree, sets the simple filters that
 * the chosen report definition allows, and starts generation through ReportGalleryPresenter.
 * OnLoadAsync starts the lookup queries and presenter creation together, builds the tree, fills
 * each combo as its task completes, and only then attaches the selection handlers. Each focus
 * change in the tree resets the combos; SetCurrentReport then applies defaults, enables filters
 * from the definition's Allow flags and refills deployments and scans from the presenter's cached
 * lists. Generation goes through a one-slot semaphore, and the buttons stay off until
 * ReportCompletedInternal turns them back on. IAVA reports replace the filter group with a
 * criteria control whose validation events drive the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Protect;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Reports
{
    public sealed class ReportGallery :
        STForm
    {
        /// <summary>
        /// Size of the semaphore below. With 1, a second Generate or Advanced Filters click that
        /// arrives during a run waits until the first call's finally block releases the slot.
        /// </summary>
        private const int MaxConcurrent = 1;

        /// <summary>
        /// Shared by both generate buttons. Dispose disposes it and sets it to null, and the
        /// null-conditional Release in GenerateReportInternalAsync tolerates that.
        /// </summary>
        private SemaphoreSlim _concurrentLimiter =
            new SemaphoreSlim(MaxConcurrent, MaxConcurrent);

        /// <summary>
        /// Source of the cached deployment and scan lists read by FillDeployments,
        /// FillLinuxDeployments and FillScans. It stays null until the last await in OnLoadAsync
        /// completes.
        /// </summary>
        private ReportGalleryPresenter _reportGalleryPresenter;

        private IContainer components;

        private STLabel lblPickReport;
        private STCheckBox chkViewCurrentStatus;
        private STSimpleButton btnGenerate;
        private STLabel lblFilterOptions;
        private STNumericUpDown numDays;
        private STComboBox cmbScans;
        private STComboBox cmbDeployments;
        private STComboBox cmbConsoles;
        private STComboBox cmbPatchGroups;
        private STComboBox cmbProducts;
        private STLayoutControl pnlSelection;
        private STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcLblPickReport;
        private DevExpress.XtraLayout.LayoutControlItem lcLblFilterOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcChkViewCurrentStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbScans;
        private DevExpress.XtraLayout.LayoutControlItem lcNumDays;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbDeployments;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbConsoles;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbPatchGroups;
        private STLayoutControlGroup grpFilterOptions;
        private IavaReportFilterCriteria uxIavaFilterCriteria;
        private DevExpress.XtraLayout.LayoutControlItem lcUxIavaFilterCriteria;
        private STMemoEdit lblReportDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcLblReportDescription;
        private DevExpress.XtraEditors.PictureEdit sample;
        private DevExpress.XtraLayout.LayoutControlItem lcSample;
        private STHelpButton btnHelp;
        private STLayoutControlGroup grpPreview;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private STLayoutControlGroup grpLeft;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnGenerate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private STSimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private STTreeList tlReports;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colReportName;
        private DevExpress.XtraLayout.LayoutControlItem lcTlReports;
        private SvgImageCollection reportImages;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbProducts;
        private STComboBox cmbLinuxPatchGroups;
        private DevExpress.XtraLayout.LayoutControlItem lcLinuxPatchGroups;
        private STComboBox cmbLinuxDeployments;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbLinuxDeployments;
        private STComboBox cmbOSDistribution;
        private DevExpress.XtraLayout.LayoutControlItem lcOSDistribution;
        private STSimpleButton btnAdvancedFilters;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        public ReportGallery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts all five lookups and presenter creation before touching any control, so they run
        /// while the tree is built. Each is then awaited with ConfigureAwait(true), so every Add
        /// method runs back on the UI thread.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            Task<IReadOnlyList<ComboBoxItem<int>>> consolesTask = ReportGalleryPresenter.FindConsolesAsync();
            Task<IReadOnlyList<ComboBoxItem<int>>> productsTask = ReportGalleryPresenter.FindAllProductsAsync();
            Task<IReadOnlyList<MELRERO.Protect.Forms.PatchGroups.PatchGroupSummaryItem>> patchGroupsTask =
                ReportGalleryPresenter.FindPatchGroupsAsync();
            Task<IReadOnlyList<MELRERO.Protect.Forms.PatchGroups.NixPatchGroupSummaryItem>> linuxPatchGroupsTask =
                ReportGalleryPresenter.FindNixPatchGroupsAsync();
            Task<IReadOnlyList<string>> distributionsTask = ReportGalleryPresenter.FindDistributionsAsync();
            Task<ReportGalleryPresenter> presenterTask = ReportGalleryPresenter.CreateAsync(CancellationToken.None);

            tlReports.SetDefaultAppearance();
            tlReports.SetDefaultColumnValues();
            lblReportDescription.ApplyReadOnlyStyle();
            // Every control that depends on a selected report starts disabled. SetCurrentReport
            // and the focus handler enable them later.
            btnAdvancedFilters.Enabled = chkViewCurrentStatus.Enabled = cmbScans.Enabled = cmbDeployments.Enabled = cmbLinuxDeployments.Enabled = btnGenerate.Enabled = false;
            uxIavaFilterCriteria.ValidInput += UxIavaFilterCriteriaValidInput;
            // Value 0 at SelectedIndex 0 is what GenerateReportAsync reads as no deployment
            // chosen, because its Selected flags test SelectedIndex > 0. The same holds for the
            // scans placeholder.
            cmbDeployments.Fill(new[] { new ComboBoxItem<int>(FormResources.ReportsAllDeployments, 0) });
            cmbLinuxDeployments.Fill(new[] { new ComboBoxItem<int>(FormResources.ReportsAllDeployments, 0) });
            cmbScans.Fill(new[] { new ComboBoxItem<int>(FormResources.ReportsAllScans, 0) });
            // Built synchronously from the permitted reports; only the combos wait on the tasks
            // started above.
            BuildReportList();

            // The tasks are awaited in a fixed order, so results that are already finished still
            // wait behind a slower earlier task. Each Add method skips filling if the form was
            // canceled in the meantime.
            IReadOnlyList<ComboBoxItem<int>> consoles = await consolesTask.ConfigureAwait(true);
            AddConsoles(consoles);

            // The consoles variable is reused for products because both lists have the same item
            // type.
            consoles = await productsTask.ConfigureAwait(true);
            AddProducts(consoles);

            IReadOnlyList<MELRERO.Protect.Forms.PatchGroups.PatchGroupSummaryItem> groups =
                await patchGroupsTask.ConfigureAwait(true);
            AddPatchGroups(groups);

            IReadOnlyList<MELRERO.Protect.Forms.PatchGroups.NixPatchGroupSummaryItem> nixGroups =
                await linuxPatchGroupsTask.ConfigureAwait(true);
            AddNixPatchGroups(nixGroups);

            IReadOnlyList<string> distributions = await distributionsTask.ConfigureAwait(true);
            AddDistributions(distributions);

            ReportGalleryPresenter presenter = await presenterTask.ConfigureAwait(true);
            _reportGalleryPresenter = presenter;

            // If the form is canceled while loading, none of the handlers below are attached.
            if (Canceled)
            {
                return;
            }

            // Disabling raises NumDaysEnabledChanged, which sets Minimum and Value to 0.
            numDays.Enabled = false;

            chkViewCurrentStatus.CheckedChanged += ViewCurrentStatusCheckedChanged;
            // Attached only after every combo has items, because the focus handler sets
            // SelectedIndex to 0 on each of them.
            tlReports.FocusedNodeChanged += TlReportsFocusedNodeChanged;
            cmbOSDistribution.SelectedIndexChanged += OSDistributionChanged;
            // The presenter is assigned before these handlers are attached, so handlers that reach
            // FillDeployments or FillScans always find it. SetCurrentReport(null) never touches
            // _reportGalleryPresenter.
            SetCurrentReport(null);
        }

        /// <summary>
        /// Runs after loading finishes. It keeps both generate buttons off until a report is
        /// focused, and ToggleUIWhileLoading(true) re-enables the panel and stops the busy
        /// indicator.
        /// </summary>
        protected override Task OnShownAsync()
        {
            btnGenerate.Enabled = btnAdvancedFilters.Enabled = false;

            ToggleUIWhileLoading(true);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Fills the tree's image collection used by the ImageIndex values from
        /// DetermineImageIndex, shows a blank preview and registers the form with its help
        /// provider.
        /// </summary>
        protected override void SetResources()
        {
            // Set image resources.
            ReportGalleryPresenter.AddReportListImages(reportImages);
            sample.Image = SvgImages.ConvertToImage(SvgImages.Blank, STUserLookAndFeel.DefaultGlyphSize);
            btnHelp.SetImage(SvgImages.Help);

            this.GetHelpProvider().Register(this, 500);
        }

        /// <summary>
        /// true means loading is over: the panel is usable and the busy indicator stops. false
        /// disables the whole panel, tree included, and starts the indicator.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            pnlSelection.Enabled = enabled;

            if (enabled)
            {
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator();
            }
        }

        /// <summary>
        /// Each Add method follows the same pattern. It skips the work if the form is canceled,
        /// fills the combo, then leaves it disabled until SetCmbEnableValues enables it for a
        /// report that allows that filter.
        /// </summary>
        private void AddConsoles(IReadOnlyCollection<ComboBoxItem<int>> consoles)
        {
            if (Canceled)
            {
                return;
            }

            cmbConsoles.Fill(consoles);
            cmbConsoles.Enabled = false;
        }

        private void AddDistributions(IReadOnlyCollection<string> distributionItems)
        {
            if (Canceled)
            {
                return;
            }

            cmbOSDistribution.Fill(distributionItems);
            cmbOSDistribution.Enabled = false;
        }

        private void AddNixPatchGroups(IReadOnlyCollection<MELRERO.Protect.Forms.PatchGroups.NixPatchGroupSummaryItem> patchGroups)
        {
            if (Canceled)
            {
                return;
            }

            cmbLinuxPatchGroups.Fill(patchGroups);
            cmbLinuxPatchGroups.Enabled = false;
        }

        private void AddPatchGroups(IReadOnlyCollection<MELRERO.Protect.Forms.PatchGroups.PatchGroupSummaryItem> patchGroups)
        {
            if (Canceled)
            {
                return;
            }

            cmbPatchGroups.Fill(patchGroups);
            cmbPatchGroups.Enabled = false;
        }

        /// <summary>
        /// Power reports have no category node of their own; they are appended as further children
        /// of the node returned for the Machine category and sorted by visible text.
        /// </summary>
        private void AddPowerReportsToView(IReadOnlyCollection<ReportDefinitionItem> availableReports,
                                           TreeListNode machineNode)
        {
            ReportDefinitionItem[] powerReports =
                availableReports.Where(r => r.Category == ReportCategory.PowerReportsOperation)
                                .OrderBy(r => r.VisibleText, LogicalStringComparer.Default)
                                .ToArray();

            foreach (ReportDefinitionItem powerReport in powerReports)
            {
                // The third argument becomes the node's Tag. TlReportsFocusedNodeChanged and
                // GenerateReportInternalAsync cast that Tag back to ReportDefinitionItem.
                TreeListNode node = tlReports.AppendNode(new object[] { powerReport.VisibleText }, machineNode, powerReport);
                node.SelectImageIndex = node.ImageIndex = ReportGalleryPresenter.DetermineImageIndex(powerReport);
            }
        }

        private void AddProducts(IReadOnlyCollection<ComboBoxItem<int>> products)
        {
            if (Canceled)
            {
                return;
            }

            cmbProducts.Fill(products);
            cmbProducts.Enabled = false;
        }

        /// <summary>
        /// Adds one root category node with that category's reports as sorted children, but only
        /// when at least one report has the category. It returns the category node, or null when
        /// the category is empty.
        /// </summary>
        private TreeListNode AddReportsToView(IReadOnlyCollection<ReportDefinitionItem> availableReports,
                                              ReportCategory category,
                                              string parentCategoryText,
                                              int parentCategoryImageIndex)
        {
            if (availableReports.Any(r => r.Category == category))
            {
                // Category nodes carry no Tag. Focusing one passes null to SetCurrentReport, which
                // disables the filter group, and EnableGenerateButton returns false.
                TreeListNode node = tlReports.AppendNode(new[] { parentCategoryText, null }, null);
                node.SelectImageIndex = node.ImageIndex = parentCategoryImageIndex;
                ReportDefinitionItem[] reportsWithThisCategory =
                    availableReports.Where(r => r.Category == category)
                                    .OrderBy(r => r.VisibleText, LogicalStringComparer.Default)
                                    .ToArray();

                foreach (ReportDefinitionItem report in reportsWithThisCategory)
                {
                    TreeListNode reportNode = tlReports.AppendNode(new object[] { report.VisibleText }, node, report);
                    reportNode.SelectImageIndex = reportNode.ImageIndex = ReportGalleryPresenter.DetermineImageIndex(report);
                }

                return node;
            }

            return null;
        }

        /// <summary>
        /// Both buttons go through GenerateReportInternalAsync. true marks the advanced filter
        /// path, which is passed on to the presenter.
        /// </summary>
        private async void BtnAdvancedFiltersClick(object sender, EventArgs e)
        {
            await GenerateReportInternalAsync(true).ConfigureAwait(true);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private async void BtnGenerateReportClick(object sender, EventArgs e)
        {
            await GenerateReportInternalAsync(false).ConfigureAwait(true);
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(500);
        }

        /// <summary>
        /// Category order in the tree follows the order of the calls below. Within each category,
        /// reports are sorted by their own text.
        /// </summary>
        private void BuildReportList()
        {
            ReportDefinitionItem[] reports =
                ReportPresenter.LoadPermittedReportsSortedByOperationType()
                               .Select(report => new ReportDefinitionItem(report.SelectionDisplayName, report))
                               .ToArray();
            TreeListNode machinesNode = AddReportsToView(reports, ReportCategory.Machine, FormResources.Machine, 0);
            AddPowerReportsToView(reports, machinesNode);
            AddReportsToView(reports,
                             ReportCategory.PatchWindowsCrossPlatform,
                             FormResources.PatchAllPlatforms,
                             1);
            AddReportsToView(reports, ReportCategory.PatchWindows, FormResources.PatchWindowsOnly, 5);
            AddReportsToView(reports, ReportCategory.PatchWindowsIava, FormResources.PatchWindowsIava, 5);
            AddReportsToView(reports, ReportCategory.Asset, FormResources.AssetWindowsOnly, 3);
            // Expanded so every report is visible without opening its category.
            tlReports.ExpandAll();
        }

        /// <summary>
        /// A focused non-IAVA report can always be generated. An IAVA report also needs the
        /// criteria control to report a valid selection, and a missing control counts as invalid.
        /// </summary>
        private bool EnableGenerateButton(ReportDefinitionItem item)
        {
            if (item?.Definition == null)
            {
                return false;
            }

            // enable generate button only if selection is valid.
            if (item.Definition.IsIava)
            {
                return uxIavaFilterCriteria?.ValidSelection() ?? false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the placeholder list with the presenter's patch deployments as built by
        /// GetDeployments, so _reportGalleryPresenter must already be set.
        /// </summary>
        private void FillDeployments()
        {
            cmbDeployments.Fill(ReportGalleryPresenter.GetDeployments(_reportGalleryPresenter.PatchDeployments));
        }

        private void FillLinuxDeployments()
        {
            cmbLinuxDeployments.Fill(ReportGalleryPresenter.GetDeployments(_reportGalleryPresenter.LinuxPatchDeployments));
        }

        /// <summary>
        /// Picks the presenter's scan list by report category. Machine reports share the Windows
        /// patch scans with both Windows patch categories. Any other category keeps the empty
        /// array, so the combo gets whatever GetScans builds from no scans.
        /// </summary>
        private void FillScans(ReportCategory appType)
        {
            IReadOnlyList<EventSummary> scans = Array.Empty<EventSummary>();

            switch (appType)
            {
                case ReportCategory.Asset:
                    scans = _reportGalleryPresenter.AssetScans;
                    break;
                case ReportCategory.PowerReportsOperation:
                    scans = _reportGalleryPresenter.PowerStatusScans;
                    break;
                case ReportCategory.Machine:
                case ReportCategory.PatchWindows:
                case ReportCategory.PatchWindowsIava:
                    scans = _reportGalleryPresenter.WindowsPatchScans;
                    break;
                case ReportCategory.PatchWindowsCrossPlatform:
                    scans = _reportGalleryPresenter.AllPlatformPatchScans;
                    break;
            }

            cmbScans.Fill(ReportGalleryPresenter.GetScans(scans));
        }

        /// <summary>
        /// Example: the first click takes the count from 1 to 0, so CurrentCount &gt; 0 is false
        /// and both buttons are disabled. The slot is freed in finally, but the buttons stay off
        /// until ReportCompletedInternal re-enables them.
        /// </summary>
        private async Task GenerateReportInternalAsync(bool hasAdvancedFilters)
        {
           // limit to one working thread at a time
            await _concurrentLimiter.WaitAsync().ConfigureAwait(true);
            btnAdvancedFilters.Enabled =
                btnGenerate.Enabled = _concurrentLimiter.CurrentCount > 0;

            try
            {
                // Relies on the focused node carrying a ReportDefinitionItem. The buttons are only
                // enabled in that case (EnableGenerateButton, IavaFilterCriteriaValidInput).
                ReportDefinitionItem selectedReport = (ReportDefinitionItem)tlReports.FocusedNode.Tag;

                if (selectedReport.Definition.IsIava)
                {
                    // The IAVA path ignores the simple filter combos; all of its input comes from
                    // uxIavaFilterCriteria.
                    await RunIavaReportAsync(selectedReport.Definition, hasAdvancedFilters);
                    return;
                }

                await GenerateReportAsync(selectedReport, hasAdvancedFilters);
            }
            finally
            {
                _concurrentLimiter?.Release();
            }
        }

        /// <summary>
        /// Builds a new definition from the source's assembly, class, display name and id. The
        /// aggregate setting is taken from the criteria control, not from the source definition.
        /// The title, checked items and sort flag also come from that control.
        /// </summary>
        private Task RunIavaReportAsync(BaseReportDefinition source, bool hasAdvancedFilters)
        {
            var definition = new ManualReportDefinition(source.AssemblyName, 
                                                        source.ClassName, 
                                                        source.SelectionDisplayName,
                                                        source.Id,
                                                        allowAggregateResults: uxIavaFilterCriteria.UseAggregateQuery);

            return ReportGalleryPresenter.RunIavaReportAsync(this,
                                                             ReportCompletedInternal,
                                                             definition,
                                                             uxIavaFilterCriteria.Title,
                                                             uxIavaFilterCriteria.SelectCheckedItems(),
                                                             hasAdvancedFilters,
                                                             uxIavaFilterCriteria.SortByIavaId);
        }

        /// <summary>
        /// Copies every filter control into a ReportInput. Each Selected flag is SelectedIndex &gt;
        /// 0, so index 0 is the "all" entry: cmbScans at index 0 gives ScanSelected false and
        /// ScanId 0. Patch group ids fall back to 0 when the selected SummaryItem has no Data.
        /// Every combo needs a selected item, since the casts read SelectedItem directly.
        /// </summary>
        private Task GenerateReportAsync(ReportDefinitionItem selectedReport, bool hasAdvancedFilters)
        {
            var userInput = new ReportInput
            {
                AdvancedFilterEnabled = hasAdvancedFilters,
                AggregateResultsChecked = chkViewCurrentStatus.Checked,
                ConsoleSelected = cmbConsoles.SelectedIndex > 0,
                ConsoleId = ((ComboBoxItem<int>)cmbConsoles.SelectedItem).Value,
                DeploymentSelected = cmbDeployments.SelectedIndex > 0,
                DeploymentId = ((ComboBoxItem<int>)cmbDeployments.SelectedItem).Value,
                OSDistribution = (string)cmbOSDistribution.SelectedItem,
                OSDistributionSelected = cmbOSDistribution.SelectedIndex > 0,
                PatchGroupId = ((SummaryItem)cmbPatchGroups.SelectedItem).Data == null ? 0 :
                               ((SummaryItem)cmbPatchGroups.SelectedItem).SummaryId,
                PatchGroupSelected = cmbPatchGroups.SelectedIndex > 0,
                LinuxPatchGroupId = ((SummaryItem)cmbLinuxPatchGroups.SelectedItem).Data == null ? 0 :
                                    ((SummaryItem)cmbLinuxPatchGroups.SelectedItem).SummaryId,
                LinuxPatchGroupSelected = cmbLinuxPatchGroups.SelectedIndex > 0,
                LinuxDeploymentId = ((ComboBoxItem<int>)cmbLinuxDeployments.SelectedItem).Value,
                LinuxDeploymentSelected = cmbLinuxDeployments.SelectedIndex > 0,
                ProductId = ((ComboBoxItem<int>)cmbProducts.SelectedItem).Value,
                ProductSelected = cmbProducts.SelectedIndex > 0,
                ScanId = ((ComboBoxItem<int>)cmbScans.SelectedItem).Value,
                ScanSelected = cmbScans.SelectedIndex > 0,
                NumberOfDays = (int)numDays.Value
            };

            // Completion comes back through ReportCompletedInternal, which is the only place the
            // buttons are re-enabled after a run.
            return ReportGalleryPresenter.GenerateReportAsync(this, 
                                                              ReportCompletedInternal,
                                                              StateEventAggregator.Default,  
                                                              selectedReport.Definition.Id, 
                                                              userInput);
        }

        /// <summary>
        /// Ignored in the designer and when IAVA licensing is off. Otherwise both buttons follow
        /// the validity flag, and only while the focused node holds a report.
        /// </summary>
        private void IavaFilterCriteriaValidInput(GenericEventArgs<bool> e)
        {
            if (IsActuallyDesignMode())
            {
                return;
            }

            if (!MELRERO.Licensing.Protect.Licensing.IsIavaEnabled)
            {
                return;
            }

            btnGenerate.Enabled = btnAdvancedFilters.Enabled = e.Item && tlReports.FocusedNode?.Tag is ReportDefinitionItem;
        }

        /// <summary>
        /// Enabled requires at least 1 day; disabled forces 0, so ReportInput.NumberOfDays is 0.
        /// Example: SetCurrentReport with AllowDaysFilter 30 enables the editor, which raises
        /// Minimum to 1, and then assigns 30.
        /// </summary>
        private void NumDaysEnabledChanged(object sender, EventArgs e)
        {
            numDays.Minimum = numDays.Enabled ? 1 : 0;
            numDays.Value = numDays.Enabled ? numDays.Value : 0;
        }

        /// <summary>
        /// Re-runs the whole report setup, so the distribution-dependent combos are re-enabled for
        /// the new choice.
        /// </summary>
        private void OSDistributionChanged(object sender, EventArgs e)
        {
            SetCurrentReport(tlReports.FocusedNode.Tag as ReportDefinitionItem);
        }

        /// <summary>
        /// Passes the work to Send. The buttons come back on for every outcome; a cancel stops
        /// there, and any other non-empty message is published as an ErrorMessage.
        /// </summary>
        private void ReportCompletedInternal(ErrorCode errorCode, string errorMessage)
        {
            Send(() => { btnGenerate.Enabled = btnAdvancedFilters.Enabled = true; if (errorCode == ErrorCode.Canceled) return; if (!string.IsNullOrEmpty(errorMessage)) StateEventAggregator.Publish(new ErrorMessage(errorMessage)); });
        }

        /// <summary>
        /// Splits Windows and Linux filters by the distribution text. "Windows" enables only the
        /// Windows deployment and patch group combos. "[All Distributions]" enables both sides. Any
        /// other distribution enables only the Linux ones. Each combo also needs AllowSimpleFilter
        /// plus its own Allow flag, and a combo left disabled goes back to index 0, which
        /// GenerateReportAsync reports as not selected.
        /// </summary>
        private void SetCmbEnableValues(ManualReportDefinition reportDefinition)
        {
            // enable / disable each filter based on distribution choice
            cmbDeployments.Enabled = reportDefinition.AllowSimpleFilter &&
                                     reportDefinition.AllowSimpleDeploymentFilter &&
                                     (cmbOSDistribution.SelectedItem.ToString() == "Windows" || 
                                     cmbOSDistribution.SelectedItem.ToString() == "[All Distributions]");

            if(!cmbDeployments.Enabled && cmbDeployments.Items.Count > 0)
            {
                cmbDeployments.SelectedIndex = 0;
            }

            // enable linux deployment filter
            cmbLinuxDeployments.Enabled = reportDefinition.AllowSimpleFilter &&
                                          reportDefinition.AllowSimpleLinuxDeploymentFilter &&
                                          cmbOSDistribution.SelectedItem.ToString() != "Windows";

            if(!cmbLinuxDeployments.Enabled && cmbLinuxDeployments.Items.Count > 0)
            {
                cmbLinuxDeployments.SelectedIndex = 0;
            }

            // Evaluated after both deployment checks, which read the distribution as it was before
            // this reset. Resetting it to index 0 here does not revisit those checks.
            cmbOSDistribution.Enabled = reportDefinition.AllowSimpleFilter &&
                                        reportDefinition.AllowSimpleOSDistributionFilter;

            if (!cmbOSDistribution.Enabled)
            {
                cmbOSDistribution.SelectedIndex = 0;
            }

            cmbConsoles.Enabled = reportDefinition.AllowSimpleFilter &&
                                  reportDefinition.AllowSimpleConsoleFilter;

            if(!cmbConsoles.Enabled && cmbConsoles.Items.Count > 0)
            {
                cmbConsoles.SelectedIndex = 0;
            }

            cmbLinuxPatchGroups.Enabled = reportDefinition.AllowSimpleFilter &&
                                          reportDefinition.AllowSimpleLinuxPatchGroupFilter &&
                                          cmbOSDistribution.SelectedItem.ToString() != "Windows";

            if(!cmbLinuxPatchGroups.Enabled)
            {
                cmbLinuxPatchGroups.SelectedIndex = 0;
            }

            cmbPatchGroups.Enabled = reportDefinition.AllowSimpleFilter &&
                                     reportDefinition.AllowSimpleGroupFilter &&
                                     (cmbOSDistribution.SelectedItem.ToString() == "Windows" ||
                                     cmbOSDistribution.SelectedItem.ToString() == "[All Distributions]");

            if(!cmbPatchGroups.Enabled)
            {
                cmbPatchGroups.SelectedIndex = 0;
            }

            cmbProducts.Enabled = reportDefinition.AllowSimpleFilter &&
                                  reportDefinition.AllowSimpleProductsFilter;

            if(!cmbProducts.Enabled)
            {
                cmbProducts.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// null, for no report or a category node, shows the prompt, a blank preview and a disabled
        /// filter group. Otherwise the steps run in order: defaults and visibility, combo enables,
        /// days, deployment and scan lists, the permission override, then the current-status
        /// checkbox, which can change cmbScans again.
        /// </summary>
        private void SetCurrentReport(ReportDefinitionItem report)
        {
            if (report == null)
            {
                lblReportDescription.Text = FormResources.SelectAReport;
                sample.Image = SvgImages.ConvertToImage(SvgImages.Blank, STUserLookAndFeel.DefaultGlyphSize);
                grpFilterOptions.Enabled = false;
                return;
            }

            ManualReportDefinition reportDefinition = report.Definition;

            bool allowAggregateResults = reportDefinition.AllowAggregateResults,
                 allowScanFilter = reportDefinition.AllowSimpleFilter && reportDefinition.AllowScanFilter,
                 allowItemFilter = reportDefinition.AllowSimpleItemFilter && reportDefinition.AllowSimpleFilter;
            // 0 means no days filter. AllowDaysFilter 30 with AllowSimpleFilter gives an enabled
            // editor at 30; without AllowSimpleFilter the editor is disabled at 0.
            int allowDaysFilter = reportDefinition.AllowSimpleFilter ? reportDefinition.AllowDaysFilter : 0;

            SetDefaultValues(reportDefinition);
            SetCmbEnableValues(reportDefinition);

            numDays.Enabled = allowDaysFilter != 0;
            numDays.Value = allowDaysFilter;

            if (reportDefinition.AllowSimpleDeploymentFilter && reportDefinition.AllowSimpleFilter)
            {
                FillDeployments();
            }

            if(reportDefinition.AllowSimpleLinuxDeploymentFilter && reportDefinition.AllowSimpleFilter)
            {
                FillLinuxDeployments();
            }

            // Scans are refilled only when item filtering is allowed; otherwise the combo keeps
            // its previous list and is reset to index 0 below.
            if (allowItemFilter)
            {
                FillScans(reportDefinition.OperationType);
            }

            cmbScans.Enabled = allowItemFilter && allowScanFilter;
            if (!cmbScans.Enabled && cmbScans.Items.Count > 0)
            {
                cmbScans.SelectedIndex = 0;
            }

            // Without scan or deploy permission, patch reports cannot filter by patch group or
            // product. This overrides what SetCmbEnableValues decided.
            if (reportDefinition.OperationType == ReportCategory.PatchWindows ||
                reportDefinition.OperationType == ReportCategory.PatchWindowsCrossPlatform)
            {
                if (!ClientPermissions.CanScan && !ClientPermissions.CanDeploy)
                {
                    cmbPatchGroups.Enabled = cmbProducts.Enabled = cmbLinuxPatchGroups.Enabled = false;
                }
            }

            // There are three outcomes. Aggregate-only reports check and lock the box and turn
            // scans off. Reports that allow both let the user uncheck it, which re-enables scans
            // through ViewCurrentStatusCheckedChanged. Reports without aggregates clear and lock
            // the box. Setting Checked here raises that handler, since SetDefaultValues has
            // attached it again.
            if (allowAggregateResults && !allowScanFilter)
            {
                chkViewCurrentStatus.Checked = true;
                chkViewCurrentStatus.Enabled = cmbScans.Enabled = false;
            }
			else if (allowAggregateResults)
			{
                chkViewCurrentStatus.Enabled = true;
                chkViewCurrentStatus.Checked = true;
                cmbScans.Enabled = false;
			}
			else
			{
                chkViewCurrentStatus.Checked = false;
                chkViewCurrentStatus.Enabled = false;
			}
        }

        /// <summary>
        /// Called before SetCurrentReport on every focus change, so choices from the previous
        /// report never carry over. All eight combos must already contain items.
        /// </summary>
        private void SetDefaultCmbValues()
        {
            cmbConsoles.SelectedIndex = 0;
            cmbDeployments.SelectedIndex = 0;
            cmbLinuxDeployments.SelectedIndex = 0;
            cmbLinuxPatchGroups.SelectedIndex = 0;
            cmbOSDistribution.SelectedIndex = 0;
            cmbPatchGroups.SelectedIndex = 0;
            cmbProducts.SelectedIndex = 0;
            cmbScans.SelectedIndex = 0;
        }

        /// <summary>
        /// ViewCurrentStatusCheckedChanged is detached while the checkbox is reset, so clearing it
        /// does not enable cmbScans. It is attached again before the rest of the setup.
        /// </summary>
        private void SetDefaultValues(ManualReportDefinition reportDefinition)
        {
            grpFilterOptions.Enabled = true;
            chkViewCurrentStatus.CheckedChanged -= ViewCurrentStatusCheckedChanged;
                chkViewCurrentStatus.Enabled = true;
                chkViewCurrentStatus.Checked = false;
            chkViewCurrentStatus.CheckedChanged += ViewCurrentStatusCheckedChanged;
            ToggleFilterOptions(reportDefinition);
            // Only the file name without its extension is passed to the preview lookup:
            // "Sample.png" becomes "Sample".
            sample.Image = ReportGalleryPresenter.GetReportPreview(Path.GetFileNameWithoutExtension(reportDefinition.SampleImageName));
            lblReportDescription.Text = reportDefinition.Description;
        }

        /// <summary>
        /// ToggleFilterOptions has just set btnAdvancedFilters from AllowAdvancedFilter. AND-ing it
        /// with btnGenerate keeps it off whenever generation is not possible, such as an IAVA
        /// report without valid criteria.
        /// </summary>
        private void TlReportsFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            SetDefaultCmbValues();
            ReportDefinitionItem selectedReport = e.Node.Tag as ReportDefinitionItem;
            SetCurrentReport(selectedReport);
            btnGenerate.Enabled = EnableGenerateButton(selectedReport);
            btnAdvancedFilters.Enabled = btnAdvancedFilters.Enabled && btnGenerate.Enabled;
        }

        /// <summary>
        /// For IAVA reports the simple filter group is hidden and the criteria control is shown.
        /// RaiseValidation is then called so the control re-checks its input, and its ValidInput
        /// event drives the buttons.
        /// </summary>
        private void ToggleFilterOptions(ManualReportDefinition reportDefinition)
        {
            btnAdvancedFilters.Enabled = reportDefinition.AllowAdvancedFilter;

            if (reportDefinition.IsIava)
            {
                uxIavaFilterCriteria.SetIavaSortCheckboxState(reportDefinition);
                uxIavaFilterCriteria.RaiseValidation();

                grpFilterOptions.SetVisibility(false);
                lcUxIavaFilterCriteria.SetVisibility(true);
            }
            else
            {
                grpFilterOptions.SetVisibility(true);
                lcUxIavaFilterCriteria.SetVisibility(false);
            }
        }

        /// <summary>
        /// Adapts the event signature for IavaFilterCriteriaValidInput. It is subscribed in
        /// OnLoadAsync and removed in Dispose.
        /// </summary>
        private void UxIavaFilterCriteriaValidInput(object sender, GenericEventArgs<bool> e)
        {
            IavaFilterCriteriaValidInput(e);
        }

        /// <summary>
        /// Current status and a specific scan exclude each other. Checking the box forces the "all
        /// scans" entry and locks the combo; unchecking unlocks it.
        /// </summary>
        private void ViewCurrentStatusCheckedChanged(object sender, EventArgs e)
        {
            if (chkViewCurrentStatus.Checked)
            {
                cmbScans.Enabled = false;
                cmbScans.SelectedIndex = 0;
            }
            else
            {
                cmbScans.Enabled = true;
            }
        }

        /// <summary>
        /// SetCanceled runs first so that load code still awaiting sees Canceled and stops filling
        /// controls. The IAVA control is unhooked and disposed even when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();

            if (_concurrentLimiter != null)
            {
                _concurrentLimiter.Dispose();
                _concurrentLimiter = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (uxIavaFilterCriteria != null)
            {
                uxIavaFilterCriteria.ValidInput -= UxIavaFilterCriteriaValidInput;
                uxIavaFilterCriteria.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// grpLeft holds the report tree and, beside it, the hidden IAVA criteria item,
        /// description, advanced filter button and filter group; grpPreview holds the preview,
        /// help, Generate and Cancel. numDays is capped at 365 and its EnabledChanged handler is
        /// wired here. Generate is the accept button and Cancel the cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportGallery));
            this.lblPickReport = new MELRERO.UI.UserControls.STLabel();
            this.pnlSelection = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnAdvancedFilters = new MELRERO.UI.UserControls.STSimpleButton();
            this.cmbOSDistribution = new MELRERO.UI.UserControls.STComboBox();
            this.cmbLinuxPatchGroups = new MELRERO.UI.UserControls.STComboBox();
            this.tlReports = new MELRERO.UI.UserControls.STTreeList();
            this.colReportName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.reportImages = new DevExpress.Utils.SvgImageCollection(this.components);
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.sample = new DevExpress.XtraEditors.PictureEdit();
            this.lblReportDescription = new MELRERO.UI.UserControls.STMemoEdit();
            this.uxIavaFilterCriteria = new MELRERO.Protect.Forms.Reports.IavaReportFilterCriteria();
            this.btnGenerate = new MELRERO.UI.UserControls.STSimpleButton();
            this.cmbProducts = new MELRERO.UI.UserControls.STComboBox();
            this.cmbPatchGroups = new MELRERO.UI.UserControls.STComboBox();
            this.chkViewCurrentStatus = new MELRERO.UI.UserControls.STCheckBox();
            this.cmbConsoles = new MELRERO.UI.UserControls.STComboBox();
            this.lblFilterOptions = new MELRERO.UI.UserControls.STLabel();
            this.cmbDeployments = new MELRERO.UI.UserControls.STComboBox();
            this.cmbScans = new MELRERO.UI.UserControls.STComboBox();
            this.numDays = new MELRERO.UI.UserControls.STNumericUpDown();
            this.cmbLinuxDeployments = new MELRERO.UI.UserControls.STComboBox();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpLeft = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpFilterOptions = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCmbProducts = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbPatchGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbConsoles = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbDeployments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbScans = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkViewCurrentStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLinuxPatchGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbLinuxDeployments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOSDistribution = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxIavaFilterCriteria = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblFilterOptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTlReports = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblPickReport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblReportDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpPreview = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcSample = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnGenerate = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelection)).BeginInit();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOSDistribution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLinuxPatchGroups.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sample.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProducts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPatchGroups.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkViewCurrentStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConsoles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDeployments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScans.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLinuxDeployments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilterOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbPatchGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbConsoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDeployments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbScans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkViewCurrentStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLinuxPatchGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbLinuxDeployments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOSDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxIavaFilterCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblFilterOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTlReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblPickReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblReportDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnGenerate)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPickReport
            // 
            this.lblPickReport.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblPickReport.Appearance.FontSizeDelta")));
            this.lblPickReport.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblPickReport.Appearance.FontStyleDelta")));
            this.lblPickReport.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblPickReport, "lblPickReport");
            this.lblPickReport.Name = "lblPickReport";
            this.lblPickReport.StyleController = this.pnlSelection;
            // 
            // pnlSelection
            // 
            this.pnlSelection.AllowCustomization = false;
            resources.ApplyResources(this.pnlSelection, "pnlSelection");
            this.pnlSelection.Controls.Add(this.btnAdvancedFilters);
            this.pnlSelection.Controls.Add(this.cmbOSDistribution);
            this.pnlSelection.Controls.Add(this.cmbLinuxPatchGroups);
            this.pnlSelection.Controls.Add(this.tlReports);
            this.pnlSelection.Controls.Add(this.btnCancel);
            this.pnlSelection.Controls.Add(this.btnHelp);
            this.pnlSelection.Controls.Add(this.sample);
            this.pnlSelection.Controls.Add(this.lblReportDescription);
            this.pnlSelection.Controls.Add(this.uxIavaFilterCriteria);
            this.pnlSelection.Controls.Add(this.btnGenerate);
            this.pnlSelection.Controls.Add(this.cmbProducts);
            this.pnlSelection.Controls.Add(this.cmbPatchGroups);
            this.pnlSelection.Controls.Add(this.chkViewCurrentStatus);
            this.pnlSelection.Controls.Add(this.cmbConsoles);
            this.pnlSelection.Controls.Add(this.lblFilterOptions);
            this.pnlSelection.Controls.Add(this.cmbDeployments);
            this.pnlSelection.Controls.Add(this.lblPickReport);
            this.pnlSelection.Controls.Add(this.cmbScans);
            this.pnlSelection.Controls.Add(this.numDays);
            this.pnlSelection.Controls.Add(this.cmbLinuxDeployments);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(503, 440, 1161, 516);
            this.pnlSelection.Root = this.root;
            // 
            // btnAdvancedFilters
            // 
            this.btnAdvancedFilters.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnAdvancedFilters, "btnAdvancedFilters");
            this.btnAdvancedFilters.Name = "btnAdvancedFilters";
            this.btnAdvancedFilters.StyleController = this.pnlSelection;
            this.btnAdvancedFilters.Click += new System.EventHandler(this.BtnAdvancedFiltersClick);
            // 
            // cmbOSDistribution
            // 
            resources.ApplyResources(this.cmbOSDistribution, "cmbOSDistribution");
            this.cmbOSDistribution.Name = "cmbOSDistribution";
            this.cmbOSDistribution.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbOSDistribution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbOSDistribution.Properties.Buttons"))))});
            this.cmbOSDistribution.Properties.PopupSizeable = true;
            this.cmbOSDistribution.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbOSDistribution.StyleController = this.pnlSelection;
            // 
            // cmbLinuxPatchGroups
            // 
            resources.ApplyResources(this.cmbLinuxPatchGroups, "cmbLinuxPatchGroups");
            this.cmbLinuxPatchGroups.Name = "cmbLinuxPatchGroups";
            this.cmbLinuxPatchGroups.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbLinuxPatchGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbLinuxPatchGroups.Properties.Buttons"))))});
            this.cmbLinuxPatchGroups.Properties.PopupSizeable = true;
            this.cmbLinuxPatchGroups.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbLinuxPatchGroups.StyleController = this.pnlSelection;
            // 
            // tlReports
            // 
            this.tlReports.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colReportName});
            this.tlReports.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tlReports, "tlReports");
            this.tlReports.MinWidth = 100;
            this.tlReports.Name = "tlReports";
            this.tlReports.OptionsBehavior.ReadOnly = true;
            this.tlReports.SelectImageList = this.reportImages;
            this.tlReports.StateImageList = this.reportImages;
            this.tlReports.TreeLevelWidth = 12;
            this.tlReports.TreeViewColumn = this.colReportName;
            // 
            // colReportName
            // 
            resources.ApplyResources(this.colReportName, "colReportName");
            this.colReportName.FieldName = "Report";
            this.colReportName.Name = "colReportName";
            this.colReportName.OptionsColumn.AllowEdit = false;
            this.colReportName.OptionsColumn.AllowMove = false;
            this.colReportName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colReportName.OptionsColumn.AllowSort = false;
            this.colReportName.OptionsColumn.ReadOnly = true;
            this.colReportName.OptionsColumn.ShowInCustomizationForm = false;
            this.colReportName.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlSelection;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            this.btnHelp.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlSelection;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // sample
            // 
            this.sample.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.sample, "sample");
            this.sample.Name = "sample";
            this.sample.Properties.AllowFocused = false;
            this.sample.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.sample.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.sample.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.sample.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sample.Properties.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
            this.sample.Properties.ReadOnly = true;
            this.sample.Properties.ShowMenu = false;
            this.sample.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.sample.StyleController = this.pnlSelection;
            // 
            // lblReportDescription
            // 
            resources.ApplyResources(this.lblReportDescription, "lblReportDescription");
            this.lblReportDescription.Name = "lblReportDescription";
            this.lblReportDescription.StyleController = this.pnlSelection;
            // 
            // uxIavaFilterCriteria
            // 
            resources.ApplyResources(this.uxIavaFilterCriteria, "uxIavaFilterCriteria");
            this.uxIavaFilterCriteria.Name = "uxIavaFilterCriteria";
            // 
            // btnGenerate
            // 
            this.btnGenerate.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnGenerate, "btnGenerate");
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.StyleController = this.pnlSelection;
            this.btnGenerate.Click += new System.EventHandler(this.BtnGenerateReportClick);
            // 
            // cmbProducts
            // 
            resources.ApplyResources(this.cmbProducts, "cmbProducts");
            this.cmbProducts.Name = "cmbProducts";
            this.cmbProducts.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbProducts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbProducts.Properties.Buttons"))))});
            this.cmbProducts.Properties.PopupFormMinSize = new System.Drawing.Size(439, 40);
            this.cmbProducts.Properties.PopupSizeable = true;
            this.cmbProducts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbProducts.StyleController = this.pnlSelection;
            // 
            // cmbPatchGroups
            // 
            resources.ApplyResources(this.cmbPatchGroups, "cmbPatchGroups");
            this.cmbPatchGroups.Name = "cmbPatchGroups";
            this.cmbPatchGroups.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbPatchGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbPatchGroups.Properties.Buttons"))))});
            this.cmbPatchGroups.Properties.PopupFormMinSize = new System.Drawing.Size(439, 40);
            this.cmbPatchGroups.Properties.PopupSizeable = true;
            this.cmbPatchGroups.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPatchGroups.StyleController = this.pnlSelection;
            // 
            // chkViewCurrentStatus
            // 
            resources.ApplyResources(this.chkViewCurrentStatus, "chkViewCurrentStatus");
            this.chkViewCurrentStatus.AutoSizeInLayoutControl = true;
            this.chkViewCurrentStatus.CausesValidation = false;
            this.chkViewCurrentStatus.Name = "chkViewCurrentStatus";
            this.chkViewCurrentStatus.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkViewCurrentStatus.Properties.AutoWidth = true;
            this.chkViewCurrentStatus.Properties.Caption = resources.GetString("chkViewCurrentStatus.Properties.Caption");
            this.chkViewCurrentStatus.StyleController = this.pnlSelection;
            // 
            // cmbConsoles
            // 
            resources.ApplyResources(this.cmbConsoles, "cmbConsoles");
            this.cmbConsoles.Name = "cmbConsoles";
            this.cmbConsoles.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbConsoles.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbConsoles.Properties.Buttons"))))});
            this.cmbConsoles.Properties.PopupFormMinSize = new System.Drawing.Size(439, 40);
            this.cmbConsoles.Properties.PopupSizeable = true;
            this.cmbConsoles.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbConsoles.StyleController = this.pnlSelection;
            // 
            // lblFilterOptions
            // 
            this.lblFilterOptions.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblFilterOptions.Appearance.FontSizeDelta")));
            this.lblFilterOptions.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblFilterOptions.Appearance.FontStyleDelta")));
            this.lblFilterOptions.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblFilterOptions, "lblFilterOptions");
            this.lblFilterOptions.Name = "lblFilterOptions";
            this.lblFilterOptions.StyleController = this.pnlSelection;
            // 
            // cmbDeployments
            // 
            resources.ApplyResources(this.cmbDeployments, "cmbDeployments");
            this.cmbDeployments.Name = "cmbDeployments";
            this.cmbDeployments.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbDeployments.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDeployments.Properties.Buttons"))))});
            this.cmbDeployments.Properties.PopupFormMinSize = new System.Drawing.Size(439, 40);
            this.cmbDeployments.Properties.PopupSizeable = true;
            this.cmbDeployments.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDeployments.StyleController = this.pnlSelection;
            // 
            // cmbScans
            // 
            resources.ApplyResources(this.cmbScans, "cmbScans");
            this.cmbScans.Name = "cmbScans";
            this.cmbScans.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbScans.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbScans.Properties.Buttons"))))});
            this.cmbScans.Properties.PopupFormMinSize = new System.Drawing.Size(439, 40);
            this.cmbScans.Properties.PopupSizeable = true;
            this.cmbScans.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbScans.StyleController = this.pnlSelection;
            // 
            // numDays
            // 
            resources.ApplyResources(this.numDays, "numDays");
            this.numDays.Name = "numDays";
            this.numDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numDays.Properties.IsFloatValue = false;
            this.numDays.Properties.Mask.EditMask = resources.GetString("numDays.Properties.Mask.EditMask");
            this.numDays.Properties.MaxValue = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numDays.StyleController = this.pnlSelection;
            this.numDays.Value = 0;
            this.numDays.EnabledChanged += new System.EventHandler(this.NumDaysEnabledChanged);
            // 
            // cmbLinuxDeployments
            // 
            resources.ApplyResources(this.cmbLinuxDeployments, "cmbLinuxDeployments");
            this.cmbLinuxDeployments.Name = "cmbLinuxDeployments";
            this.cmbLinuxDeployments.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbLinuxDeployments.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbLinuxDeployments.Properties.Buttons"))))});
            this.cmbLinuxDeployments.Properties.PopupFormMinSize = new System.Drawing.Size(439, 40);
            this.cmbLinuxDeployments.Properties.PopupSizeable = true;
            this.cmbLinuxDeployments.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbLinuxDeployments.StyleController = this.pnlSelection;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpLeft,
            this.grpPreview});
            this.root.Name = "Root";
            this.root.Size = new System.Drawing.Size(1066, 626);
            this.root.TextVisible = false;
            // 
            // grpLeft
            // 
            resources.ApplyResources(this.grpLeft, "grpLeft");
            this.grpLeft.GroupBordersVisible = false;
            this.grpLeft.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpFilterOptions,
            this.lcUxIavaFilterCriteria,
            this.lcLblFilterOptions,
            this.lcTlReports,
            this.lcLblPickReport,
            this.lcLblReportDescription,
            this.layoutControlItem1,
            this.emptySpaceItem3});
            this.grpLeft.Location = new System.Drawing.Point(0, 0);
            this.grpLeft.Name = "grpLeft";
            this.grpLeft.Size = new System.Drawing.Size(708, 606);
            this.grpLeft.TextVisible = false;
            // 
            // grpFilterOptions
            // 
            resources.ApplyResources(this.grpFilterOptions, "grpFilterOptions");
            this.grpFilterOptions.GroupBordersVisible = false;
            this.grpFilterOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCmbProducts,
            this.lcCmbPatchGroups,
            this.lcCmbConsoles,
            this.lcCmbDeployments,
            this.lcNumDays,
            this.lcCmbScans,
            this.lcChkViewCurrentStatus,
            this.lcLinuxPatchGroups,
            this.lcCmbLinuxDeployments,
            this.lcOSDistribution});
            this.grpFilterOptions.Location = new System.Drawing.Point(254, 366);
            this.grpFilterOptions.Name = "grpFilterOptions";
            this.grpFilterOptions.Size = new System.Drawing.Size(454, 240);
            this.grpFilterOptions.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpFilterOptions.TextVisible = false;
            // 
            // lcCmbProducts
            // 
            this.lcCmbProducts.Control = this.cmbProducts;
            this.lcCmbProducts.Location = new System.Drawing.Point(0, 144);
            this.lcCmbProducts.Name = "lcCmbProducts";
            this.lcCmbProducts.Size = new System.Drawing.Size(454, 24);
            this.lcCmbProducts.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCmbProducts, "lcCmbProducts");
            this.lcCmbProducts.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcCmbPatchGroups
            // 
            this.lcCmbPatchGroups.Control = this.cmbPatchGroups;
            this.lcCmbPatchGroups.Location = new System.Drawing.Point(0, 120);
            this.lcCmbPatchGroups.Name = "lcCmbPatchGroups";
            this.lcCmbPatchGroups.Size = new System.Drawing.Size(454, 24);
            this.lcCmbPatchGroups.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCmbPatchGroups, "lcCmbPatchGroups");
            this.lcCmbPatchGroups.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcCmbConsoles
            // 
            this.lcCmbConsoles.Control = this.cmbConsoles;
            this.lcCmbConsoles.Location = new System.Drawing.Point(0, 96);
            this.lcCmbConsoles.Name = "lcCmbConsoles";
            this.lcCmbConsoles.Size = new System.Drawing.Size(454, 24);
            this.lcCmbConsoles.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCmbConsoles, "lcCmbConsoles");
            this.lcCmbConsoles.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcCmbDeployments
            // 
            this.lcCmbDeployments.Control = this.cmbDeployments;
            this.lcCmbDeployments.Location = new System.Drawing.Point(0, 72);
            this.lcCmbDeployments.Name = "lcCmbDeployments";
            this.lcCmbDeployments.Size = new System.Drawing.Size(454, 24);
            this.lcCmbDeployments.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCmbDeployments, "lcCmbDeployments");
            this.lcCmbDeployments.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcNumDays
            // 
            this.lcNumDays.Control = this.numDays;
            this.lcNumDays.Location = new System.Drawing.Point(0, 48);
            this.lcNumDays.Name = "lcNumDays";
            this.lcNumDays.Size = new System.Drawing.Size(454, 24);
            this.lcNumDays.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcNumDays, "lcNumDays");
            this.lcNumDays.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcCmbScans
            // 
            this.lcCmbScans.Control = this.cmbScans;
            this.lcCmbScans.Location = new System.Drawing.Point(0, 24);
            this.lcCmbScans.Name = "lcCmbScans";
            this.lcCmbScans.Size = new System.Drawing.Size(454, 24);
            this.lcCmbScans.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCmbScans, "lcCmbScans");
            this.lcCmbScans.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcChkViewCurrentStatus
            // 
            this.lcChkViewCurrentStatus.Control = this.chkViewCurrentStatus;
            this.lcChkViewCurrentStatus.Location = new System.Drawing.Point(0, 0);
            this.lcChkViewCurrentStatus.Name = "lcChkViewCurrentStatus";
            this.lcChkViewCurrentStatus.Size = new System.Drawing.Size(454, 24);
            this.lcChkViewCurrentStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkViewCurrentStatus.TextVisible = false;
            // 
            // lcLinuxPatchGroups
            // 
            this.lcLinuxPatchGroups.Control = this.cmbLinuxPatchGroups;
            this.lcLinuxPatchGroups.Location = new System.Drawing.Point(0, 168);
            this.lcLinuxPatchGroups.Name = "lcLinuxPatchGroups";
            this.lcLinuxPatchGroups.Size = new System.Drawing.Size(454, 24);
            this.lcLinuxPatchGroups.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcLinuxPatchGroups, "lcLinuxPatchGroups");
            this.lcLinuxPatchGroups.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcCmbLinuxDeployments
            // 
            this.lcCmbLinuxDeployments.Control = this.cmbLinuxDeployments;
            resources.ApplyResources(this.lcCmbLinuxDeployments, "lcCmbLinuxDeployments");
            this.lcCmbLinuxDeployments.Location = new System.Drawing.Point(0, 192);
            this.lcCmbLinuxDeployments.Name = "lcCmbLinuxDeployments";
            this.lcCmbLinuxDeployments.Size = new System.Drawing.Size(454, 24);
            this.lcCmbLinuxDeployments.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcCmbLinuxDeployments.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcOSDistribution
            // 
            this.lcOSDistribution.Control = this.cmbOSDistribution;
            this.lcOSDistribution.Location = new System.Drawing.Point(0, 216);
            this.lcOSDistribution.Name = "lcOSDistribution";
            this.lcOSDistribution.Size = new System.Drawing.Size(454, 24);
            this.lcOSDistribution.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcOSDistribution, "lcOSDistribution");
            this.lcOSDistribution.TextSize = new System.Drawing.Size(156, 13);
            // 
            // lcUxIavaFilterCriteria
            // 
            this.lcUxIavaFilterCriteria.Control = this.uxIavaFilterCriteria;
            this.lcUxIavaFilterCriteria.Location = new System.Drawing.Point(254, 23);
            this.lcUxIavaFilterCriteria.Name = "lcUxIavaFilterCriteria";
            this.lcUxIavaFilterCriteria.Size = new System.Drawing.Size(454, 214);
            this.lcUxIavaFilterCriteria.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxIavaFilterCriteria.TextVisible = false;
            this.lcUxIavaFilterCriteria.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcLblFilterOptions
            // 
            this.lcLblFilterOptions.Control = this.lblFilterOptions;
            this.lcLblFilterOptions.Location = new System.Drawing.Point(254, 0);
            this.lcLblFilterOptions.Name = "lcLblFilterOptions";
            this.lcLblFilterOptions.Size = new System.Drawing.Size(454, 23);
            this.lcLblFilterOptions.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblFilterOptions.TextVisible = false;
            // 
            // lcTlReports
            // 
            this.lcTlReports.Control = this.tlReports;
            this.lcTlReports.Location = new System.Drawing.Point(0, 23);
            this.lcTlReports.Name = "lcTlReports";
            this.lcTlReports.Size = new System.Drawing.Size(254, 583);
            this.lcTlReports.TextSize = new System.Drawing.Size(0, 0);
            this.lcTlReports.TextVisible = false;
            // 
            // lcLblPickReport
            // 
            this.lcLblPickReport.Control = this.lblPickReport;
            this.lcLblPickReport.Location = new System.Drawing.Point(0, 0);
            this.lcLblPickReport.Name = "lcLblPickReport";
            this.lcLblPickReport.Size = new System.Drawing.Size(254, 23);
            this.lcLblPickReport.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblPickReport.TextVisible = false;
            // 
            // lcLblReportDescription
            // 
            this.lcLblReportDescription.Control = this.lblReportDescription;
            this.lcLblReportDescription.Location = new System.Drawing.Point(254, 237);
            this.lcLblReportDescription.Name = "lcLblReportDescription";
            this.lcLblReportDescription.Size = new System.Drawing.Size(454, 102);
            resources.ApplyResources(this.lcLblReportDescription, "lcLblReportDescription");
            this.lcLblReportDescription.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcLblReportDescription.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcLblReportDescription.TextSize = new System.Drawing.Size(57, 13);
            this.lcLblReportDescription.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnAdvancedFilters;
            this.layoutControlItem1.Location = new System.Drawing.Point(254, 339);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(132, 27);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(386, 339);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(322, 27);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // grpPreview
            // 
            resources.ApplyResources(this.grpPreview, "grpPreview");
            this.grpPreview.GroupBordersVisible = false;
            this.grpPreview.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcSample,
            this.lcBtnHelp,
            this.emptySpaceItem1,
            this.lcBtnCancel,
            this.emptySpaceItem2,
            this.lcBtnGenerate});
            this.grpPreview.Location = new System.Drawing.Point(708, 0);
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.Size = new System.Drawing.Size(338, 606);
            this.grpPreview.TextVisible = false;
            // 
            // lcSample
            // 
            this.lcSample.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lcSample.AppearanceItemCaption.FontSizeDelta")));
            this.lcSample.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcSample.AppearanceItemCaption.FontStyleDelta")));
            this.lcSample.AppearanceItemCaption.Options.UseFont = true;
            this.lcSample.Control = this.sample;
            this.lcSample.Location = new System.Drawing.Point(0, 0);
            this.lcSample.Name = "lcSample";
            this.lcSample.Size = new System.Drawing.Size(310, 419);
            resources.ApplyResources(this.lcSample, "lcSample");
            this.lcSample.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcSample.TextSize = new System.Drawing.Size(156, 19);
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(310, 0);
            this.lcBtnHelp.MaxSize = new System.Drawing.Size(28, 28);
            this.lcBtnHelp.MinSize = new System.Drawing.Size(28, 28);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(28, 429);
            this.lcBtnHelp.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 419);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(310, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnCancel.Control = this.btnCancel;
            resources.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
            this.lcBtnCancel.Location = new System.Drawing.Point(259, 429);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 177);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 429);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(163, 177);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnGenerate
            // 
            this.lcBtnGenerate.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnGenerate.Control = this.btnGenerate;
            resources.ApplyResources(this.lcBtnGenerate, "lcBtnGenerate");
            this.lcBtnGenerate.Location = new System.Drawing.Point(163, 429);
            this.lcBtnGenerate.Name = "lcBtnGenerate";
            this.lcBtnGenerate.Size = new System.Drawing.Size(96, 177);
            this.lcBtnGenerate.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnGenerate.TextVisible = false;
            // 
            // ReportGallery
            // 
            this.AcceptButton = this.btnGenerate;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlSelection);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportGallery";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelection)).EndInit();
            this.pnlSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOSDistribution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLinuxPatchGroups.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sample.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProducts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPatchGroups.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkViewCurrentStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConsoles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDeployments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScans.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLinuxDeployments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilterOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbPatchGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDeployments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbScans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkViewCurrentStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLinuxPatchGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbLinuxDeployments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOSDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxIavaFilterCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblFilterOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTlReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblPickReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblReportDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnGenerate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
