/*
 * Builds a dashboard panel with two statistics charts (patch coverage per operating system, and
 * application-control assignment), link buttons and help links, and rebuilds it on demand.
 * OnLoadAsync adds two child controls, wires the buttons, subscribes to the state event aggregator
 * and starts a reload. ReloadAsync lets one reload run at a time through a semaphore. Inside it,
 * LoadInternalAsync fetches the data with ConfigureAwait(false) and then posts the visibility
 * changes and chart building back to the UI. Reloads are also triggered by license refresh
 * messages, statistics reload messages and skin changes. Dispose unsubscribes, unhooks the global
 * skin event and disposes the semaphore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Summaries;
using MELRERO.Engines;
using MELRERO.Licensing.Protect;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

namespace MELRERO.Protect.Forms.Main
{
    /// <summary>
    /// Main dashboard panel that shows patch and application control statistics and helpful links.
    /// </summary>
    public sealed class MainPanel : EmbeddedUserControl,
        IListener<ReloadMainPanelStatisticsMessage>,
        IListener<RefreshLicenseMessage>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MainPanel class.
        /// </summary>
        public MainPanel()
        {
            // Only the designer layout is built here; the recent-events and definition-version
            // controls are created later in OnLoadAsync and placed into their layout items.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// The order matters. The panel subscribes before it publishes the reload message, so it is
        /// already registered when that message goes out. The direct ReloadAsync call then shares
        /// the same one-at-a-time guard as any reload the message causes.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            StartLoadingIndicator();

            // BeginUpdate/EndUpdate bracket the control additions so the layout is recalculated
            // once, not after each add.
            pnlMainPanel.BeginUpdate();

            var mainPanelEventControl = new MainPanelRecentEventsSmall();
            pnlMainPanel.Controls.Add(mainPanelEventControl);
            // Assigning the control to the layout item puts it in the slot the designer reserved
            // under grpStatus.
            lcMainPanelRecentEventsSmall.Control = mainPanelEventControl;

            var uxDefinitions = new DefinitionVersions();
            pnlMainPanel.Controls.Add(uxDefinitions);
            lcUxDefinitions.Control = uxDefinitions;
            // Zero padding and margin let the definitions control fill its layout item, which also
            // has zero padding in the designer.
            uxDefinitions.Padding = new Padding(0);
            uxDefinitions.Margin = new Padding(0);

            pnlMainPanel.EndUpdate();

            // Click handlers are attached here rather than in the designer. Every link button only
            // publishes messages or opens help, so the panel itself never navigates.
            btnBestPractices.Click += BtnBestPracticesPatchClick;
            btnGetStarted.Click += BtnGetStartedClick;

            btnImportCVEs.Click += LnkImportCvesOpenLink;
            btnNewAgentless.Click += LnkNewAgentlessOpenLink;
            btnMachineView.Click += LnkMachineViewOpenLink;

            btnViewAcEvents.Click += LnkViewAcEventsOpenLink;
            btnViewAcConfigs.Click += LnkViewAcConfigsOpenLink;
            btnNewAcConfig.Click += LnkNewAcConfigOpenLink;

            btnContactSupport.Click += BtnContactSupportClick;

            // This is an event on the shared default look-and-feel object, so Dispose detaches it.
            // Otherwise that object would keep this panel reachable and keep calling it after
            // disposal.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged +=
                ActiveLookAndFeelStyleChanged;
            StateEventAggregator.Subscribe(this);

            StateEventAggregator.Publish(new ReloadMainPanelStatisticsMessage());
            return ReloadAsync();
        }

        protected override void SetResources()
        {
            // Help binding and skin values are skipped in design mode, where the runtime help
            // source and look-and-feel are not needed.
            if (!this.IsActuallyDesignMode())
            {
                helpProvider.ConfigureSource();
                // Binds this panel to the numeric help topic given here; the same HelpController
                // id scheme is used by the two help buttons below.
                helpProvider.Bind(this, 99);
                pnlMainPanel.BeginUpdate();

                grpHelpfulLinks.CaptionImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
                grpHelpfulLinks.CaptionImageOptions.SvgImage = SvgImages.Help;

                ApplySkinValues();

                pnlMainPanel.EndUpdate();
            }
        }

        /// <summary>
        /// Called from Dispose on both disposal paths. After this the panel no longer receives
        /// reload or license messages.
        /// </summary>
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// The listener interface returns void, so this is async void. A non-recoverable exception
        /// rethrown by ReloadAsync escapes to the synchronization context instead of to the
        /// publisher.
        /// </summary>
        public async void Receive(RefreshLicenseMessage receivedEvent)
        {
            await this.ReloadAsync().ConfigureAwait(true);
        }

        public async void Receive(ReloadMainPanelStatisticsMessage receivedEvent)
        {
            await ReloadAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// A skin change reapplies images, button colors and group styles, then reloads. The reload
        /// is needed because BuildChart reads the brand colors and panel color at build time.
        /// </summary>
        private async void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            ApplySkinValues();
            await this.ReloadAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Shared by SetResources and the skin-change handler, so it must stay safe to run
        /// repeatedly; each call simply overwrites the same properties.
        /// </summary>
        private void ApplySkinValues()
        {
            logoPatch.ApplyReadOnlyDefaults();
            logoPatch.SetImage(SvgImages.PatchBandage, new Size(64, 64));
            logoAC.ApplyReadOnlyDefaults();
            logoAC.SetImage(SvgImages.ApplicationControl, new Size(64, 64));

            ConfigureButtons();

            ConfigureGroups();

            ConfigureCharts();

            btnBestPractices.ApplyFlatButtonStyle();
            btnContactSupport.ApplyFlatButtonStyle();
            btnGetStarted.ApplyFlatButtonStyle();
        }

        /// <summary>
        /// Applies the same look to the six link-style buttons: the left padding from
        /// _bigButtonPadding, hyperlink text color and a font size matched to a 32-pixel image.
        /// </summary>
        private void ConfigureButtons()
        {
            var buttons = new[] {btnMachineView, btnNewAgentless, btnImportCVEs, btnViewAcConfigs, btnViewAcEvents, btnNewAcConfig};
            foreach (var button in buttons)
            {
                button.Padding = _bigButtonPadding;
                button.Appearance.ForeColor = STUserLookAndFeel.HyperlinkTextColor;
                button.SetFontSizeToAlignWithImage32();
            }
        }

        /// <summary>
        /// Sets the card style on the patch and application-control groups; the right-column groups
        /// keep their designer style.
        /// </summary>
        private void ConfigureGroups()
        {
            var patchGroups = new[] {grpPatch, grpDraroRos, grpPatchStats };
            foreach (var patchGroup in patchGroups)
            {
                patchGroup.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            }

            var acGroups = new[] { grpAC, grpACLinks, grpACStats };
            foreach (var acGroup in acGroups)
            {
                acGroup.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            }
        }

        /// <summary>
        /// Sets the initial chart background. BuildChart sets it again because ResetToDefault
        /// clears it.
        /// </summary>
        private void ConfigureCharts()
        {
            acChart.BackColor = STPanel.DefaultPanelColor;
            patchChart.BackColor = STPanel.DefaultPanelColor;
        }

        private void BtnBestPracticesPatchClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(65);
        }

        private async void BtnContactSupportClick(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UsageDetail, "mainPanel.click.contactSupport"));
            await ProcessUtilities.OpenUrlAsync(ProtectCatalog.SupportUri).ConfigureAwait(true);
        }

        private void BtnGetStartedClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(30);
        }

        /// <summary>
        /// Rebuilds the patch chart from scratch: ResetToDefault drops the previous series, so
        /// repeated reloads do not stack old data. The bars have two arguments, Windows and Linux.
        /// Agentless has only a Windows point, so the Linux bar stacks just Unmanaged and Agent.
        /// </summary>
        private void BuildChart(PatchPlatformStatistics platformStatistics)
        {
            patchChart.BeginInit();
            patchChart.ResetToDefault();
            patchChart.BackColor = STPanel.DefaultPanelColor;
            patchChart.BorderOptions.Visibility = DefaultBoolean.True;
            patchChart.Titles[0].Visibility = DefaultBoolean.True;
            // The title percentage is recent assessments over total machines; for example, 45
            // assessed of 60 machines gives 0.75.
            patchChart.Titles[0].Text = ShowPatchPercentage(platformStatistics.RecentPatchAssessmentCount,
                platformStatistics.TotalMachineCount);

            var innerGroupAgentless = new DevExpress.XtraCharts.Series(FormResources.Agentless,
                DevExpress.XtraCharts.ViewType.StackedBar)
            {
                LabelsVisibility = DefaultBoolean.True, ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative, LegendTextPattern = "{VP}"
            };
            var innerGroupAgent = new DevExpress.XtraCharts.Series(FormResources.Agent,
                DevExpress.XtraCharts.ViewType.StackedBar)
            {
                LabelsVisibility = DefaultBoolean.True, ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative, LegendTextPattern = "{VP}"
            };
            var innerGroupUnmanaged = new DevExpress.XtraCharts.Series(FormResources.Unmanaged,
                DevExpress.XtraCharts.ViewType.StackedBar)
            {
                LabelsVisibility = DefaultBoolean.True, ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative, LegendTextPattern = "{VP}"
            };

            // Counts are read from both lookups with no null check, so each lookup must return an
            // object for its platform.
            PatchManagedMachineStatistics windowsStatistics = platformStatistics.FindPatchMachineStatistics(OSType.Windows);
            PatchManagedMachineStatistics linuxStatistics = platformStatistics.FindPatchMachineStatistics(OSType.Linux);

            innerGroupAgent.Points.Add(new DevExpress.XtraCharts.SeriesPoint(FormResources.Windows, windowsStatistics.AgentCount)
                {Color = STUserLookAndFeel.BrandWindowsBlue });
            innerGroupAgent.Points.Add(new DevExpress.XtraCharts.SeriesPoint(FormResources.Linux, linuxStatistics.AgentCount)
                {Color = STUserLookAndFeel.BrandWindowsBlue });

            // The agentless color is the brand blue blended halfway (0.5) toward white, which sets
            // it apart from the agent segment stacked on the same Windows bar.
            innerGroupAgentless.Points.Add(new DevExpress.XtraCharts.SeriesPoint(FormResources.Windows, windowsStatistics.AgentlessCount)
                { Color = STUserLookAndFeel.BrandWindowsBlue.LinearInterpolate(Color.White, 0.5F)});

            innerGroupUnmanaged.Points.Add(new DevExpress.XtraCharts.SeriesPoint(FormResources.Windows, windowsStatistics.UnmanagedCount)
                { Color = STUserLookAndFeel.BrandUnmanagedGray});
            innerGroupUnmanaged.Points.Add(new DevExpress.XtraCharts.SeriesPoint(FormResources.Linux, linuxStatistics.UnmanagedCount)
                { Color = STUserLookAndFeel.BrandUnmanagedGray });

            // The order of AddRange sets the stacking order within each bar, with unmanaged first.
            patchChart.Series.AddRange(new[] { innerGroupUnmanaged, innerGroupAgent, innerGroupAgentless });

            // Axes are only configured when the diagram is an XY diagram. AutoSizeAxis gets the
            // total machine count so the value axis can cover the largest possible stack.
            if (patchChart.Diagram is DevExpress.XtraCharts.XYDiagram diagram)
            {
                patchChart.AutoSizeAxis(platformStatistics.TotalMachineCount);

                diagram.AxisY.Visibility = DefaultBoolean.True;
                diagram.AxisY.Label.TextPattern = "{A}";
                diagram.AxisY.Title.Text = FormResources.Machines;
                diagram.AxisY.Title.Visibility = DefaultBoolean.True;
                diagram.AxisX.Visibility = DefaultBoolean.True;
                diagram.AxisX.Label.TextPattern = "{A}";
                diagram.AxisX.Title.Text = FormResources.OperatingSystem;
                diagram.AxisX.Title.Visibility = DefaultBoolean.True;
                // Shows a total above each stacked bar, so the per-platform sum is visible even
                // though the legend is hidden below.
                diagram.DefaultPane.StackedBarTotalLabel.Visible = true;
            }

            patchChart.Legend.Visibility = DefaultBoolean.False;
            patchChart.EndInit();
        }

        /// <summary>
        /// Builds the application-control pie from two slices. For example, 40 machines with 30
        /// enabled gives managed 30, notConfigured 10, and a title of 75%.
        /// </summary>
        private void BuildChart(ACStatistics statistics)
        {
            int notConfigured = statistics.MachineCount - statistics.ConfigurationEnabledCount;
            int managed = statistics.ConfigurationEnabledCount;

            acChart.BeginInit();
            acChart.ResetToDefault();
            acChart.BackColor = STPanel.DefaultPanelColor;
            acChart.BorderOptions.Visibility = DefaultBoolean.True;
            acChart.Titles[0].Visibility = DefaultBoolean.True;
            acChart.Titles[0].Text = ShowACPercentage(managed, notConfigured);

            var pieSeries = ChartExtensions.CreateDefaultSeries(string.Empty, DevExpress.XtraCharts.ViewType.Pie);
            pieSeries.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            pieSeries.Label.TextPattern = "{A}: {V}";
            pieSeries.Label.TextAlignment = StringAlignment.Center;
            // Slice labels are hidden; the legend set below, outside the chart on the right,
            // carries the slice names instead.
            pieSeries.LabelsVisibility = DefaultBoolean.False;
            if (pieSeries.Label is DevExpress.XtraCharts.PieSeriesLabel label)
            {
                // Label position and color are set only when the series label is a pie label,
                // which the pattern match checks before casting.
                label.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.TwoColumns;
                label.TextColor = Color.Empty;
            }

            var managedPoint = new DevExpress.XtraCharts.SeriesPoint(FormResources.ACAssigned, managed) { Color = STUserLookAndFeel.BrandWindowsBlue};
            var notManagedPoint = new DevExpress.XtraCharts.SeriesPoint(FormResources.ACNotAssigned, notConfigured) { Color = STUserLookAndFeel.BrandUnmanagedGray };
            pieSeries.Points.AddRange(new[] { managedPoint, notManagedPoint });

            acChart.Series.Add(pieSeries);
            acChart.Legend.Visibility = DefaultBoolean.True;
            acChart.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.RightOutside;
            acChart.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.Center;
            acChart.EndInit();
        }

        /// <summary>
        /// Each link handler follows the same two steps: a usage telemetry message, then a message
        /// that another listener acts on to import, navigate or create.
        /// </summary>
        private void LnkImportCvesOpenLink(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UsageDetail, "mainPanel.click.import.cves"));
            StateEventAggregator.Publish(new ImportItemMessage(NamedItem.Cves));
        }

        private void LnkMachineViewOpenLink(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UsageDetail, "mainPanel.click.view.machines"));
            StateEventAggregator.Publish(new NavigateToMachineViewMessage(NamedItem.MachineView));
        }

        private void LnkNewAcConfigOpenLink(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UsageDetail, "mainPanel.click.acConfig.new"));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AppControlConfiguration));
        }

        private void LnkNewAgentlessOpenLink(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UsageDetail, "mainPanel.click.agentlessOperation.new"));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AgentlessOperation));
        }

        private void LnkViewAcConfigsOpenLink(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UsageDetail, "mainPanel.click.acConfig.view"));
            StateEventAggregator.Publish(new NavigateToMessage(NamedItem.AppControlConfigurations));
        }

        private void LnkViewAcEventsOpenLink(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UsageDetail, "mainPanel.click.view.acEvents"));
            StateEventAggregator.Publish(new NavigateToApplicationControlEventsMessage());
        }

        /// <summary>
        /// The part before the first await runs on the caller's thread, which is the UI thread when
        /// called through ReloadAsync. After the ConfigureAwait(false) awaits, work may continue
        /// off the UI thread, so all later control updates go through Post.
        /// </summary>
        private async Task LoadInternalAsync()
        {
            bool acVisible = ClientPermissions.CanViewApplicationControlEvents;
            grpACLinks.SetVisibility(acVisible);
            grpACStats.SetVisibility(acVisible);
            grpACLogo.SetVisibility(acVisible);

            // Copies the patch column's spacer height to the application-control column so the two
            // stat cards stay aligned.
            emptySpaceItemACPanel.Height = emptySpaceItemPatchPanel.Height;

            bool patchVisible = ClientPermissions.IsPatchVisible;
            grpPatch.SetVisibility(patchVisible);

            string contentSource = await ViewExtensions.BuildDownloadSourceStringAsync()
                .ConfigureAwait(false);

            // The statistics window is the last 30 days measured in UTC.
            var windowBegin = DateTime.UtcNow.AddDays(-30);
            PatchPlatformStatistics platformStats = await MachineController.FindPlatformStatisticsAsync(windowBegin,StateEventAggregator.Default)
                .ConfigureAwait(false);

            // Application-control statistics are fetched only when the user may see them; null
            // means no chart is built below.
            ACStatistics acStats = acVisible
                    ? await MachineController.FindApplicationControlStatisticsAsync(StateEventAggregator.Default)
                        .ConfigureAwait(false)
                    : null;

            // Runs on the UI thread. On success the loading indicator is stopped here; if a fetch
            // above throws a recoverable exception, ReloadAsync stops it instead.
            Post(() =>
            {
                grpDataVersions.Text = contentSource;
                bool canModify = ClientPermissions.CanModifyConfiguration;
                lcBtnNewAgentless.SetVisibility(ClientPermissions.CanScanOrDeploy);
                lcBtnImportCVEs.SetVisibility(canModify);
                lcBtnNewAcConfig.SetVisibility(ClientPermissions.CanModifyApplicationControl);
                lcBtnViewAcConfigs.SetVisibility(ClientPermissions.CanModifyApplicationControl);

                grpDataVersions.SetVisibility(patchVisible);
                grpStatus.SetVisibility(patchVisible);

                // The patch chart is rebuilt only when patch is visible, so a hidden patch section
                // keeps its old chart contents.
                if (patchVisible)
                {
                    BuildChart(platformStats);
                }

                if (acStats != null)
                {
                    BuildChart(acStats);
                }

                StopLoadingIndicator();
            });
        }

        /// <summary>
        /// Waits up to two seconds for the single slot. If another reload still holds it, the call
        /// logs and returns without reloading rather than queuing.
        /// </summary>
        private async Task ReloadAsync()
        {
            if (await _oneRefreshGuard.WaitAsync(TimeSpan.FromSeconds(2)).ConfigureAwait(true))
            {
                try
                {
                    $@"ReloadAsync".Trace().Verbose();
                    StartLoadingIndicator();
                    await LoadInternalAsync().ConfigureAwait(true);
                }
                catch (Exception ex)
                {
                    // Only exceptions classed as recoverable are handled here: they are logged,
                    // the spinner is stopped and an error message is published. Anything else is
                    // rethrown with its original stack.
                    CheckedExceptionResult result = RecoverableExceptionChecker.Check(ex);
                    if (!result.Recoverable)
                    {
                        throw;
                    }

                    ex.Message.Trace().Warning();
                    StopLoadingIndicator();
                    RecoverableExceptionChecker.PublishError(result, StateEventAggregator.Default);
                }
                finally
                {
                    // The null-conditional release covers the case where Dispose has already
                    // disposed the semaphore and set the field to null.
                    _oneRefreshGuard?.Release();
                }
            }
            else
            {
                "reload still in progress".Trace().Information();
            }
        }

        /// <summary>
        /// Percentage of machines with application control assigned. A zero total yields 0%.
        /// Pattern 1 formats as "n%" with no space, and 0 decimal digits rounds the value: for
        /// example, 2 of 3 gives 0.6667, shown as "67%".
        /// </summary>
        private static string ShowACPercentage(int managedCount, int unmanagedCount)
        {
            float totalCount = (float)managedCount + unmanagedCount;
            float result = 0.0F;
            if (totalCount > 0.0F)
            {
                result = managedCount / totalCount;
            }

            var numberFormatInfo = new System.Globalization.NumberFormatInfo
            {
                PercentPositivePattern = 1, PercentNegativePattern = 1
            };
            numberFormatInfo.PercentDecimalDigits = 0;
            string formattedPercent = result.ToString("P", numberFormatInfo);

            return string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                FormResources.MachinesAssignedAC_1,
                formattedPercent);
        }

        /// <summary>
        /// A zero total gives 0 rather than a division by zero; otherwise, for example, 45 of 60
        /// gives 0.75 before formatting.
        /// </summary>
        private static string ShowPatchPercentage(int managedCount, int totalCount)
        {
            float result = totalCount == 0 ? 0.0F : (float)managedCount / (float)totalCount;
            return ViewExtensions.FormatAsIntegerPercent(FormResources.PatchMachinesAssessed_1, result);
        }

        /// <summary>
        /// The spinner is started at the beginning of each reload. It is stopped either at the end
        /// of the posted UI work or in ReloadAsync's recoverable-exception path.
        /// </summary>
        private void StartLoadingIndicator()
        {
            this.spinner.Start();
        }

        private void StopLoadingIndicator()
        {
            this.spinner.Stop();
        }

        #region Disposable Members

        /// <summary>
        /// Cancellation and unsubscribing run on both disposal paths. Unhooking the global skin
        /// event and disposing the semaphore happen only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.SetCanceled();
            StopListening();

            if (disposing)
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -=
                    ActiveLookAndFeelStyleChanged;

                if (this._oneRefreshGuard != null)
                {
                    this._oneRefreshGuard.Dispose();
                    // Nulling the field makes the finally block in ReloadAsync skip Release
                    // instead of touching a disposed semaphore.
                    this._oneRefreshGuard = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MainPanel));
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.pnlMainPanel = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnContactSupport = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnBestPractices = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnGetStarted = new MELRERO.UI.UserControls.STSimpleButton();
            this.logoPatch = new DevExpress.XtraEditors.PictureEdit();
            this.lblPatchManagement = new MELRERO.UI.UserControls.STLabel();
            this.btnMachineView = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnNewAgentless = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnImportCVEs = new MELRERO.UI.UserControls.STSimpleButton();
            this.patchChart = new DevExpress.XtraCharts.ChartControl();
            this.logoAC = new DevExpress.XtraEditors.PictureEdit();
            this.lblApplicationControl = new MELRERO.UI.UserControls.STLabel();
            this.btnNewAcConfig = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnViewAcConfigs = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnViewAcEvents = new MELRERO.UI.UserControls.STSimpleButton();
            this.acChart = new DevExpress.XtraCharts.ChartControl();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpAC = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpACLinks = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnNewAcConfig = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewAcConfigs = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewAcEvents = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpACStats = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcAcChart = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemACPanel = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpACLogo = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLogoAC = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblApplicationControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpRight = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpHelpfulLinks = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnGetStarted = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnBestPracticesPatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpDataVersions = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcUxDefinitions = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpStatus = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcMainPanelRecentEventsSmall = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpPatch = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpPatchStats = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcPatchChart = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemPatchPanel = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpDraroRos = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnMachineView = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnImportCVEs = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnNewAgentless = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpPatchLogo = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLogoPatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblPatchManagement = new DevExpress.XtraLayout.LayoutControlItem();
            this.sepLeftOfRightColumn = new DevExpress.XtraLayout.SimpleSeparator();
            this.spinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
            ((System.ComponentModel.ISupportInitialize) (this.pnlMainPanel)).BeginInit();
            this.pnlMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.logoPatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.patchChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.logoAC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.acChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpAC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpACLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcBtnNewAcConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcBtnViewAcConfigs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcBtnViewAcEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpACStats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcAcChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.emptySpaceItemACPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpACLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcLogoAC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcLblApplicationControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpHelpfulLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcBtnGetStarted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcBtnBestPracticesPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpDataVersions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcUxDefinitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcMainPanelRecentEventsSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpPatchStats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcPatchChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.emptySpaceItemPatchPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpDraroRos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcBtnMachineView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcBtnImportCVEs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcBtnNewAgentless)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.grpPatchLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcLogoPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lcLblPatchManagement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.sepLeftOfRightColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMainPanel
            // 
            this.pnlMainPanel.AllowCustomization = false;
            this.pnlMainPanel.Controls.Add(this.btnContactSupport);
            this.pnlMainPanel.Controls.Add(this.btnBestPractices);
            this.pnlMainPanel.Controls.Add(this.btnGetStarted);
            this.pnlMainPanel.Controls.Add(this.logoPatch);
            this.pnlMainPanel.Controls.Add(this.lblPatchManagement);
            this.pnlMainPanel.Controls.Add(this.btnMachineView);
            this.pnlMainPanel.Controls.Add(this.btnNewAgentless);
            this.pnlMainPanel.Controls.Add(this.btnImportCVEs);
            this.pnlMainPanel.Controls.Add(this.patchChart);
            this.pnlMainPanel.Controls.Add(this.logoAC);
            this.pnlMainPanel.Controls.Add(this.lblApplicationControl);
            this.pnlMainPanel.Controls.Add(this.btnNewAcConfig);
            this.pnlMainPanel.Controls.Add(this.btnViewAcConfigs);
            this.pnlMainPanel.Controls.Add(this.btnViewAcEvents);
            this.pnlMainPanel.Controls.Add(this.acChart);
            resources.ApplyResources(this.pnlMainPanel, "pnlMainPanel");
            this.pnlMainPanel.Name = "pnlMainPanel";
            this.pnlMainPanel.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new System.Drawing.Rectangle(1699, 164, 868, 939);
            this.pnlMainPanel.Root = this.root;
            this.helpProvider.SetShowHelp(this.pnlMainPanel, ((bool) (resources.GetObject("pnlMainPanel.ShowHelp"))));
            // 
            // btnContactSupport
            // 
            this.btnContactSupport.Appearance.Options.UseTextOptions = true;
            this.btnContactSupport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnContactSupport, "btnContactSupport");
            this.btnContactSupport.Name = "btnContactSupport";
            this.helpProvider.SetShowHelp(this.btnContactSupport, ((bool) (resources.GetObject("btnContactSupport.ShowHelp"))));
            this.btnContactSupport.StyleController = this.pnlMainPanel;
            // 
            // btnBestPractices
            // 
            this.btnBestPractices.Appearance.Options.UseTextOptions = true;
            this.btnBestPractices.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnBestPractices, "btnBestPractices");
            this.btnBestPractices.Name = "btnBestPractices";
            this.helpProvider.SetShowHelp(this.btnBestPractices, ((bool) (resources.GetObject("btnBestPractices.ShowHelp"))));
            this.btnBestPractices.StyleController = this.pnlMainPanel;
            // 
            // btnGetStarted
            // 
            this.btnGetStarted.Appearance.Options.UseTextOptions = true;
            this.btnGetStarted.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnGetStarted, "btnGetStarted");
            this.btnGetStarted.Name = "btnGetStarted";
            this.helpProvider.SetShowHelp(this.btnGetStarted, ((bool) (resources.GetObject("btnGetStarted.ShowHelp"))));
            this.btnGetStarted.StyleController = this.pnlMainPanel;
            // 
            // logoPatch
            // 
            resources.ApplyResources(this.logoPatch, "logoPatch");
            this.logoPatch.Name = "logoPatch";
            this.logoPatch.Properties.AllowFocused = false;
            this.logoPatch.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.logoPatch.Properties.Appearance.Options.UseBackColor = true;
            this.logoPatch.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.logoPatch.Properties.ReadOnly = true;
            this.logoPatch.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.logoPatch.StyleController = this.pnlMainPanel;
            // 
            // lblPatchManagement
            // 
            this.lblPatchManagement.Appearance.FontSizeDelta =
                ((int) (resources.GetObject("lblPatchManagement.Appearance.FontSizeDelta")));
            this.lblPatchManagement.Appearance.FontStyleDelta =
                ((System.Drawing.FontStyle) (resources.GetObject("lblPatchManagement.Appearance.FontStyleDelta")));
            this.lblPatchManagement.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblPatchManagement, "lblPatchManagement");
            this.lblPatchManagement.Name = "lblPatchManagement";
            this.lblPatchManagement.StyleController = this.pnlMainPanel;
            // 
            // btnMachineView
            // 
            this.btnMachineView.Appearance.Options.UseTextOptions = true;
            this.btnMachineView.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnMachineView, "btnMachineView");
            this.btnMachineView.Name = "btnMachineView";
            this.btnMachineView.StyleController = this.pnlMainPanel;
            // 
            // btnNewAgentless
            // 
            this.btnNewAgentless.Appearance.Options.UseTextOptions = true;
            this.btnNewAgentless.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnNewAgentless, "btnNewAgentless");
            this.btnNewAgentless.Name = "btnNewAgentless";
            this.btnNewAgentless.StyleController = this.pnlMainPanel;
            // 
            // btnImportCVEs
            // 
            this.btnImportCVEs.Appearance.Options.UseTextOptions = true;
            this.btnImportCVEs.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnImportCVEs, "btnImportCVEs");
            this.btnImportCVEs.Name = "btnImportCVEs";
            this.btnImportCVEs.StyleController = this.pnlMainPanel;
            // 
            // patchChart
            // 
            this.patchChart.Legend.Name = "Default Legend";
            resources.ApplyResources(this.patchChart, "patchChart");
            this.patchChart.Name = "patchChart";
            this.patchChart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {};
            // 
            // logoAC
            // 
            resources.ApplyResources(this.logoAC, "logoAC");
            this.logoAC.Name = "logoAC";
            this.logoAC.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.logoAC.Properties.Appearance.Options.UseBackColor = true;
            this.logoAC.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.logoAC.StyleController = this.pnlMainPanel;
            // 
            // lblApplicationControl
            // 
            this.lblApplicationControl.Appearance.FontSizeDelta =
                ((int) (resources.GetObject("lblApplicationControl.Appearance.FontSizeDelta")));
            this.lblApplicationControl.Appearance.FontStyleDelta =
                ((System.Drawing.FontStyle) (resources.GetObject("lblApplicationControl.Appearance.FontStyleDelta")));
            this.lblApplicationControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblApplicationControl, "lblApplicationControl");
            this.lblApplicationControl.Name = "lblApplicationControl";
            this.lblApplicationControl.StyleController = this.pnlMainPanel;
            // 
            // btnNewAcConfig
            // 
            this.btnNewAcConfig.Appearance.Options.UseTextOptions = true;
            this.btnNewAcConfig.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnNewAcConfig, "btnNewAcConfig");
            this.btnNewAcConfig.Name = "btnNewAcConfig";
            this.btnNewAcConfig.StyleController = this.pnlMainPanel;
            // 
            // btnViewAcConfigs
            // 
            this.btnViewAcConfigs.Appearance.Options.UseTextOptions = true;
            this.btnViewAcConfigs.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnViewAcConfigs, "btnViewAcConfigs");
            this.btnViewAcConfigs.Name = "btnViewAcConfigs";
            this.btnViewAcConfigs.StyleController = this.pnlMainPanel;
            // 
            // btnViewAcEvents
            // 
            this.btnViewAcEvents.Appearance.Options.UseTextOptions = true;
            this.btnViewAcEvents.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnViewAcEvents, "btnViewAcEvents");
            this.btnViewAcEvents.Name = "btnViewAcEvents";
            this.btnViewAcEvents.StyleController = this.pnlMainPanel;
            // 
            // acChart
            // 
            this.acChart.Legend.Name = "Default Legend";
            resources.ApplyResources(this.acChart, "acChart");
            this.acChart.Name = "acChart";
            this.acChart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {};
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.emptySpaceItem3, this.grpAC, this.grpRight, this.grpPatch, this.sepLeftOfRightColumn});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(1056, 894);
            this.root.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(974, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(82, 894);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // grpAC
            // 
            resources.ApplyResources(this.grpAC, "grpAC");
            this.grpAC.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpAC.GroupBordersVisible = false;
            this.grpAC.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.grpACLinks, this.grpACStats, this.grpACLogo});
            this.grpAC.Location = new System.Drawing.Point(332, 0);
            this.grpAC.Name = "grpAC";
            this.grpAC.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 0, 0, 0);
            this.grpAC.Size = new System.Drawing.Size(338, 894);
            this.grpAC.TextVisible = false;
            // 
            // grpACLinks
            // 
            resources.ApplyResources(this.grpACLinks, "grpACLinks");
            this.grpACLinks.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcBtnNewAcConfig, this.lcBtnViewAcConfigs, this.lcBtnViewAcEvents});
            this.grpACLinks.Location = new System.Drawing.Point(0, 64);
            this.grpACLinks.Name = "grpACLinks";
            this.grpACLinks.Size = new System.Drawing.Size(328, 196);
            // 
            // lcBtnNewAcConfig
            // 
            this.lcBtnNewAcConfig.Control = this.btnNewAcConfig;
            resources.ApplyResources(this.lcBtnNewAcConfig, "lcBtnNewAcConfig");
            this.lcBtnNewAcConfig.Location = new System.Drawing.Point(0, 0);
            this.lcBtnNewAcConfig.Name = "lcBtnNewAcConfig";
            this.lcBtnNewAcConfig.Size = new System.Drawing.Size(304, 50);
            this.lcBtnNewAcConfig.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnNewAcConfig.TextVisible = false;
            // 
            // lcBtnViewAcConfigs
            // 
            this.lcBtnViewAcConfigs.Control = this.btnViewAcConfigs;
            resources.ApplyResources(this.lcBtnViewAcConfigs, "lcBtnViewAcConfigs");
            this.lcBtnViewAcConfigs.Location = new System.Drawing.Point(0, 50);
            this.lcBtnViewAcConfigs.Name = "lcBtnViewAcConfigs";
            this.lcBtnViewAcConfigs.Size = new System.Drawing.Size(304, 50);
            this.lcBtnViewAcConfigs.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewAcConfigs.TextVisible = false;
            // 
            // lcBtnViewAcEvents
            // 
            this.lcBtnViewAcEvents.Control = this.btnViewAcEvents;
            resources.ApplyResources(this.lcBtnViewAcEvents, "lcBtnViewAcEvents");
            this.lcBtnViewAcEvents.Location = new System.Drawing.Point(0, 100);
            this.lcBtnViewAcEvents.Name = "lcBtnViewAcEvents";
            this.lcBtnViewAcEvents.Size = new System.Drawing.Size(304, 50);
            this.lcBtnViewAcEvents.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewAcEvents.TextVisible = false;
            // 
            // grpACStats
            // 
            resources.ApplyResources(this.grpACStats, "grpACStats");
            this.grpACStats.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcAcChart, this.emptySpaceItemACPanel});
            this.grpACStats.Location = new System.Drawing.Point(0, 260);
            this.grpACStats.Name = "grpACStats";
            this.grpACStats.Size = new System.Drawing.Size(328, 630);
            // 
            // lcAcChart
            // 
            this.lcAcChart.Control = this.acChart;
            resources.ApplyResources(this.lcAcChart, "lcAcChart");
            this.lcAcChart.Location = new System.Drawing.Point(0, 0);
            this.lcAcChart.Name = "lcAcChart";
            this.lcAcChart.Size = new System.Drawing.Size(304, 422);
            this.lcAcChart.TextSize = new System.Drawing.Size(0, 0);
            this.lcAcChart.TextVisible = false;
            // 
            // emptySpaceItemACPanel
            // 
            this.emptySpaceItemACPanel.AllowHotTrack = false;
            this.emptySpaceItemACPanel.Location = new System.Drawing.Point(0, 422);
            this.emptySpaceItemACPanel.Name = "emptySpaceItemACPanel";
            this.emptySpaceItemACPanel.Size = new System.Drawing.Size(304, 162);
            this.emptySpaceItemACPanel.TextSize = new System.Drawing.Size(0, 0);
            // 
            // grpACLogo
            // 
            resources.ApplyResources(this.grpACLogo, "grpACLogo");
            this.grpACLogo.GroupBordersVisible = false;
            this.grpACLogo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcLogoAC, this.lcLblApplicationControl});
            this.grpACLogo.Location = new System.Drawing.Point(0, 0);
            this.grpACLogo.Name = "grpACLogo";
            this.grpACLogo.Size = new System.Drawing.Size(328, 64);
            this.grpACLogo.TextVisible = false;
            // 
            // lcLogoAC
            // 
            this.lcLogoAC.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLogoAC.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLogoAC.Control = this.logoAC;
            resources.ApplyResources(this.lcLogoAC, "lcLogoAC");
            this.lcLogoAC.Location = new System.Drawing.Point(0, 0);
            this.lcLogoAC.Name = "lcLogoAC";
            this.lcLogoAC.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcLogoAC.Size = new System.Drawing.Size(64, 64);
            this.lcLogoAC.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcLogoAC.TextSize = new System.Drawing.Size(0, 0);
            this.lcLogoAC.TextVisible = false;
            // 
            // lcLblApplicationControl
            // 
            this.lcLblApplicationControl.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblApplicationControl.Control = this.lblApplicationControl;
            resources.ApplyResources(this.lcLblApplicationControl, "lcLblApplicationControl");
            this.lcLblApplicationControl.Location = new System.Drawing.Point(64, 0);
            this.lcLblApplicationControl.Name = "lcLblApplicationControl";
            this.lcLblApplicationControl.Size = new System.Drawing.Size(264, 64);
            this.lcLblApplicationControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblApplicationControl.TextVisible = false;
            // 
            // grpRight
            // 
            resources.ApplyResources(this.grpRight, "grpRight");
            this.grpRight.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpRight.GroupBordersVisible = false;
            this.grpRight.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.grpHelpfulLinks, this.grpDataVersions, this.grpStatus});
            this.grpRight.Location = new System.Drawing.Point(691, 0);
            this.grpRight.Name = "grpRight";
            this.grpRight.Size = new System.Drawing.Size(283, 894);
            // 
            // grpHelpfulLinks
            // 
            resources.ApplyResources(this.grpHelpfulLinks, "grpHelpfulLinks");
            this.grpHelpfulLinks.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcBtnGetStarted, this.lcBtnBestPracticesPatch, this.layoutControlItem1});
            this.grpHelpfulLinks.Location = new System.Drawing.Point(0, 0);
            this.grpHelpfulLinks.Name = "grpHelpfulLinks";
            this.grpHelpfulLinks.Size = new System.Drawing.Size(283, 127);
            // 
            // lcBtnGetStarted
            // 
            this.lcBtnGetStarted.Control = this.btnGetStarted;
            this.lcBtnGetStarted.Location = new System.Drawing.Point(0, 0);
            this.lcBtnGetStarted.Name = "lcBtnGetStarted";
            this.lcBtnGetStarted.Size = new System.Drawing.Size(259, 27);
            this.lcBtnGetStarted.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnGetStarted.TextVisible = false;
            // 
            // lcBtnBestPracticesPatch
            // 
            this.lcBtnBestPracticesPatch.Control = this.btnBestPractices;
            this.lcBtnBestPracticesPatch.Location = new System.Drawing.Point(0, 27);
            this.lcBtnBestPracticesPatch.Name = "lcBtnBestPracticesPatch";
            this.lcBtnBestPracticesPatch.Size = new System.Drawing.Size(259, 27);
            this.lcBtnBestPracticesPatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnBestPracticesPatch.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnContactSupport;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(259, 27);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // grpDataVersions
            // 
            resources.ApplyResources(this.grpDataVersions, "grpDataVersions");
            this.grpDataVersions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcUxDefinitions});
            this.grpDataVersions.Location = new System.Drawing.Point(0, 290);
            this.grpDataVersions.Name = "grpDataVersions";
            this.grpDataVersions.Size = new System.Drawing.Size(283, 604);
            // 
            // lcUxDefinitions
            // 
            this.lcUxDefinitions.Location = new System.Drawing.Point(0, 0);
            this.lcUxDefinitions.Name = "lcUxDefinitions";
            this.lcUxDefinitions.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcUxDefinitions.Size = new System.Drawing.Size(259, 558);
            resources.ApplyResources(this.lcUxDefinitions, "lcUxDefinitions");
            this.lcUxDefinitions.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxDefinitions.TextVisible = false;
            // 
            // grpStatus
            // 
            resources.ApplyResources(this.grpStatus, "grpStatus");
            this.grpStatus.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcMainPanelRecentEventsSmall});
            this.grpStatus.Location = new System.Drawing.Point(0, 127);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(283, 163);
            // 
            // lcMainPanelRecentEventsSmall
            // 
            this.lcMainPanelRecentEventsSmall.Location = new System.Drawing.Point(0, 0);
            this.lcMainPanelRecentEventsSmall.Name = "lcMainPanelRecentEventsSmall";
            this.lcMainPanelRecentEventsSmall.Size = new System.Drawing.Size(259, 117);
            resources.ApplyResources(this.lcMainPanelRecentEventsSmall, "lcMainPanelRecentEventsSmall");
            this.lcMainPanelRecentEventsSmall.TextSize = new System.Drawing.Size(0, 0);
            this.lcMainPanelRecentEventsSmall.TextVisible = false;
            // 
            // grpPatch
            // 
            resources.ApplyResources(this.grpPatch, "grpPatch");
            this.grpPatch.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpPatch.GroupBordersVisible = false;
            this.grpPatch.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.grpPatchStats, this.grpDraroRos, this.grpPatchLogo});
            this.grpPatch.Location = new System.Drawing.Point(0, 0);
            this.grpPatch.Name = "grpPatch";
            this.grpPatch.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpPatch.Size = new System.Drawing.Size(332, 894);
            this.grpPatch.TextVisible = false;
            // 
            // grpPatchStats
            // 
            resources.ApplyResources(this.grpPatchStats, "grpPatchStats");
            this.grpPatchStats.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcPatchChart, this.emptySpaceItemPatchPanel});
            this.grpPatchStats.Location = new System.Drawing.Point(0, 260);
            this.grpPatchStats.Name = "grpPatchStats";
            this.grpPatchStats.Size = new System.Drawing.Size(328, 630);
            // 
            // lcPatchChart
            // 
            this.lcPatchChart.Control = this.patchChart;
            resources.ApplyResources(this.lcPatchChart, "lcPatchChart");
            this.lcPatchChart.Location = new System.Drawing.Point(0, 0);
            this.lcPatchChart.Name = "lcPatchChart";
            this.lcPatchChart.Size = new System.Drawing.Size(304, 422);
            this.lcPatchChart.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchChart.TextVisible = false;
            // 
            // emptySpaceItemPatchPanel
            // 
            this.emptySpaceItemPatchPanel.AllowHotTrack = false;
            this.emptySpaceItemPatchPanel.Location = new System.Drawing.Point(0, 422);
            this.emptySpaceItemPatchPanel.Name = "emptySpaceItemPatchPanel";
            this.emptySpaceItemPatchPanel.Size = new System.Drawing.Size(304, 162);
            this.emptySpaceItemPatchPanel.TextSize = new System.Drawing.Size(0, 0);
            // 
            // grpDraroRos
            // 
            resources.ApplyResources(this.grpDraroRos, "grpDraroRos");
            this.grpDraroRos.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcBtnMachineView, this.lcBtnImportCVEs, this.lcBtnNewAgentless});
            this.grpDraroRos.Location = new System.Drawing.Point(0, 64);
            this.grpDraroRos.Name = "grpDraroRos";
            this.grpDraroRos.Size = new System.Drawing.Size(328, 196);
            // 
            // lcBtnMachineView
            // 
            this.lcBtnMachineView.Control = this.btnMachineView;
            resources.ApplyResources(this.lcBtnMachineView, "lcBtnMachineView");
            this.lcBtnMachineView.Location = new System.Drawing.Point(0, 50);
            this.lcBtnMachineView.Name = "lcBtnMachineView";
            this.lcBtnMachineView.Size = new System.Drawing.Size(304, 50);
            this.lcBtnMachineView.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnMachineView.TextVisible = false;
            // 
            // lcBtnImportCVEs
            // 
            this.lcBtnImportCVEs.Control = this.btnImportCVEs;
            resources.ApplyResources(this.lcBtnImportCVEs, "lcBtnImportCVEs");
            this.lcBtnImportCVEs.Location = new System.Drawing.Point(0, 100);
            this.lcBtnImportCVEs.Name = "lcBtnImportCVEs";
            this.lcBtnImportCVEs.Size = new System.Drawing.Size(304, 50);
            this.lcBtnImportCVEs.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnImportCVEs.TextVisible = false;
            // 
            // lcBtnNewAgentless
            // 
            this.lcBtnNewAgentless.Control = this.btnNewAgentless;
            resources.ApplyResources(this.lcBtnNewAgentless, "lcBtnNewAgentless");
            this.lcBtnNewAgentless.Location = new System.Drawing.Point(0, 0);
            this.lcBtnNewAgentless.Name = "lcBtnNewAgentless";
            this.lcBtnNewAgentless.Size = new System.Drawing.Size(304, 50);
            this.lcBtnNewAgentless.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnNewAgentless.TextVisible = false;
            // 
            // grpPatchLogo
            // 
            resources.ApplyResources(this.grpPatchLogo, "grpPatchLogo");
            this.grpPatchLogo.GroupBordersVisible = false;
            this.grpPatchLogo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                {this.lcLogoPatch, this.lcLblPatchManagement});
            this.grpPatchLogo.Location = new System.Drawing.Point(0, 0);
            this.grpPatchLogo.Name = "grpPatchLogo";
            this.grpPatchLogo.Size = new System.Drawing.Size(328, 64);
            this.grpPatchLogo.TextVisible = false;
            // 
            // lcLogoPatch
            // 
            this.lcLogoPatch.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLogoPatch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLogoPatch.Control = this.logoPatch;
            resources.ApplyResources(this.lcLogoPatch, "lcLogoPatch");
            this.lcLogoPatch.Location = new System.Drawing.Point(0, 0);
            this.lcLogoPatch.Name = "lcLogoPatch";
            this.lcLogoPatch.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcLogoPatch.Size = new System.Drawing.Size(64, 64);
            this.lcLogoPatch.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcLogoPatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcLogoPatch.TextVisible = false;
            // 
            // lcLblPatchManagement
            // 
            this.lcLblPatchManagement.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblPatchManagement.Control = this.lblPatchManagement;
            resources.ApplyResources(this.lcLblPatchManagement, "lcLblPatchManagement");
            this.lcLblPatchManagement.Location = new System.Drawing.Point(64, 0);
            this.lcLblPatchManagement.Name = "lcLblPatchManagement";
            this.lcLblPatchManagement.Size = new System.Drawing.Size(264, 64);
            this.lcLblPatchManagement.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblPatchManagement.TextVisible = false;
            // 
            // sepLeftOfRightColumn
            // 
            this.sepLeftOfRightColumn.AllowHotTrack = false;
            this.sepLeftOfRightColumn.Location = new System.Drawing.Point(670, 0);
            this.sepLeftOfRightColumn.Name = "sepLeftOfRightColumn";
            this.sepLeftOfRightColumn.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 2, 2);
            this.sepLeftOfRightColumn.Size = new System.Drawing.Size(21, 894);
            this.sepLeftOfRightColumn.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 10, 0, 0);
            // 
            // spinner
            // 
            resources.ApplyResources(this.spinner, "spinner");
            this.spinner.Name = "spinner";
            // 
            // $this
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMainPanel);
            this.Controls.Add(this.spinner);
            this.Name = "MainPanel";
            this.helpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainPanel)).EndInit();
            this.pnlMainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patchChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoAC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpACLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnNewAcConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewAcConfigs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewAcEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpACStats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAcChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemACPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpACLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLogoAC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHelpfulLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnGetStarted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnBestPracticesPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDataVersions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxDefinitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMainPanelRecentEventsSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatchStats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemPatchPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDraroRos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnMachineView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportCVEs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnNewAgentless)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatchLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLogoPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblPatchManagement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepLeftOfRightColumn)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Left padding of 6 applied by ConfigureButtons to the six link buttons.
        /// </summary>
        private readonly Padding _bigButtonPadding = new Padding(6, 0, 0, 0);

        /// <summary>
        /// Capacity of one, so only one ReloadAsync body runs at a time; disposed and set to null
        /// in Dispose.
        /// </summary>
        private SemaphoreSlim _oneRefreshGuard = new SemaphoreSlim(1, 1);

        private System.Windows.Forms.HelpProvider helpProvider;

        /// <summary>
        /// Root layout control that hosts every designer control and the two controls added in
        /// OnLoadAsync.
        /// </summary>
        private STLayoutControl pnlMainPanel;
        private STLayoutControlGroup root;
        private STSimpleButton btnBestPractices;
        private STSimpleButton btnGetStarted;
        private STLayoutControlGroup grpStatus;
        private STLayoutControlGroup grpHelpfulLinks;
        private LayoutControlItem lcBtnGetStarted;
        private LayoutControlItem lcBtnBestPracticesPatch;
        private LayoutControlItem lcMainPanelRecentEventsSmall;
        private PictureEdit logoPatch;
        private STLabel lblPatchManagement;
        private STLayoutControlGroup grpPatch;
        private LayoutControlItem lcLogoPatch;
        private LayoutControlItem lcLblPatchManagement;
        private STSimpleButton btnMachineView;
        private STSimpleButton btnNewAgentless;
        private STSimpleButton btnImportCVEs;
        /// <summary>
        /// Holds the layout items for the new-agentless, machine-view and import buttons, stacked
        /// in that order.
        /// </summary>
        private STLayoutControlGroup grpDraroRos;
        private LayoutControlItem lcBtnMachineView;
        private LayoutControlItem lcBtnNewAgentless;
        private LayoutControlItem lcBtnImportCVEs;
        private DevExpress.XtraCharts.ChartControl patchChart;
        private STLayoutControlGroup grpPatchStats;
        private LayoutControlItem lcPatchChart;
        /// <summary>
        /// Added to the panel beside pnlMainPanel, not inside it, and driven by
        /// StartLoadingIndicator/StopLoadingIndicator.
        /// </summary>
        private WhiteoutSpinner spinner;
        private PictureEdit logoAC;
        private STLabel lblApplicationControl;
        private STLayoutControlGroup grpAC;
        private LayoutControlItem lcLogoAC;
        private LayoutControlItem lcLblApplicationControl;
        private STSimpleButton btnNewAcConfig;
        private STSimpleButton btnViewAcConfigs;
        private STSimpleButton btnViewAcEvents;
        private STLayoutControlGroup grpACLinks;
        private LayoutControlItem lcBtnNewAcConfig;
        private LayoutControlItem lcBtnViewAcConfigs;
        private LayoutControlItem lcBtnViewAcEvents;
        private DevExpress.XtraCharts.ChartControl acChart;
        private STLayoutControlGroup grpACStats;
        private LayoutControlItem lcAcChart;
        private LayoutControlItem lcUxDefinitions;
        private EmptySpaceItem emptySpaceItemPatchPanel;
        /// <summary>
        /// Its height is copied from emptySpaceItemPatchPanel on each load so both stat cards line
        /// up.
        /// </summary>
        private EmptySpaceItem emptySpaceItemACPanel;
        private STLayoutControlGroup grpPatchLogo;
        private STLayoutControlGroup grpACLogo;
        private STLayoutControlGroup grpRight;
        private EmptySpaceItem emptySpaceItem3;
        private SimpleSeparator sepLeftOfRightColumn;
        private STLayoutControlGroup grpDataVersions;
        private STSimpleButton btnContactSupport;
        /// <summary>
        /// Layout item that holds btnContactSupport, the third entry in grpHelpfulLinks.
        /// </summary>
        private LayoutControlItem layoutControlItem1;

        #endregion
    }
}
