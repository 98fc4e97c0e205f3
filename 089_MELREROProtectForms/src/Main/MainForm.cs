/*
 * The main console window. When first shown it creates its presenter, wires the menu handlers,
 * sets menu visibility from the current user's permissions, builds the navigator and opens the
 * configured default panel. After that it starts loading the newsfeed and checking for updates. It
 * handles StateEventAggregator messages through the IListener interfaces to navigate, refresh
 * views, change the title and close. Secondary views are created on first use inside pnlMain and
 * kept in fields; selecting one brings it to the front, and _currentView records which one that
 * is. AsyncLock guards keep navigation into scan and virtual-inventory views from interleaving, a
 * semaphore keeps whole-view refreshes from overlapping, and Dispose releases all of these.
 */
using Configuration = MELRERO.UI.Controllers.Configuration;
using System;
using FileDownload = MELRERO.BusinessObjects.FileDownload;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using Microsoft.Win32;
using MELRERO.Branding;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Configuration;
using MELRERO.Core.Messaging;
using Message = MELRERO.Core.Messaging.Message;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services;
using MELRERO.Engines;
using MELRERO.Engines.Client;
using MELRERO.Licensing.Lea;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.AgentPolicy;
using MELRERO.Protect.Forms.AgentPolicy.ApplicationControl;
using MELRERO.Protect.Forms.Email;
using MELRERO.Protect.Forms.Main.Charts;
using MELRERO.Protect.Forms.MachineGroup;
using MELRERO.Protect.Forms.Notifier;
using MELRERO.Protect.Forms.Options;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.Protect.Forms.SummaryViews.Logging;
using MELRERO.Protect.Forms.Workflow;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using Trace = MELRERO.Core.Trace;

// ReSharper disable LoopCanBeConvertedToQuery

namespace MELRERO.Protect.Forms.Main
{
    public sealed partial class MainForm : STToolbarForm,
        IListener<RefreshLicenseMessage>,
        IListener<RefreshOptionsMessage>,
        IListener<NavigateToMachineViewMessage>,
        IListener<ChangeTitleTextMessage>,
        IListener<NavigatorItemClickMessage>,
        IListener<NavigateToDefaultMainViewMessage>,
        IListener<ItemDeletedMessage>,
        IListener<RefreshVirtualViewMessage>,
        IListener<ShowHelpMessage>,
        IListener<MakeDefaultScanTemplateMessage>,
        IListener<MakeDefaultDeploymentTemplateMessage>,
        IListener<ScanFavoriteMessage>,
        IListener<CloseMainWindowMessage>,
        IListener<RefreshItemsMessage>
    {
        /// <summary>
        /// Cancelled in Dispose. Its token is passed to every AsyncLock.RunAsync navigation, so
        /// guarded navigations still pending when the form is torn down can observe the
        /// cancellation.
        /// </summary>
        private readonly CancellationTokenSource _disposeCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Not created in the constructor but in OnShownInternalNeedingUIContextAsync, so it is
        /// null until the form has been shown. FormShutdown and Dispose therefore test it for null.
        /// The menu handlers call it directly because BindEvents runs right after it is assigned.
        /// </summary>
        private MainFormPresenter _presenter;
        /// <summary>
        /// The startup splash window. OnShown disposes it on its own thread and then clears the
        /// field.
        /// </summary>
        private Splash _splash;
        /// <summary>
        /// May be null. It is disposed, and the field cleared, once the startup work in
        /// OnShownAsync has completed.
        /// </summary>
        private OperationMetric _startupTrace;
        /// <summary>
        /// Exists only outside design mode and is released in Dispose.
        /// </summary>
        private TelemetryReceiver _telemetryReceiver;

        /// <summary>
        /// Builds only the designer controls. _splash stays null here, and OnShown dereferences it,
        /// so a running window must be created through the two-argument constructor.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the fields are set.
        /// splash must not be null; startupTrace may be null because its later use is
        /// null-conditional.
        /// </summary>
        public MainForm(Splash splash, OperationMetric startupTrace) : this()
        {
            Argument.NotNull(splash, nameof(splash));

            _splash = splash;
            _startupTrace = startupTrace;
            // In the designer there is no live aggregator or icon resource to attach, so telemetry
            // and the icon are set up only at run time.
            if (!this.IsActuallyDesignMode())
            {
                _telemetryReceiver = new TelemetryReceiver(StateEventAggregator.Default);
                this.SetIcon(Icons.ApplicationLogo);
            }
        }

        /// <summary>
        /// Every lazily created view is added to this panel. IsChildTopmost checks against this
        /// panel decide whether a cached view is the one currently in front.
        /// </summary>
        private Control PersistentViewsContainer => pnlMain;

        /// <summary>
        /// Restores the saved size of the navigator/main split. SaveWindowState writes the layout
        /// back through pnlMainForm.SaveLayout when the form closes.
        /// </summary>
        protected override void LoadLayout()
        {
            pnlMainForm.LoadLayout(LayoutConfigurationStore.MainForm);
        }

        /// <summary>
        /// The close sequence: honour an earlier cancellation, ask the user about running
        /// background work, and save state only if the close will really go ahead.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            if (e.Cancel) //Someone higher up the chain cancelled the close process
            {
                base.OnFormClosing(e);
                return;
            }

            // A normal close may be cancelled by the background-task prompt. A Windows shutdown
            // skips the prompt.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                WarnUserIfPendingBackgroundTasks(e);
            }
            else
            {
                e.Cancel = false; // Windows will take care of us.
            }

            // Window state is saved and the form hidden only when nothing has cancelled the close,
            // so a cancelled close leaves the window untouched.
            if (!e.Cancel)
            {
                FormShutdown();
            }

            base.OnFormClosing(e);
        }

        protected override void OnShown(EventArgs e)
        {
            // BeginInvoke runs the splash's Dispose on the splash's own UI thread rather than this
            // one. Clearing the field keeps later code from touching the disposed object.
            _splash.BeginInvoke(new Action(_splash.Dispose));
            _splash = null;

            base.OnShown(e);

            // The flyout keeps appearing at startup until the user dismisses it. The dismiss
            // action set in SetResources stores that flag.
            if (!PropertiesController.CredentialsUpgradeNotificationDismissed)
            {
                fpCredentialUpdate.ShowPopup();
            }

            // Brings the main window to the foreground once the splash has gone.
            Activate();
        }

        /// <summary>
        /// The first step needs the UI thread: it creates the presenter, binds events, applies
        /// permissions and navigates. It runs before the second step because the second step uses
        /// _presenter. Because of ConfigureAwait(false), everything after the first await may run
        /// off the UI thread. UpdateNewsFeedAsync therefore marshals its UI update through Send.
        /// </summary>
        protected override async Task OnShownAsync()
        {
            await OnShownInternalNeedingUIContextAsync().ConfigureAwait(false);
            await OnShownInternalNoContextNeededAsync().ConfigureAwait(false);

            // Records the process working set now that startup has finished.
            Trace.CurrentPrivateWorkingSet("memory.mainOnShown");
            // Reports the size of the saved restore bounds, not the current window size.
            StateEventAggregator.Publish(new TelemetryMessage(
                TelemetryCategory.Flow, "mainFormRestoreBounds",
                new Dictionary<string, string>
                {
                    {"mainFormRestoreBounds", Configuration.Protect.MainFormRestoreBounds.Size.ToString()}
                }));

            // Null-conditional because the constructor accepts a null metric. Clearing the field
            // means a second call does nothing.
            _startupTrace?.Dispose();
            _startupTrace = null;
        }

        /// <summary>
        /// Assigns SVG glyphs to the menu items; some images are shared, such as PatchScanTemplate
        /// for both Windows and Linux scan items. It then configures the help provider and the two
        /// credential-flyout actions.
        /// </summary>
        protected override void SetResources()
        {
            this.SetIcon(SvgImages.ApplicationLogo);
            
            miNewAgentPolicy.SetImage(SvgImages.Policy);
            miNewAssetScanTemplate.SetImage(SvgImages.AssetScanTemplate);
            miNewDeploymentTemplate.SetImage(SvgImages.PatchDeployTemplate);
            miNewFavorite.SetImage(SvgImages.Favorite);
            miNewMachineGroup.SetImage(SvgImages.MachineGroup);
            miNewPatchGroup.SetImage(SvgImages.PatchWindows);
            miNewPatchScanTemplate.SetImage(SvgImages.PatchScanTemplate);
            miNewPowerStateTemplate.SetImage(SvgImages.PowerGreen);
            miNewServicePackGroup.SetImage(SvgImages.ProductLevel);
            miNewCalmeRioTemplate.SetImage(SvgImages.PowerShellTemplate);
            miNewAcConfig.SetImage(SvgImages.ApplicationControlRedBorder);
            miNewAgentlessOperation.SetImage(SvgImages.OperationsMonitor);
            miNewNixPatchScanConfiguration.SetImage(SvgImages.PatchScanTemplate);
            miNewNixPatchGroup.SetImage(SvgImages.PatchLinux);
            miNewNixPatchDeploymentConfiguration.SetImage(SvgImages.PatchDeployTemplate);
            miImportAddVirtual.SetImage(SvgImages.VCenter);
            miImportCves.SetImage(SvgImages.ImportCve);
            miImportAppControlConfiguration.SetImage(SvgImages.ApplicationControlRedBorder);
            
            miViewMachines.SetImage(SvgImages.Machine);
            miViewPatches.SetImage(SvgImages.PatchView);
            miViewCalmeRios.SetImage(SvgImages.PowerShell);
            miViewOperationsMonitor.SetImage(SvgImages.OperationsMonitor);
            miViewEventHistory.SetImage(SvgImages.Clock);
            miViewApplicationControlEvents.SetImage(SvgImages.ApplicationControlEventsViewer);
            miViewRefresh.SetImage(SvgImages.Refresh);
            miViewDeploymentTracker.SetImage(SvgImages.PatchBandageGreen);
            miViewCharts.SetImage(SvgImages.Charts);
            
            miManageAddressBook.SetImage(SvgImages.MailGray);
            miManageCustomPatches.SetImage(SvgImages.PatchWindows);
            miManageUserRoles.SetImage(SvgImages.Users);
            miManageItems.SetImage(SvgImages.Database);
            miManageCredentials.SetImage(SvgImages.Key);
            miManageScheduledConsoleTasks.SetImage(SvgImages.Calendar);
            miManageCalmeRios.SetImage(SvgImages.PowerShell);
            
            miToolsCustomPatch.SetImage(SvgImages.Edit);
            miToolsConsoleScripts.SetImage(SvgImages.PowerShell);
            miToolsOptions.SetImage(SvgImages.Gear);
            miToolsACConfigurationComparison.SetImage(SvgImages.ApplicationControlRedBorder);
            
            miPatchContent.SetImage(SvgImages.Newsfeed);
            miMachineGroupSearch.SetImage(SvgImages.Search);

            GetHelpProvider().ConfigureSource();
            // The flyout's more-info link opens help topic 128. Dismissing the flyout sets
            // CredentialsUpgradeNotificationDismissed, which OnShown checks before showing it
            // again.
            fpCredentialUpdate.SetMoreInfoLinkAction(() => HelpController.ShowHelp(128));
            fpCredentialUpdate.SetDismissAdditionalAction(() => PropertiesController.CredentialsUpgradeNotificationDismissed = true);
        }

        protected override void SetWindowSizeAndLocation()
        {
            // Restores the bounds and window state that SaveWindowState stored at the last close.
            // The bar manager's default options are applied afterwards.
            RestoreWindowLayout(new WindowAttributes(Configuration.Protect.MainFormRestoreBounds,
                Configuration.Protect.MainFormWindowState));
            STBarManager.SetDefaultOptions(tbfm);
        }

        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            // The base handler runs first, so the msg.Result values set below replace whatever it
            // returned for a query-end-session message.
            base.WndProc(ref msg);

            // Only the query-end-session message whose LParam has bit 1 set registers the
            // application for restart. The window answers 1 so the request is accepted.
            if (msg.Msg == Win32Constants.WmQueryEndSession && (msg.LParam.ToInt64() & 1) != 0)
            {
                ApplicationRestart.Register();
                msg.Result = new IntPtr(1);
            }
            else if (msg.Msg == Win32Constants.WmQueryEndSession)
            {
                // Without that bit set, ending the session is still accepted, but no restart is
                // registered.
                msg.Result = new IntPtr(1);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The finally block makes base.OnFormClosed run even if closing the splash screen or
            // sending the telemetry throws.
            try
            {
                SplashScreenManager.CloseForm(false);
                StateEventAggregator.Send(new TelemetryMessage(TelemetryCategory.Startup, "console.Close"));
            }
            finally
            {
                base.OnFormClosed(e);
            }
        }

        /// <summary>
        /// Dispose calls this so the aggregator stops delivering messages to a disposed form.
        /// </summary>
        public void StopListening() => StateEventAggregator.Unsubscribe(this);

        public void Receive(ChangeTitleTextMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // A null or empty title falls back to the application name alone; see SetTitleText.
            SetTitleText(receivedEvent.TitleText);
        }

        public void Receive(CloseMainWindowMessage receivedEvent)
        {
            // Goes through Close, so OnFormClosing still runs the background-task prompt and saves
            // the window state.
            Close();
        }

        /// <summary>
        /// async void is required by the listener signature. Only a virtual-inventory view
        /// currently showing the deleted server reacts. For Delete it publishes
        /// NavigateToDefaultMainViewMessage rather than refreshing.
        /// </summary>
        public async void Receive(ItemDeletedMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            await ReceiveVirtualInventoryInternalAsync(receivedEvent.Id, receivedEvent.NamedItem, Operation.Delete)
                .ConfigureAwait(true);
        }

        public async void Receive(MakeDefaultDeploymentTemplateMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // A null template ends the handler without changing the default.
            var template =
                await MultiUserPresenter.TryLoadDeployTemplateAsync(this, receivedEvent.Template).ConfigureAwait(true);
            if (template == null)
            {
                return;
            }

            // The chosen template id is stored in the per-user registry settings. The navigator
            // group is then refreshed so it is redrawn with the new default.
            UserRegistryConfigurationSettings.DefaultPatchDeploymentTemplateId = template.Id;
            RefreshNavigatorGroup(NamedItem.PatchDeploymentTemplates);
        }

        public async void Receive(MakeDefaultScanTemplateMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // Same flow as the deployment-template handler: stop on a null load, otherwise store
            // the id and refresh the scan-template group.
            var template =
                await MultiUserPresenter.TryLoadPatchScanTemplateAsync(this, receivedEvent.Template)
                    .ConfigureAwait(true);
            if (template == null)
            {
                return;
            }

            UserRegistryConfigurationSettings.DefaultPatchScanTemplateId = template.Id;
            RefreshNavigatorGroup(NamedItem.PatchScanTemplates);
        }

        public async void Receive(NavigateToDefaultMainViewMessage receivedEvent)
        {
            // RefreshViewAsync also publishes this message when a shown item is deleted, so
            // deletion lands here.
            await NavigateToDefaultMainViewInternalAsync().ConfigureAwait(true);
        }

        public async void Receive(NavigateToMachineViewMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // The machine view is shown and refreshed before narrowing it. A MachineGroup, when
            // present, takes precedence over NamedView.
            await NavigateToMachineViewAsync().ConfigureAwait(true);
            if (receivedEvent.MachineGroup != null)
            {
                uxMachineView.NavigateToManagedGroupView(receivedEvent.MachineGroup);
            }
            else
            {
                uxMachineView.NavigateToView(receivedEvent.NamedView);
            }
        }

        public async void Receive(NavigatorItemClickMessage receivedEvent)
        {
            // A null message is ignored rather than rejected, unlike the other handlers.
            if (receivedEvent == null)
            {
                return;
            }

            // The hypervisor presenter is checked before the vCenter presenter, so a message
            // carrying both opens only the hypervisor view.
            if (receivedEvent.HypervisorViewPresenter != null)
            {
                await NavigateToHypervisorViewAsync(receivedEvent.HypervisorViewPresenter).ConfigureAwait(true);
                return;
            }

            if (receivedEvent.VCenterViewPresenter != null)
            {
                await NavigateToVCenterViewAsync(receivedEvent.VCenterViewPresenter).ConfigureAwait(true);
                return;
            }

            using (new WaitCursor())
            {
                // Only Configuration and PowerState scan types navigate. Any other type shows the
                // wait cursor briefly and does nothing.
                switch (receivedEvent.ScanType)
                {
                    case ScanType.Configuration:
                        await NavigateToPatchScanResultsAsync(receivedEvent.SummaryId).ConfigureAwait(true);
                        break;
                    case ScanType.PowerState:
                        await NavigateToPowerScanResultsAsync(receivedEvent.SummaryId).ConfigureAwait(true);
                        break;
                }
            }
        }

        public async void Receive(RefreshItemsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // Of all the item groups, this form reacts only to Charts; other NamedItem values are
            // left to other listeners.
            if (receivedEvent.NamedItem == NamedItem.Charts)
            {
                await RefreshChartsAsync().ConfigureAwait(true);
            }
        }

        public async void Receive(RefreshLicenseMessage receivedEvent)
        {
            using (new WaitCursor())
            {
                // Policy versions are incremented before the menus are re-evaluated against the
                // new license.
                await MainFormPresenter.IncrementPolicyVersionsAsync().ConfigureAwait(true);
                await UpdateViewBasedOnLicenseAsync().ConfigureAwait(true);
            }
        }

        public async void Receive(RefreshOptionsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // The newsfeed is rebuilt only when the options say it changed. The auto-update check
            // state is reloaded every time, since the options dialog may have changed it.
            if (receivedEvent.NewsfeedChanged)
            {
                await UpdateNewsFeedInternalAsync().ConfigureAwait(true);
            }

            miToolsAutoUpdate.Checked = await EnvironmentSettingsController
                .IsAutoDownloadDataEnabledAsync(CancellationToken.None)
                .ConfigureAwait(true);
        }

        public async void Receive(RefreshVirtualViewMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // Both presenters may be present and both are handled, hypervisor first. Each refresh
            // does nothing unless that view is the one currently shown.
            if (receivedEvent.HypervisorViewPresenter != null)
            {
                var presenter = await receivedEvent.HypervisorViewPresenter.ConfigureAwait(true);
                await RefreshHypervisorViewAsync(presenter).ConfigureAwait(true);
            }

            if (receivedEvent.VCenterViewPresenter != null)
            {
                var presenter = await receivedEvent.VCenterViewPresenter.ConfigureAwait(true);
                await RefreshVCenterViewAsync(presenter).ConfigureAwait(true);
            }
        }

        public async void Receive(ScanFavoriteMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            var wizard = new OperationWizard(this);
            AgentlessOperation agentlessOperation;
            // A favorite carried in the message is used directly. Otherwise the favorite is loaded
            // from the scan summary. Either way the resulting operation is shown in a new
            // OperationWizard.
            if (receivedEvent.Favorite != null)
            {
                agentlessOperation = await AgentlessOperationFactory.CreateAsync(
                    receivedEvent.Favorite, CancellationToken.None).ConfigureAwait(true);
            }
            else
            {
                var favorite = await FavoritesController
                    .LoadFavoriteAsync(receivedEvent.Summary)
                    .ConfigureAwait(true);

                agentlessOperation = await AgentlessOperationFactory.CreateAsync(
                    favorite, CancellationToken.None).ConfigureAwait(true);
            }

            await wizard.PromptAsync(agentlessOperation, CancellationToken.None).ConfigureAwait(true);
        }

        public void Receive(ShowHelpMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            HelpController.ShowHelp(receivedEvent.Index);
        }

        /// <summary>
        /// Refreshes the navigator, the machine view and each cached view one after another. Views
        /// never created are skipped by the null checks in the Refresh helpers. Failures are
        /// published as DelegatedExceptionMessage instead of thrown because the callers are async
        /// void handlers.
        /// </summary>
        internal async Task ViewRefreshAsync()
        {
            // If another refresh still holds the semaphore after 2 seconds, this call is logged
            // and dropped rather than queued.
            if (!await _viewRefreshGuard.WaitAsync(TimeSpan.FromSeconds(2)).ConfigureAwait(true))
            {
                Trace.Out().Information("View refresh still in progress");
                return;
            }

            using (Trace.Out().Operation())
            {
                try
                {
                    // Asks for the cached patch model to be updated if needed before anything that
                    // reads it is refreshed.
                    StateEventAggregator.Publish(new UpdateCachedPatchModelIfNecessaryMessage(true));

                    RefreshNavigator();
                    RefreshMachineView();
                    await RefreshPatchScanViewAsync().ConfigureAwait(true);
                    await RefreshPowerStatusScanViewAsync().ConfigureAwait(true);
                    await RefreshScriptResultsAsync().ConfigureAwait(true);
                    await RefreshEventHistoryAsync().ConfigureAwait(true);
                    await RefreshChartsAsync().ConfigureAwait(true);
                    await UpdateNewsFeedInternalAsync().ConfigureAwait(true);

                    StateEventAggregator.Publish(new ReloadMainPanelStatisticsMessage());

                    // Forces a collection after the views have been rebuilt.
                    GC.Collect();
                }
                catch (Exception exception)
                {
                    StateEventAggregator.Publish(new DelegatedExceptionMessage(exception));
                }
                finally
                {
                    // The release sits in finally, so a failed refresh does not block later ones.
                    // It is null-conditional because Dispose disposes the semaphore and sets it to
                    // null.
                    _viewRefreshGuard?.Release();
                    StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "view.Refresh"));
                }
            }
        }

        /// <summary>
        /// An async void adapter so the Refresh menu item and the scanned-machines monitor task can
        /// trigger ViewRefreshAsync as an event handler.
        /// </summary>
        internal async void ViewRefreshClick(object sender, EventArgs e)
        {
            await ViewRefreshAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Attaches the menu handlers. OnShownInternalNeedingUIContextAsync calls it once, after
        /// _presenter exists, because several handlers use it; a second call would attach every
        /// handler twice. The ScheduleReport, ContactSupport and PatchContent items are wired in
        /// InitializeComponent instead.
        /// </summary>
        private void BindEvents()
        {
            btnHome.ItemClick += NavigateToHomeClick;
            miViewCharts.ItemClick += NavigateToChartsClick;
            miViewPatches.ItemClick += NavigateToPatchViewClick;
            miViewEventHistory.ItemClick += NavigateToEventHistoryClick;
            miViewApplicationControlEvents.ItemClick += ViewApplicationControlEventsClick;
            miViewCalmeRios.ItemClick += NavigateToScriptResultsClick;
            miViewMachines.ItemClick += NavigateToMachineViewClick;
            miViewRefresh.ItemClick += ViewRefreshClick;
            miViewDeploymentTracker.ItemClick += NavigateToTrackerClick;
            miViewOperationsMonitor.ItemClick += ViewOperationsMonitorClick;

            miManageUserRoles.ItemClick += ManageUserRoleAssignmentClick;
            miManageAddressBook.ItemClick += MiManageAddressBookClick;
            miManageCredentials.ItemClick += MiManageCredentialsClick;
            miManageCalmeRios.ItemClick += MiManageCalmeRiosClick;
            miManageItems.ItemClick += MiManageItemsClick;
            miManageScheduledConsoleTasks.ItemClick += MiManageScheduledConsoleTasksClick;
            miManageCustomPatches.ItemClick += MiManageCustomPatchesClick;

            miToolsEditConsoleDescription.ItemClick += MiToolsEditConsoleDescriptionClick;
            miToolsCustomPatch.ItemClick += MiToolsCustomPatchClick;
            miToolsAutoUpdate.ItemClick += MiToolsAutoUpdateDefinitionsClick;
            miToolsConsoleAliases.ItemClick += MiToolsConsoleAliasesClick;
            miToolsOptions.ItemClick += MiToolsOperationsClick;
            miToolsConsoleScripts.ItemClick += MiToolsRunCalmeRiosClick;
            miToolsReports.ItemClick += MiToolsCreateReportClick;
            miToolsACConfigurationComparison.ItemClick += MiToolsACConfigurationComparisonClick;

            miHelpEnterLicense.ItemClick += MiHelpEnterLicenseClick;
            miHelpViewTutorials.ItemClick += HowDoIClick;
            miHelpAbout.ItemClick += MiHelpAboutClick;
            miHelpCheckForUpdates.ItemClick += MiHelpCheckForUpdatesClick;
            miHelpViewHelp.ItemClick += MiHelpDocumentationClick;
            miHelpRefreshFiles.ItemClick += MiHelpRefreshFilesClick;
            miHelpSubmitFeature.ItemClick += MiHelpSubmitFeatureClick;

            miNewAgentPolicy.ItemClick += MiNewPolicy;
            miNewMachineGroup.ItemClick += MiNewMachineGroupClick;
            miNewPatchScanTemplate.ItemClick += MiNewScanTemplateClick;
            miNewFavorite.ItemClick += MiNewFavoriteClick;
            miNewDeploymentTemplate.ItemClick += MiNewDeploymentTemplateClick;
            miNewPatchGroup.ItemClick += MiNewPatchGroupClick;
            miNewAssetScanTemplate.ItemClick += MiNewAssetScanTemplateClick;
            miNewCalmeRioTemplate.ItemClick += MiNewCalmeRioTemplateClick;
            miNewPowerStateTemplate.ItemClick += MiNewPowerTemplateClick;
            miNewAcConfig.ItemClick += MiNewAcConfigItemClick;
            miNewServicePackGroup.ItemClick += MiNewServicePackGroupClick;
            miNewAgentlessOperation.ItemClick += MiNewAgentlessOperationItemClick;

            miImportMachineGroup.ItemClick += MiImportMachineGroupClick;
            miImportWindowsPatchGroup.ItemClick += MiImportWindowsPatchGroupItemClick;
            miImportCves.ItemClick += MiImportCvesItemClick;
            miImportAddVirtual.ItemClick += MiImportAddVirtualClick;
            miImportAppControlConfiguration.ItemClick += MiImportAppControlConfigurationClick;
            
            miNewNixPatchScanConfiguration.ItemClick += MiNewNixPatchScanConfigurationClick;
            miNewNixPatchDeploymentConfiguration.ItemClick += MiNewNixPatchDeploymentConfigurationClick;
            miNewNixPatchGroup.ItemClick += MiNewNixPatchGroupClick;

            miMachineGroupSearch.ItemClick += MiMachineGroupSearchClick;

            // SystemEvents.SessionEnding is a static event that holds a reference to this form
            // until Dispose removes the handler.
            SystemEvents.SessionEnding += WindowsSessionEnding;
        }
        
        /// <summary>
        /// The startup check: it does not report that no update was found, and it is suppressed in
        /// debug mode.
        /// </summary>
        private Task CheckForUpdateAsync() => _presenter.CheckForUpdateAsync(showNoUpdateNotification: false, suppress: ViewExtensions.IsDebugMode);

        private void FormResize(object sender, EventArgs e)
        {
            // Keeps the credential flyout anchored to the window as it resizes.
            fpCredentialUpdate.SetLocation();
        }

        /// <summary>
        /// Saves window and layout state, cancels any background catalog import and hides the
        /// window while the rest of the close proceeds. _presenter may still be null if the window
        /// closes before it was shown.
        /// </summary>
        private void FormShutdown()
        {
            Trace.Out().Information("Closing...");
            SaveWindowState();
            _presenter?.CancelBackgroundCatalogImport();
            Trace.CurrentPrivateWorkingSet("memory.mainOnClose");
            Hide();
        }

        private void HowDoIClick(object sender, EventArgs e)
        {
            // Opens help topic 27.
            HelpController.ShowHelp(27);
        }

        private void ManageUserRoleAssignmentClick(object sender, EventArgs e)
        {
            MainFormPresenter.ShowRoleAssignmentsEditor(this);
        }

        private void MiHelpAboutClick(object sender, EventArgs e)
        {
            About.Display(this);
        }

        private async void MiHelpCheckForUpdatesClick(object sender, EventArgs e)
        {
            // The check-for-update notification is published first. The check then runs with
            // showNoUpdateNotification set, unlike the silent startup check.
            StateEventAggregator.Publish(NotificationFactory.CreateCheckForUpdateNotification());
            await _presenter.CheckForUpdateAsync(showNoUpdateNotification: true, suppress: false).ConfigureAwait(true);
        }

        private async void MiHelpContactSupportItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "mainMenu.click.help.contactSupport"));
            await ProcessUtilities.OpenUrlAsync(FileDownload.ProtectCatalog.SupportUri).ConfigureAwait(true);
        }

        private void MiHelpDocumentationClick(object sender, EventArgs e)
        {
            HelpProviderPresenter.ShowTableOfContents();
        }

        private async void MiHelpEnterLicenseClick(object sender, EventArgs e)
        {
            await MainFormPresenter.DoLicensingAsync().ConfigureAwait(true);
        }

        private async void MiHelpRefreshFilesClick(object sender, EventArgs e)
        {
            // Files are refreshed before the views, so the views reload against the new data.
            await _presenter.RefreshAllFilesAsync().ConfigureAwait(true);
            await ViewRefreshAsync().ConfigureAwait(true);
        }

        private async void MiHelpSubmitFeatureClick(object sender, EventArgs e)
        {
            await ProcessUtilities.OpenUrlAsync(FileDownload.ProtectCatalog.FeatureRequestUri).ConfigureAwait(true);
        }

        private void MiImportAddVirtualClick(object sender, EventArgs e)
        {
            // Navigates to the VMware servers group, then asks for a new virtual server there.
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "mainMenu.click.import.virtual"));
            StateEventAggregator.Publish(new NavigateToMessage(NamedItem.VMwareServers));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.VirtualServer));
        }

        private void MiImportAppControlConfigurationClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "mainMenu.click.import.ac"));
            // The navigation is sent before the import request is published, so the target group
            // is requested first.
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.AppControlConfigurationTemplates));
            StateEventAggregator.Publish(new ImportItemMessage(NamedItem.AppControlConfigurationTemplates));
        }

        private void MiImportCvesItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "mainMenu.click.import.cves"));
            // Unlike the other imports, the CVE import publishes no navigation step.
            StateEventAggregator.Publish(new ImportItemMessage(NamedItem.CommonVulnerabilityExposures));
        }

        private void MiImportMachineGroupClick(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "mainMenu.click.import.machineGroup"));
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.MachineGroups));
            StateEventAggregator.Publish(new ImportItemMessage(NamedItem.MachineGroups));
        }

        private void MiImportWindowsPatchGroupItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "mainMenu.click.import.patchGroup.windows"));
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.PatchGroups));
            StateEventAggregator.Publish(new ImportItemMessage(NamedItem.PatchGroups));
        }

        private void MiMachineGroupSearchClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only publishes the search request; a listener elsewhere does the search.
            StateEventAggregator.Publish(new SearchMachineGroupsMessage());
        }

        private void MiManageAddressBookClick(object sender, EventArgs e)
        {
            AddressBook.ShowAddressBook(this);
        }

        private void MiManageCredentialsClick(object sender, EventArgs e)
        {
            // Credential, custom patch and database maintenance screens are opened through the
            // presenter created at first show.
            _presenter.ShowCredentialManager();
        }

        private void MiManageCustomPatchesClick(object sender, EventArgs e)
        {
            _presenter.ManageCustomPatches();
        }

        private void MiManageItemsClick(object sender, EventArgs e)
        {
            _presenter.ShowDatabaseMaintenance();
        }

        private void MiManageCalmeRiosClick(object sender, EventArgs e)
        {
            MainFormPresenter.EditCalmeRioCatalog(this);
        }

        private void MiManageScheduledConsoleTasksClick(object sender, EventArgs e)
        {
            // Opens the scheduled-task manager on its default view.
            _presenter.ShowScheduledConsoleTasksManager(ConsoleScheduledTasksView.Default);
        }

        private void MiNewAcConfigItemClick(object sender, EventArgs e)
        {
            // Every New-menu handler sends the navigation to its item group first and then
            // publishes the create request for that item type. Adding a menu entry means adding
            // both messages and a line in BindEvents.
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.AppControlConfigurationTemplates));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AppControlConfiguration));
        }

        private void MiNewAgentlessOperationItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "mainMenu.click.new.agentlessOperation"));
            // The agentless operation request has no group to navigate to, so only the create
            // request is published.
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AgentlessOperation));
        }

        private void MiNewAssetScanTemplateClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.AssetScanTemplates));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AssetScanTemplate));
        }

        private void MiNewDeploymentTemplateClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.PatchDeploymentTemplates));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.DeploymentTemplate));
        }

        private void MiNewFavoriteClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.Favorites));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.Favorite));
        }

        private void MiNewCalmeRioTemplateClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.CalmeRioTemplates));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.CalmeRioTemplate));
        }

        private void MiNewMachineGroupClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.MachineGroups));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.MachineGroup));
        }

        private void MiNewNixPatchDeploymentConfigurationClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.NixPatchDeploymentConfigurations));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.NixPatchDeploymentConfiguration));
        }

        private void MiNewNixPatchGroupClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.NixPatchGroups));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.NixPatchGroup));
        }

        private void MiNewNixPatchScanConfigurationClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.NixPatchScanConfigurations));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.NixPatchScanConfiguration));
        }

        private void MiNewPatchGroupClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.PatchGroups));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.PatchGroup));
        }

        private void MiNewPolicy(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.AgentPolicies));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AgentPolicy));
        }

        private void MiNewPowerTemplateClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.PowerStateTemplates));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.PowerStateTemplate));
        }

        private void MiNewScanTemplateClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.PatchScanTemplates));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.PatchScanTemplate));
        }

        private void MiNewServicePackGroupClick(object sender, EventArgs e)
        {
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.ServicePackGroups));
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.ServicePackGroup));
        }

        private void MiPatchContentItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Enabled only after SetNewsfeedText has found items.
            _presenter.ShowNewsItems();
        }

        private void MiToolsACConfigurationComparisonClick(object sender, EventArgs e)
        {
            // The using declaration disposes the comparison tool when the modal dialog returns.
            using var comparisonTool = new ACComparisonTool();
            comparisonTool.ShowDialog(this);
        }

        private async void MiToolsAutoUpdateDefinitionsClick(object sender, EventArgs e)
        {
            // Writes the check item's current Checked state to the environment settings.
            // RefreshOptionsMessage and UpdateViewBasedOnLicenseAsync read it back from there.
            await EnvironmentSettingsController
                .SetAutoDownloadDataEnabledAsync(miToolsAutoUpdate.Checked, CancellationToken.None)
                .ConfigureAwait(true);
        }

        private void MiToolsConsoleAliasesClick(object sender, EventArgs e)
        {
            MainFormPresenter.EditConsoleAliases(this);
        }

        private void MiToolsCreateReportClick(object sender, EventArgs e)
        {
            _presenter.ShowReportGallery();
        }

        private async void MiToolsCustomPatchClick(object sender, EventArgs e)
        {
            // The Windows patch catalog is looked up before the custom patch editor opens, and the
            // editor receives it.
            var catalog = await CatalogDataController
                .FindWindowsPatchCatalogAsync(StateEventAggregator.Default, CancellationToken.None)
                .ConfigureAwait(true);

            CustomPatchPresenter.LaunchEditor(this, catalog);
        }

        private void MiToolsEditConsoleDescriptionClick(object sender, EventArgs e)
        {
            // Modal editor, disposed when it closes.
            using var consoleDescriptionEditor = new Consoles();
            consoleDescriptionEditor.ShowDialog(this);
        }

        private async void MiToolsOperationsClick(object sender, EventArgs e)
        {
            // The current trace levels are handed to the dialog in the result object. The dialog
            // fills in the change flags that decide what happens afterwards.
            var result = new OptionsContainerResult
            {
                OriginalUITraceLevel = Configuration.TracingLevelController.UISourceLevels,
                OriginalServicesTraceLevel = Configuration.TracingLevelController.ServicesSourceLevels
            };

            using (var optionsContainer = new OperationsContainer(result))
            {
                optionsContainer.ShowDialog(this);
            }

            // If neither general nor download options changed, nothing is broadcast or refreshed.
            if (result.OptionsChanged == false && result.DownloadsOptionsChanged == false)
            {
                return;
            }

            // This form also receives the broadcast, which rebuilds the newsfeed when
            // NewsfeedChanged is set and re-reads the auto-update state.
            StateEventAggregator.Publish(new RefreshOptionsMessage(
                result.ShowOnlyMyItemsChanged, result.NewsfeedChanged, result.FileDownloadStatusChanged,
                result.ServicePacksInPatchViewChanged));
            // A UI-affecting change reconfigures help, refreshes the patch scan view if it exists
            // and rebuilds the navigator.
            if (result.NeedUiRefresh)
            {
                GetHelpProvider().ConfigureSource();
                await RefreshPatchScanViewAsync().ConfigureAwait(true);
                RefreshNavigator();
            }

            // Engine host setting changes only trigger an informational message here; nothing is
            // restarted.
            if (result.EngineHostSettingChanged)
            {
                STMessageBox.ShowInformation(this, 
                    FormResources.BackgroundOperationSettingsChanged, 
                    FormResources.GlobalThreadsChangeWarning);
            }
        }

        private async void MiToolsRunCalmeRiosClick(object sender, EventArgs e)
        {
            await _presenter.ValidateThenRunConsoleScriptAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private void MiToolsScheduleReportItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _presenter.ShowReportScheduler();
        }

        private async void NavigateToChartsClick(object sender, EventArgs e)
        {
            await NavigateToMainChartsAsync().ConfigureAwait(true);
        }

        private async Task NavigateToDefaultMainViewInternalAsync()
        {
            // The configured default panel is used only if it is among the panels the user may
            // see; otherwise Home is used. For example, a DefaultMainPanel of Charts for a user
            // whose permitted list lacks Charts gives null from FirstOrDefault and falls back to
            // Home.
            var permittedPanels = VisibilityExtensions.SelectPermittedMainPanels();
            var namedItem = Configuration.Protect.DefaultMainPanel;
            var defaultPanel = permittedPanels.FirstOrDefault(a => a.Item1 == namedItem)?.Item1
                               ?? NamedItem.Home;
            // Home, and any permitted panel without its own case, goes to the default branch.
            switch (defaultPanel)
            {
                default:
                    await NavigateToHomeInternalAsync().ConfigureAwait(true);
                    break;
                case NamedItem.Charts:
                    await NavigateToMainChartsAsync().ConfigureAwait(true);
                    break;
                case NamedItem.ManagedMachines:
                    await NavigateToMachineViewAsync().ConfigureAwait(true);
                    break;
                case NamedItem.CalmeRioResults:
                    await NavigateToScriptResultsAsync().ConfigureAwait(true);
                    break;
                case NamedItem.EventHistory:
                    await NavigateToEventHistoryAsync().ConfigureAwait(true);
                    break;
            }

            // The telemetry records the configured panel, not the panel actually opened.
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Startup,
                "default.MainPanel.{0}", namedItem));
        }

        private async void NavigateToEventHistoryClick(object sender, EventArgs e)
        {
            await NavigateToEventHistoryAsync().ConfigureAwait(true);
        }

        private async void NavigateToHomeClick(object sender, EventArgs e)
        {
            await NavigateToHomeInternalAsync().ConfigureAwait(true);
            // Clicking Home also reloads the panel statistics; startup navigation to Home does
            // not.
            StateEventAggregator.Publish(new ReloadMainPanelStatisticsMessage());
        }

        private async Task NavigateToHomeInternalAsync()
        {
            // uxMainPanel is hidden during first show, so it must be made visible before it is
            // brought to the front. Help topic 99 is bound afterwards.
            uxMainPanel.Show();
            await ShowEmbeddedViewAsync(uxMainPanel, EmbeddedView.Main).ConfigureAwait(true);
            SetTitleText(FormResources.Home);
            SetHelpId(99);
        }

        private async void NavigateToMachineViewClick(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Flow, "mainMenu.click.view.machines"));
            await NavigateToMachineViewAsync().ConfigureAwait(true);
        }

        private void NavigateToPatchViewClick(object sender, EventArgs e)
        {
            // The patch view is opened by the presenter, not as an embedded view in pnlMain.
            _presenter.ShowPatchView();
        }

        private async void NavigateToScriptResultsClick(object sender, EventArgs e)
        {
            await NavigateToScriptResultsAsync().ConfigureAwait(true);
        }

        private void NavigateToTrackerClick(object sender, EventArgs e)
        {
            // The tracker is opened by whichever listener handles NavigateToTrackerMessage.
            StateEventAggregator.Publish(new NavigateToTrackerMessage());
        }

        private async Task OnShownInternalNeedingUIContextAsync()
        {
            // Both designer-hosted views start hidden, so nothing appears until the default panel
            // is chosen below.
            uxMachineView.Hide();
            uxMainPanel.Hide();

            _presenter = new MainFormPresenter(this);
            BindEvents();
            _presenter.StartInitialCatalogImportIfNecessary();
            // Permissions are applied before the navigator selects its default, because
            // UpdateViewBasedOnLicenseAsync rebuilds the navigator.
            await UpdateViewBasedOnLicenseAsync().ConfigureAwait(true);
            await uxNavigator.ViewDefaultAsync().ConfigureAwait(true);
            await NavigateToDefaultMainViewInternalAsync().ConfigureAwait(true);
        }

        private async Task OnShownInternalNoContextNeededAsync()
        {
            // The newsfeed build and the update check are started without awaiting, so they run
            // while the telemetry below is gathered. They are awaited together afterwards.
            var updateNewsfeed = UpdateNewsFeedInternalAsync();
            var autoUpdate = CheckForUpdateAsync();

            MainFormPresenter.PublishEventIfVirtualInventoryNeedsRefresh();
            // The monitor task receives ViewRefreshClick as its callback, so refreshes it triggers
            // pass through the same semaphore as the menu's.
            ScannedMachinesPresenter.StartMonitorTask(this, ViewRefreshClick);

            StateEventAggregator.Publish(new TelemetryMessage(
                await ConsoleController.BuildDatabaseTelemetryTraceAsync().ConfigureAwait(false)));

            await Task.WhenAll(updateNewsfeed, autoUpdate).ConfigureAwait(false);
            // Console open is reported only after the newsfeed and update check have finished.
            StateEventAggregator.Send(new TelemetryMessage(TelemetryCategory.Startup, "console.Open"));
        }

        private static void RefreshNavigator()
        {
            // The navigator rebuilds itself in response to this message.
            StateEventAggregator.Publish(new RefreshEntireNavigatorMessage());
        }

        private static void RefreshNavigatorGroup(NamedItem group)
        {
            // Refreshes one navigator group. This form also listens for RefreshItemsMessage but
            // only acts on Charts.
            StateEventAggregator.Publish(new RefreshItemsMessage(group));
        }

        private static async Task RefreshViewAsync(IRefreshView view, Operation operation)
        {
            // Delete means the shown item no longer exists, so the window returns to the default
            // panel instead of reloading. Refresh reloads the view. Any other operation does
            // nothing.
            switch (operation)
            {
                case Operation.Delete: //Go home
                    StateEventAggregator.Publish(new NavigateToDefaultMainViewMessage());
                    break;
                case Operation.Refresh:
                    await view.RefreshViewAsync().ConfigureAwait(true);
                    break;
            }
        }

        private void RestrictNavigator(bool visible)
        {
            // The navigator is hidden for report-only roles, where allowControl is false.
            uxNavigator.Visible = visible;
        }

        private void SaveWindowState()
        {
            // A minimized window is not saved, so the next start restores the last normal or
            // maximized bounds.
            if (WindowState == FormWindowState.Minimized)
            {
                return;
            }

            Configuration.Protect.MainFormWindowState = WindowState;
            // SelectRestoreBounds supplies the normal-state bounds, so a maximized window still
            // stores a usable restore size.
            Configuration.Protect.MainFormRestoreBounds = SelectRestoreBounds();

            pnlMainForm.SaveLayout();
            uxNavigator.SaveUserSettings();

            // A configuration save failure is logged rather than thrown so the close can still
            // finish.
            try
            {
                Configuration.Protect.SavePerUserRoamingAndLocal();
            }
            catch (System.Configuration.ConfigurationErrorsException exception)
            {
                Trace.Out().Error(exception);
            }
        }

        private void SetHelpId(int id)
        {
            // The help id is bound to the form, the navigator and the home panel, so F1 help
            // matches the current view wherever the focus is.
            GetHelpProvider().Bind(this, id);
            GetHelpProvider().Bind(uxNavigator, id);
            GetHelpProvider().Bind(uxMainPanel, id);
            base.SetHelpId(id);
        }

        private void SetTitleText(string applicationPart)
        {
            // An empty part gives just the application name. Otherwise FormResources.XDashY_2 is
            // filled with the part and the application name, as with FormResources.Home from
            // NavigateToHomeInternalAsync.
            Text = String.IsNullOrEmpty(applicationPart)
                ? PropertiesController.GetApplicationName()
                : string.Format(CultureInfo.CurrentCulture, FormResources.XDashY_2, applicationPart, PropertiesController.GetApplicationName());
        }

        private void UpdateAgentMenuItems(bool visible, bool enabled)
        {
            miNewAgentPolicy.SetVisibility(visible);
            miNewAgentPolicy.Enabled = enabled;
            // The service pack group item shares the agent visibility, but its Enabled state is
            // left unchanged.
            miNewServicePackGroup.SetVisibility(visible);
        }

        private async Task UpdateNewsFeedAsync(Task<IReadOnlyList<NewsfeedItem>> findFeed)
        {
            try
            {
                // Awaited without the UI context. The items are bound to the presenter, and Send
                // marshals the menu update back to the UI thread. Cancellation is logged at
                // verbose level; other exceptions reach the caller.
                var items = await findFeed.ConfigureAwait(false);
                _presenter.Bind(items);

                Send(() => SetNewsfeedText(items));
            }
            catch (OperationCanceledException exception)
            {
                Trace.Out().Verbose(exception.Message);
            }
        }

        private Task UpdateNewsFeedInternalAsync()
        {
            // With the feature off or the option unset, the option is forced to false. An empty
            // list then goes through the same path, which makes SetNewsfeedText hide and disable
            // the newsfeed item.
            if (Features.Newsfeed && Configuration.Protect.ShowNewsfeed)
            {
                return UpdateNewsFeedAsync(NewsfeedPresenter.BuildNewsfeedAsync());
            }

            Configuration.Protect.ShowNewsfeed = false;
            return UpdateNewsFeedAsync(Task.FromResult<IReadOnlyList<NewsfeedItem>>(Array.Empty<NewsfeedItem>()));
        }

        /// <summary>
        /// Turns the permission flags into menu visibility and enabled states and then rebuilds the
        /// navigator. RefreshLicenseMessage runs it again, so every item it sets must be set in
        /// both directions.
        /// </summary>
        private async Task UpdateViewBasedOnLicenseAsync()
        {
            var allowModifyConfiguration = ClientPermissions.CanModifyConfiguration;
            var allowScan = ClientPermissions.CanScan;
            var allowDeploy = ClientPermissions.CanDeploy;
            var allowPatchOnly = SecurityRoles.IsPatchReportOnly;
            var allowRoleChanges = ClientPermissions.CanModifyRoles;
            var configureAppControl = ClientPermissions.CanModifyApplicationControl;
            var type = ClientPermissions.CanViewApplicationControlEvents;
            // allowControl is false for patch report-only and AC report roles. It hides the
            // navigator, event history, refresh, scheduled tasks and the Manage menu.
            var allowControl = SecurityRoles.IsPatchReportOnly == false &&
                               SecurityRoles.IsACReportRole == false;

            var agentMenuEnabled = allowDeploy;
            // Derived flags: a user who may deploy but not scan gets scanMenuEnabled true. A patch
            // report-only user with neither right gets scanMenuEnabled false but
            // configurationMenuEnabled true, so Charts stays visible while Machines and the
            // Operations Monitor are hidden.
            var scanMenuEnabled = allowScan || allowDeploy;
            var configurationMenuEnabled = scanMenuEnabled || allowPatchOnly;
            var modifyMenuEnabled = allowModifyConfiguration;
            var scriptsEnabled = ClientPermissions.CalmeRiosAllowed;

            RestrictNavigator(allowControl);

            miNew.SetVisibility(allowModifyConfiguration);
            miNewAssetScanTemplate.SetVisibility(allowModifyConfiguration);
            miImportMachineGroup.SetVisibility(allowModifyConfiguration);
            miImportMachineGroup.Enabled = allowModifyConfiguration;
            miNewCalmeRioTemplate.SetVisibility(scriptsEnabled);
            miNewAcConfig.SetVisibility(configureAppControl);
            miNewAgentlessOperation.SetVisibility(scanMenuEnabled);

            miImport.SetVisibility(allowModifyConfiguration);
            miImportAddVirtual.SetVisibility(modifyMenuEnabled);
            miImportWindowsPatchGroup.SetVisibility(allowModifyConfiguration);
            miImportWindowsPatchGroup.Enabled = allowModifyConfiguration;
            miImportCves.SetVisibility(allowModifyConfiguration);
            miImportAppControlConfiguration.SetVisibility(configureAppControl);
            miImportAppControlConfiguration.Enabled = configureAppControl;

            // The View menu itself stays visible for every role; only its entries vary.
            miView.SetVisibility(true);
            miViewCharts.SetVisibility(configurationMenuEnabled);
            miViewPatches.SetVisibility(allowModifyConfiguration);
            miViewMachines.SetVisibility(scanMenuEnabled);
            miViewCalmeRios.SetVisibility(scriptsEnabled);
            miViewEventHistory.SetVisibility(allowControl);
            miViewApplicationControlEvents.SetVisibility(type);
            miViewOperationsMonitor.SetVisibility(scanMenuEnabled);
            miViewDeploymentTracker.SetVisibility(allowDeploy);
            miViewRefresh.SetVisibility(allowControl);

            miManageCredentials.SetVisibility(allowModifyConfiguration);
            miManageAddressBook.SetVisibility(allowModifyConfiguration);
            miManageItems.SetVisibility(allowModifyConfiguration);
            miManageCustomPatches.SetVisibility(allowModifyConfiguration);
            miManageScheduledConsoleTasks.SetVisibility(allowControl);
            miManageUserRoles.SetVisibility(allowRoleChanges);
            miManageUserRoles.Enabled = allowModifyConfiguration;
            miManageCalmeRios.SetVisibility(scriptsEnabled);
            miManage.SetVisibility(allowControl);

            miToolsCustomPatch.SetVisibility(allowModifyConfiguration);
            miToolsEditConsoleDescription.SetVisibility(allowModifyConfiguration);
            miToolsConsoleAliases.SetVisibility(allowModifyConfiguration);
            miToolsOptions.SetVisibility(allowModifyConfiguration);
            miToolsAutoUpdate.SetVisibility(allowModifyConfiguration);
            // The check state comes from the environment settings, the same place
            // MiToolsAutoUpdateDefinitionsClick writes to.
            miToolsAutoUpdate.Checked = await EnvironmentSettingsController
                .IsAutoDownloadDataEnabledAsync(CancellationToken.None).ConfigureAwait(true);
            miToolsConsoleScripts.SetVisibility(scriptsEnabled);
            miToolsACConfigurationComparison.SetVisibility(configureAppControl);

            miHelpViewTutorials.SetVisibility(Features.ViewTutorials);
            // The About caption is rebuilt with the application name each time this runs.
            miHelpAbout.Caption = string.Format(CultureInfo.CurrentCulture, HotKeys.About_1,
                PropertiesController.GetApplicationName());
            miHelpCheckForUpdates.SetVisibility(modifyMenuEnabled);
            miHelpRefreshFiles.SetVisibility(modifyMenuEnabled);
            miHelpEnterLicense.SetVisibility(modifyMenuEnabled);
            miHelpSubmitFeature.SetVisibility(Features.SubmitFeatureRequests);

            miNewFavorite.SetVisibility(allowScan);
            miNewPatchGroup.SetVisibility(allowScan);
            miNewPatchScanTemplate.SetVisibility(allowScan);
            UpdateAgentMenuItems(visible: agentMenuEnabled, enabled: allowDeploy);

            // The deployment template entry is shown and enabled for every role. The power-state
            // template entry is enabled here, but its visibility follows PermittedViews.
            miNewDeploymentTemplate.SetVisibility(true);
            miNewDeploymentTemplate.Enabled = true;
            miNewPowerStateTemplate.Enabled = true;
            miNewPowerStateTemplate.SetVisibility(PermittedViews.IsPowerStateTemplatesSectionVisible);
            miMachineGroupSearch.SetVisibility(PermittedViews.IsMachineGroupsSectionVisible);

            // Rebuilt last so the navigator reflects the permissions just applied.
            uxNavigator.BuildNavigator();
        }

        private void ViewApplicationControlEventsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _presenter.ShowApplicationControlEventViewer();
        }

        private void ViewOperationsMonitorClick(object sender, EventArgs e)
        {
            _presenter.ShowOperationsMonitor();
        }

        private void WarnUserIfPendingBackgroundTasks(CancelEventArgs e)
        {
            // Cancel is reset first, so a close with no running background tasks goes ahead.
            e.Cancel = false;

            if (BackgroundTasks.StillRunning == false)
            {
                return;
            }

            var answer = UserPrompt.BackgroundTasksPending(this);
            // Only the Shutdown answer lets the close continue. ViewBackgroundTasks cancels the
            // close and opens the Operations Monitor through its menu item's click handler.
            e.Cancel = answer != BackgroundTasksAction.Shutdown;
            if (answer == BackgroundTasksAction.ViewBackgroundTasks)
            {
                miViewOperationsMonitor.PerformClick();
            }
        }

        private void WindowsSessionEnding(object sender, SessionEndingEventArgs e)
        {
            Trace.Out().Information("Closing due to {0}", e.Reason);
            // Closing here goes through OnFormClosing, which checks the close reason before
            // prompting.
            Close();
        }

        /// <summary>
        /// Teardown order: mark the base form cancelled, stop receiving messages and unhook the
        /// static session event, then cancel pending guarded navigations before disposing views and
        /// guards. Each field is cleared after disposal, so a repeated call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();
                StopListening();
                SystemEvents.SessionEnding -= WindowsSessionEnding;

                // Cancelled before the AsyncLocks are disposed, so guarded work still queued sees
                // cancellation rather than a disposed lock.
                _disposeCancellationTokenSource?.Cancel();

                if (uxMachineView != null)
                {
                    uxMachineView.Dispose();
                    uxMachineView = null;
                }

                if (_presenter != null)
                {
                    _presenter.Dispose();
                    _presenter = null;
                }

                if (_charts != null)
                {
                    _charts.Dispose();
                    _charts = null;
                }

                if (_scriptResults != null)
                {
                    _scriptResults.Dispose();
                    _scriptResults = null;
                }

                if (_eventHistory != null)
                {
                    _eventHistory.Dispose();
                    _eventHistory = null;
                }

                if (_hypervisorView != null)
                {
                    _hypervisorView.Dispose();
                    _hypervisorView = null;
                }

                if (_patchScanView != null)
                {
                    _patchScanView.Dispose();
                    _patchScanView = null;
                }

                if (_powerScanView != null)
                {
                    _powerScanView.Dispose();
                    _powerScanView = null;
                }

                if (_scanViewGuard != null)
                {
                    _scanViewGuard.Dispose();
                    _scanViewGuard = null;
                }

                if (_vCenterView != null)
                {
                    _vCenterView.Dispose();
                    _vCenterView = null;
                }

                if (_hypervisorViewGuard != null)
                {
                    _hypervisorViewGuard.Dispose();
                    _hypervisorViewGuard = null;
                }

                if (_vcenterViewGuard != null)
                {
                    _vcenterViewGuard.Dispose();
                    _vcenterViewGuard = null;
                }

                if (_viewRefreshGuard != null)
                {
                    _viewRefreshGuard.Dispose();
                    _viewRefreshGuard = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                if (_telemetryReceiver != null)
                {
                    _telemetryReceiver.Dispose();
                    _telemetryReceiver = null;
                }
            }

            base.Dispose(disposing);
        }

        internal async Task NavigateToEventHistoryInternalAsync(DateTime startTime)
        {
            // After NavigateToEventHistoryAsync the view exists, because it is created on first
            // navigation, so the start date can be set.
            await NavigateToEventHistoryAsync().ConfigureAwait(true);
            _eventHistory.SetStartDate(startTime);
        }

        internal async Task NavigateToHypervisorDeploymentResultsAsync()
        {
            await NavigateToEventHistoryAsync().ConfigureAwait(true);
            // Navigates to event history first, then narrows it to hypervisor deployments.
            await _eventHistory.ShowOnlyHypervisorDeploymentsAsync().ConfigureAwait(true);
        }

        internal Task NavigateToPatchScanResultsAsync(int patchScanId)
        {
            // The patch scan view is created synchronously but, unlike the power view, an existing
            // one is not refreshed before showing. The scan id set inside the guard loads the
            // data.
            CreateScanViewIfNecessary();
            // The guard keeps two quick navigations from interleaving the show, help binding and
            // SetScanAsync steps. Patch and power scan navigation share this one lock.
            return _scanViewGuard.RunAsync(async () =>
            {
                await ShowEmbeddedViewAsync(_patchScanView, EmbeddedView.PatchScan).ConfigureAwait(true);
                SetHelpId(300);
                await _patchScanView.SetScanAsync(patchScanId).ConfigureAwait(true);
            }, _disposeCancellationTokenSource.Token);
        }

        internal async Task NavigateToPowerScanResultsAsync(int powerScanId)
        {
            // Created on first use, otherwise refreshed, outside the guard. Only showing and
            // setting the scan are serialized.
            await CreateOrRefreshPowerStatusScanViewAsync().ConfigureAwait(true);
            await _scanViewGuard.RunAsync(async () =>
            {
                await ShowEmbeddedViewAsync(_powerScanView, EmbeddedView.PowerStatusScan).ConfigureAwait(true);
                SetHelpId(399);
                await _powerScanView.SetScanAsync(powerScanId, CancellationToken.None).ConfigureAwait(true);
            }, _disposeCancellationTokenSource.Token).ConfigureAwait(true);
        }

        internal async Task ReceiveMultipleSummaryMessageAsync(MultipleSummaryMessage receivedEvent)
        {
            // Summaries are handled one at a time, in the message's order.
            foreach (var summaryId in receivedEvent.SummaryIds)
            {
                await ReceiveResultInternalAsync(summaryId, receivedEvent.Operation).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Forwards a single summary's id and operation to the shared result handler.
        /// </summary>
        internal Task ReceiveScanResultAsync(SummaryMessage receivedEvent) =>
            ReceiveResultInternalAsync(receivedEvent.Id, receivedEvent.Operation);

        /// <summary>
        /// Creates and docks the view on first use; ShowEmbeddedViewAsync then loads it. Later
        /// calls refresh the existing instance. The other CreateOrRefresh methods follow the same
        /// pattern.
        /// </summary>
        private async Task CreateOrRefreshChartsAsync()
        {
            if (_charts == null)
            {
                _charts = CreateView<ChartsPanel>("charts");
            }
            else
            {
                await _charts.RefreshAsync().ConfigureAwait(true);
            }
        }

        private async Task CreateOrRefreshEventHistoryAsync()
        {
            if (_eventHistory == null)
            {
                _eventHistory = CreateView<EventHistoryView>("eventHistory");
            }
            else
            {
                await _eventHistory.RefreshAsync().ConfigureAwait(true);
            }
        }

        private async Task CreateOrRefreshHypervisorViewAsync()
        {
            if (_hypervisorView == null)
            {
                _hypervisorView = CreateView<HypervisorView>("hypervisorView");
            }
            else
            {
                await _hypervisorView.RefreshAsync().ConfigureAwait(true);
            }
        }

        private async Task CreateOrRefreshPowerStatusScanViewAsync()
        {
            if (_powerScanView == null)
            {
                _powerScanView = CreateView<PowerStatusScanSummaryView>("powerScanView");
            }
            else
            {
                await _powerScanView.RefreshAsync().ConfigureAwait(true);
            }
        }

        private async Task CreateOrRefreshScriptResultsAsync()
        {
            if (_scriptResults == null)
            {
                _scriptResults = CreateView<ScriptResultsView>("scriptResults");
            }
            else
            {
                await _scriptResults.RefreshAsync().ConfigureAwait(true);
            }
        }

        private async Task CreateOrRefreshVCenterViewAsync()
        {
            if (_vCenterView == null)
            {
                _vCenterView = CreateView<VCenterView>("vCenterView");
            }
            else
            {
                await _vCenterView.RefreshAsync().ConfigureAwait(true);
            }
        }

        private void CreateScanViewIfNecessary()
        {
            // The patch scan view is only created here; refreshing is left to
            // RefreshPatchScanViewAsync.
            if (_patchScanView == null)
            {
                _patchScanView = CreateView<PatchScanSummaryView>("patchScanView");
            }
        }

        /// <summary>
        /// Creates a view filling pnlMain under a fixed name. If configuring or adding it throws,
        /// it is disposed and the exception rethrown, so no half-added control leaks.
        /// </summary>
        private T CreateView<T>(string name) where T : EmbeddedUserControl, new()
        {
            var view = new T();
            try
            {
                view.Dock = DockStyle.Fill;
                view.Name = name;
                view.TabIndex = 1;
                PersistentViewsContainer.Controls.Add(view);
                return view;
            }
            catch
            {
                view.Dispose();
                throw;
            }
        }

        private async Task NavigateToEventHistoryAsync()
        {
            // The view is created or refreshed, then brought to the front and loaded. Title and
            // help are set after loading.
            await CreateOrRefreshEventHistoryAsync().ConfigureAwait(true);
            await ShowEmbeddedViewAsync(_eventHistory, EmbeddedView.EventHistory).ConfigureAwait(true);
            SetTitleText(FormResources.EventHistory);
            SetHelpId(398);
        }

        private async Task NavigateToHypervisorViewAsync(Task<HypervisorViewPresenter> presenter)
        {
            // Create or refresh happens outside the hypervisor guard. Showing and binding the
            // presenter are serialized, so two clicks cannot bind presenters in an interleaved
            // order.
            await CreateOrRefreshHypervisorViewAsync().ConfigureAwait(true);
            await _hypervisorViewGuard.RunAsync(async () =>
            {
                await ShowEmbeddedViewAsync(_hypervisorView, EmbeddedView.Esx).ConfigureAwait(true);
                await _hypervisorView.BindAsync(presenter).ConfigureAwait(true);
                SetTitleText(FormResources.TitleVirtualInventory);
                SetHelpId(291);
            }, _disposeCancellationTokenSource.Token).ConfigureAwait(true);
        }

        private async Task NavigateToMachineViewAsync()
        {
            // The machine view comes from the designer and starts hidden, so it is shown
            // explicitly. It is refreshed after every navigation, not only the first.
            uxMachineView.Show();
            await ShowEmbeddedViewAsync(uxMachineView, EmbeddedView.Machines).ConfigureAwait(true);
            await RefreshMachineViewAsync().ConfigureAwait(true);
            SetTitleText(FormResources.Machines);
            SetHelpId(403);
        }

        private async Task NavigateToMainChartsAsync()
        {
            // Charts: create or refresh, then show and load, then title and help topic 100.
            await CreateOrRefreshChartsAsync().ConfigureAwait(true);
            await ShowEmbeddedViewAsync(_charts, EmbeddedView.Charts).ConfigureAwait(true);
            SetTitleText(FormResources.ViewCharts);
            SetHelpId(100);
        }

        private async Task NavigateToScriptResultsAsync()
        {
            // Script results: same create-or-refresh, show and label sequence as the other cached
            // views.
            await CreateOrRefreshScriptResultsAsync().ConfigureAwait(true);
            await ShowEmbeddedViewAsync(_scriptResults, EmbeddedView.ScriptResults).ConfigureAwait(true);
            SetTitleText(FormResources.CalmeRioResults);
            SetHelpId(262);
        }

        private async Task NavigateToVCenterViewAsync(Task<VCenterViewPresenter> presenter)
        {
            // Same guarded sequence as the hypervisor view, using the separate vCenter lock.
            await CreateOrRefreshVCenterViewAsync().ConfigureAwait(true);
            await _vcenterViewGuard.RunAsync(async () =>
            {
                await ShowEmbeddedViewAsync(_vCenterView, EmbeddedView.VCenter).ConfigureAwait(true);
                await _vCenterView.BindAsync(presenter).ConfigureAwait(true);
                SetTitleText(FormResources.TitleVirtualInventory);
                SetHelpId(290);
            }, _disposeCancellationTokenSource.Token).ConfigureAwait(true);
        }

        /// <summary>
        /// Matches the id against the cached views in order: patch scan, power scan, vCenter,
        /// hypervisor. The first match decides, and it is refreshed or left for the default view
        /// only if it is in front. For example, a summary 42 that matches the patch view's current
        /// scan while Charts is in front changes nothing.
        /// </summary>
        private async Task ReceiveResultInternalAsync(int eventId, Operation operation)
        {
            // The patch view's current id is fetched asynchronously, unlike the CurrentId
            // properties of the other views.
            var isCurrentPatchScan = _patchScanView != null &&
                                     eventId == await _patchScanView.FindCurrentScanIdAsync().ConfigureAwait(true);
            if (isCurrentPatchScan)
            {
                if (ControlExtensions.IsChildTopmost(PersistentViewsContainer, _patchScanView))
                {
                    await RefreshViewAsync(_patchScanView, operation).ConfigureAwait(true);
                }
            }
            else if (_powerScanView != null && eventId == _powerScanView.CurrentId)
            {
                if (ControlExtensions.IsChildTopmost(PersistentViewsContainer, _powerScanView))
                {
                    await RefreshViewAsync(_powerScanView, operation).ConfigureAwait(true);
                }
            }
            else if (_vCenterView != null && eventId == _vCenterView.CurrentId)
            {
                if (ControlExtensions.IsChildTopmost(PersistentViewsContainer, _vCenterView))
                {
                    await RefreshViewAsync(_vCenterView, operation).ConfigureAwait(true);
                }
            }
            else if (_hypervisorView != null && eventId == _hypervisorView.CurrentId &&
                     ControlExtensions.IsChildTopmost(PersistentViewsContainer, _hypervisorView))
            {
                await RefreshViewAsync(_hypervisorView, operation).ConfigureAwait(true);
            }
        }

        private Task ReceiveVirtualInventoryInternalAsync(int serverId, NamedItem namedItem, Operation operation)
        {
            // Both the server kind and the id must match. A deleted hypervisor server with the
            // same id as the shown vCenter server does not affect the vCenter view.
            if (namedItem == NamedItem.VCenterServers && _vCenterView != null && serverId == _vCenterView.CurrentId)
            {
                return RefreshViewAsync(_vCenterView, operation);
            }

            if (namedItem == NamedItem.HypervisorServers && _hypervisorView != null && serverId == _hypervisorView.CurrentId)
            {
                return RefreshViewAsync(_hypervisorView, operation);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Refreshes of views that were never created complete at once.
        /// </summary>
        private Task RefreshChartsAsync() => _charts == null ? Task.CompletedTask : _charts.RefreshAsync();

        private Task RefreshEventHistoryAsync() =>
            _eventHistory == null ? Task.CompletedTask : _eventHistory.RefreshAsync();

        private async Task RefreshHypervisorViewAsync(HypervisorViewPresenter hypervisorViewPresenter)
        {
            // Hypervisor refresh messages are ignored unless that view is the current embedded
            // view.
            if (_currentView != EmbeddedView.Esx)
            {
                return;
            }

            if (_hypervisorView != null)
            {
                await _hypervisorView.RefreshViewAsync(hypervisorViewPresenter).ConfigureAwait(true);
            }
        }

        private static void RefreshMachineView()
        {
            // Reloads the machine view through a message, unlike RefreshMachineViewAsync, which
            // calls the control directly.
            StateEventAggregator.Publish(new ReloadMachineViewMessage());
        }

        private Task RefreshMachineViewAsync() => uxMachineView.RefreshAsync();

        private Task RefreshPatchScanViewAsync() =>
            _patchScanView == null ? Task.CompletedTask : _patchScanView.RefreshAsync();

        private Task RefreshPowerStatusScanViewAsync() =>
            _powerScanView == null ? Task.CompletedTask : _powerScanView.RefreshAsync();

        private Task RefreshScriptResultsAsync() =>
            _scriptResults == null ? Task.CompletedTask : _scriptResults.RefreshAsync();

        private async Task RefreshVCenterViewAsync(VCenterViewPresenter vCenterViewPresenter)
        {
            // vCenter refresh messages are ignored unless that view is the current embedded view.
            if (_currentView != EmbeddedView.VCenter)
            {
                return;
            }

            if (_vCenterView != null)
            {
                await _vCenterView.RefreshViewAsync(vCenterViewPresenter).ConfigureAwait(true);
            }
        }

        private Task ShowEmbeddedViewAsync(EmbeddedUserControl embeddedUserControl, EmbeddedView currentView)
        {
            // Records the current view before loading, so refresh messages that arrive during the
            // load already see it as current. The view is brought to the front, focused and
            // reported to telemetry by its enum name. The returned LoadAsync task is awaited by
            // callers before they set title and help.
            _currentView = currentView;
            embeddedUserControl.BringToFront();
            embeddedUserControl.Focus();
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Startup, currentView.ToString()));
            return embeddedUserControl.LoadAsync();
        }

        private void SetNewsfeedText(IReadOnlyCollection<NewsfeedItem> items)
        {
            // The item is hidden and disabled when the option is off or there are no items.
            if (!Configuration.Protect.ShowNewsfeed || items.IsEmpty())
            {
                miPatchContent.Enabled = false;
                miPatchContent.SetVisibility(false);
                return;
            }

            // The caption shows the newest timestamp among the items. With items from two dates,
            // the later date is the one displayed.
            miPatchContent.Caption = string.Format(CultureInfo.CurrentCulture, FormResources.PatchContentUpdated_1,
                items.Max(i => i.Timestamp).ToGeneralDateString());
            miPatchContent.Enabled = true;
            miPatchContent.SetVisibility(true);
        }
    }
}
