/*
 * Connects the shared state event aggregator to the main window. The constructor subscribes both
 * this presenter and the form, and each message type the class lists as an IListener has its own
 * Receive handler. Most handlers either show something owned by the form (a dialog, taskbar
 * notification or error box) or turn the request into further messages, mainly EditItemMessage and
 * RefreshItemsMessage, for other listeners to handle. Some child presenters are built in the
 * constructor and others only on first use; Dispose releases all of them in one place. A few
 * boolean or string fields stop the same prompt or error from being shown twice while one is
 * already open.
 */
namespace MELRERO.Protect.Forms.Main
{
    using Trace = MELRERO.Protect.Forms.Trace;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Printing;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Alerter;
    using DevExpress.XtraEditors;
    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.AutoUpdate;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.Security;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.CatalogData;
    using MELRERO.Data;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.ApplicationControl;
    using MELRERO.Data.Protect.Favorites;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.Data.Protect.Patches;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Policies.ApplicationControl;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Data.Protect.ServicePacks;
    using ServicePackGroup = MELRERO.Data.Protect.ServicePacks.ServicePackGroup;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Deployment.Protect;
    using MELRERO.Licensing.Protect;
    using MELRERO.Protect.Forms.Credentials;
    using MELRERO.Protect.Forms.CalmeRios;
    using MELRERO.Protect.Forms.AgentPolicy.ApplicationControl;
    using MELRERO.Protect.Forms.MachineGroup;
    using MELRERO.Protect.Forms.Notifier;
    using MELRERO.Protect.Forms.OperationsMonitor;
    using MELRERO.Protect.Forms.Options;
    using MELRERO.Protect.Forms.PatchGroups;
    using MELRERO.Protect.Forms.Reports;
    using MELRERO.Protect.Forms.Roles;
    using MELRERO.Protect.Forms.ScheduleViewer;
    using MELRERO.Protect.Forms.Workflow;
    using MELRERO.Protect.Reports;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Credentials;
    using MELRERO.UI.Controllers.CalmeRios;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Scheduling;
    using MELRERO.UI.UserControls;
    using MELRERO.Services.Interfaces.Console.Messaging;
    using MELRERO.ReportEngine;
    using MELRERO.Branding;
    using Machine = MELRERO.UI.Controllers.Machines.Machine;
    using MachineGroup = MELRERO.Protect.Forms.MachineGroup.MachineGroupPresenter;
    using Scheduler = MELRERO.UI.Controllers.Scheduling.Scheduler;

    /// <summary>
    ///     Contains behaviors used by <see cref="MainForm" />.
    /// </summary>
    internal sealed partial class MainFormPresenter 
        : SummaryViews.SummaryPresenter, 
          IListener<DeploymentSeatExceededMessage>,
          IListener<PatchScanResultMessage>,
          IListener<ConsoleServiceMessage>,
          IListener<DelegatedExceptionMessage>,
          IListener<CreateNewItemMessage>,
          IListener<NavigateToEventHistoryMessage>,
          IListener<ErrorMessage>,
          IListener<PowerStatusScanResultMessage>,
          IListener<NavigateToApplicationControlEventsMessage>,
          IListener<NavigateToScriptCatalogManagerMessage>,
          IListener<ImportItemMessage>,
          IListener<Notification>,
          IListener<CredentialUsageChangeMessage>,
          IListener<HypervisorDeployResultMessage>,
          IListener<OwnerErrorMessage>,
          IListener<NavigateToConsoleScheduledTasksViewMessage>,
          IListener<ShowReportMessage>,
          IListener<ShowPatchGroupMessage>,
          IListener<SearchMachineGroupsMessage>,
          IListener<ViewRemoteScheduledTasksMessage>,
          IListener<SummaryMessage>
    {
        /// <summary>
        /// Assigned once in the constructor from CredentialController.Create(). The
        /// new-machine-group path uses it to get the current user certificate adapter.
        /// </summary>
        private readonly ICredentialController _credentialController;
        private readonly MainForm _mainForm;
        /// <summary>
        /// Stays null until ShowApplicationControlEventViewer first runs. After that the same
        /// controller is reused for each later viewer request until Dispose.
        /// </summary>
        private ACEventViewerController _acEventViewerController;
        /// <summary>
        /// Set only by StartInitialCatalogImportIfNecessary. Until then it is null, so
        /// CancelBackgroundCatalogImport and Dispose skip it.
        /// </summary>
        private BackgroundCatalogImport _catalogImport;
        private RunDatabaseMaintenancePresenter _databaseMaintenancePresenter;
        private EditorPresenter _editorPresenter;
        /// <summary>
        /// Created on the first DisplayReport call. Every report viewer opened afterwards shares
        /// this one selector instance.
        /// </summary>
        private Forms.Email.EmailRecipientSelector _emailRecipientSelector;
        /// <summary>
        /// Holds the text of the error box currently open, or empty when none is open. The
        /// OwnerErrorMessage handler uses it to drop a repeat of the same error while the first is
        /// still being shown.
        /// </summary>
        private string _lastErrorMessage;
        /// <summary>
        /// Supplied by Bind and handed to the newsfeed viewer. It is null if Bind has not been
        /// called.
        /// </summary>
        private IReadOnlyList<NewsfeedItem> _newsItems;
        private OperationsMonitorPresenter _operationsMonitorPresenter;
        private SummaryViews.PatchViewPresenter _patchViewPresenter;
        private RefreshPresenter _refreshPresenter;
        private ScansCompletedPresenter _scansCompletedPresenter;
        /// <summary>
        /// True while the console service failure prompt is open, so a second service message that
        /// arrives during the await does not open another prompt.
        /// </summary>
        private bool _showingConsoleServiceMessage;
        /// <summary>
        /// Guards RefreshAllFilesAsync against opening a second data-file refresh while one is
        /// already showing.
        /// </summary>
        private bool _showingModal;
        private StartOperationPresenter _startOperationPresenter;
        private SummaryMessagePresenter _summaryMessagePresenter;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MainFormPresenter" /> class.
        /// </summary>
        /// <param name="mainForm"> Parent form of the presenter. </param>
        internal MainFormPresenter(MainForm mainForm)
            : base(mainForm, null)
        {
            // The constructed presenters below receive the form as their owner. The
            // scans-completed presenter also gets the form's refresh click handler to call.
            _mainForm = mainForm;
            _operationsMonitorPresenter = new OperationsMonitorPresenter(_mainForm);
            _patchViewPresenter = new SummaryViews.PatchViewPresenter(_mainForm);
            _scansCompletedPresenter = new ScansCompletedPresenter(_mainForm, _mainForm.ViewRefreshClick);
            _startOperationPresenter = new StartOperationPresenter(_mainForm);
            _databaseMaintenancePresenter = new RunDatabaseMaintenancePresenter(_mainForm);
            _refreshPresenter = new RefreshPresenter();
            _editorPresenter = new EditorPresenter(mainForm);
            _summaryMessagePresenter = new SummaryMessagePresenter(mainForm);
            _credentialController = CredentialController.Create();
            // After these two subscriptions the aggregator can deliver messages to this
            // presenter's Receive handlers and to the form's own listeners. Both must be in place
            // before anything publishes to the main window.
            StateEventAggregator.Subscribe(this);
            StateEventAggregator.Subscribe(mainForm);
        }

        /// <summary>
        ///     Releases the unmanaged resources used by the <see cref="MainForm" />
        ///     and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     true to release both managed and unmanaged resources; 
        ///     false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is not checked here, so the fields below are released on both the
            // managed and the finalizer path. Each one is disposed and then nulled, so a second
            // Dispose call finds nulls and skips it.
            StopListening();
            base.Dispose(disposing);

            if (_acEventViewerController != null)
            {
                _acEventViewerController.Dispose();
                _acEventViewerController = null;
            }

            if (_operationsMonitorPresenter != null)
            {
                _operationsMonitorPresenter.Dispose();
                _operationsMonitorPresenter = null;
            }

            if (_patchViewPresenter != null)
            {
                _patchViewPresenter.Dispose();
                _patchViewPresenter = null;
            }

            if (_scansCompletedPresenter != null)
            {
                _scansCompletedPresenter.Dispose();
                _scansCompletedPresenter = null;
            }

            if (_databaseMaintenancePresenter != null)
            {
                _databaseMaintenancePresenter.Dispose();
                _databaseMaintenancePresenter = null;
            }

            if (_startOperationPresenter != null)
            {
                _startOperationPresenter.Dispose();
                _startOperationPresenter = null;
            }

            if (_refreshPresenter != null)
            {
                _refreshPresenter.Dispose();
                _refreshPresenter = null;
            }

            if (_emailRecipientSelector != null)
            {
                _emailRecipientSelector.Dispose();
                _emailRecipientSelector = null;
            }

            if (_editorPresenter != null)
            {
                _editorPresenter.Dispose();
                _editorPresenter = null;
            }

            if (_summaryMessagePresenter != null)
            {
                _summaryMessagePresenter.Dispose();
                _summaryMessagePresenter = null;
            }

            if (_catalogImport != null)
            {
                _catalogImport.Dispose();
                _catalogImport = null;
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="ConsoleServiceMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public async void Receive(ConsoleServiceMessage receivedEvent)
        {
            // The text built below only decides whether the prompt appears. Operations other than
            // NotFound, Exited and Disabled leave it empty, so they show nothing.
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            var message = string.Empty;
            switch (receivedEvent.Operation)
            {
                case ServiceOperation.NotFound:
                    message = string.Format(
                        CultureInfo.CurrentCulture,
                        FormResources.ServiceErrorConsoleInstructions_2,
                        Branded.ConsoleServiceDisplayName,
                        PropertiesController.GetApplicationName());
                    break;
                case ServiceOperation.Exited:
                case ServiceOperation.Disabled:
                    message = receivedEvent.Message;
                    // An Exited or Disabled event that carries its own message uses that text.
                    // Only an empty or null message falls back to the formatted resource warning.
                    if (string.IsNullOrEmpty(message))
                    {
                        message = string.Format(
                            CultureInfo.CurrentCulture,
                            FormResources.ProductCannotCommunicateWithConsoleServiceWarning_1,
                            Branded.ConsoleServiceDisplayName,
                            PropertiesController.GetApplicationName());
                    }

                    break;
            }

            // The flag is set before the await and cleared after it. While the prompt is open,
            // further console service messages find it true and are ignored.
            if (!string.IsNullOrEmpty(message) && !_showingConsoleServiceMessage)
            {
                _showingConsoleServiceMessage = true;
                await ServiceFailedPrompts.PromptUserAsync(
                     _mainForm,
                     new SubscriptionFailedEventArgs(
                         Service.ConsoleService)).ConfigureAwait(true);
                _showingConsoleServiceMessage = false;
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="CreateNewItemMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public async void Receive(CreateNewItemMessage receivedEvent)
        {
            // The handler is async void, so the publisher cannot await it. An exception after an
            // await is raised on the captured UI synchronization context.
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // Most cases build an empty entity with blank names and publish it as an
            // EditItemMessage, so whichever editor listens for that item type opens it as new.
            // Entity values not listed here are ignored.
            switch (receivedEvent.Entity)
            {
                case NewItem.AppControlConfiguration:
                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            new ConfigurationListItem(
                                new ACConfiguration(string.Empty, new Version(1, 1)))));
                    break;
                case NewItem.MachineGroup:
                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            new ManagedGroupDetails(
                                string.Empty,
                                string.Empty,
                                _credentialController.UserCertificateManagerAdapter.GetCurrent()),
                            NamedItem.MachineGroup));
                    break;
                case NewItem.ServicePackGroup:
                    StateEventAggregator.Publish(new EditItemMessage(new ServicePackGroup(string.Empty)));
                    break;
                case NewItem.PatchGroup:
                    StateEventAggregator.Publish(
                        new EditItemMessage(new PatchGroupDetail(string.Empty), NamedItem.PatchGroup));
                    break;
                case NewItem.AssetScanTemplate:
                    StateEventAggregator.Publish(
                        new EditItemMessage(new AssetScanTemplate(string.Empty, string.Empty), NamedItem.AssetScanTemplate));
                    break;
                case NewItem.DeploymentTemplate:
                    StateEventAggregator.Publish(
                        new EditItemMessage(new PatchDeployTemplate(string.Empty, string.Empty), NamedItem.DeploymentTemplate));
                    break;
                case NewItem.PatchScanTemplate:
                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            await PatchScanTemplatePresenter.CreateNewTemplateAsync().ConfigureAwait(true), NamedItem.ScanTemplate));
                    break;
                case NewItem.PowerStateTemplate:
                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            new PowerRebootOptionsPart(string.Empty), NamedItem.PowerStateTemplate));
                    break;
                case NewItem.Favorite:
                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            new FavoriteDetails(string.Empty, null, FavoriteType.Group, -1),
                            NamedItem.Favorite));
                    break;
                case NewItem.CalmeRioTemplate:
                    // The new template takes its PowerShell SSL flag and port from the current
                    // environment settings. Those settings are loaded asynchronously before the
                    // edit message is published.
                    var consoleOptions = await EnvironmentSettingsController.CreateAsync(CancellationToken.None).ConfigureAwait(true);

                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            new CalmeRioTemplateDetails(string.Empty, -1, consoleOptions.PowerShellUseSsl, consoleOptions.PowerShellPort),
                            NamedItem.CalmeRioTemplate));
                    break;
                case NewItem.VirtualServer:
                    // Virtual servers and agentless operations are not sent to an editor. They
                    // open their own dialogs directly from this handler.
                    await AddVirtualServerAsync(CancellationToken.None).ConfigureAwait(true);
                    break;
                case NewItem.AgentlessOperation:
                    await new OperationWizard(_mainForm).PromptAsync(
                        new DefaultOperation { AllowMachineChanges = true },
                        CancellationToken.None).ConfigureAwait(true);
                    break;
                case NewItem.NixPatchDeploymentConfiguration:
                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            new Data.Protect.Nix.PatchDeploymentConfiguration(string.Empty, string.Empty),
                            NamedItem.NixPatchDeploymentConfiguration));
                    break;
                case NewItem.NixPatchGroup:
                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            new Data.Protect.Nix.PatchGroup(string.Empty),
                            NamedItem.NixPatchGroup));
                    break;
                case NewItem.NixPatchScanConfiguration:
                    StateEventAggregator.Publish(
                        new EditItemMessage(
                            new Data.Protect.Nix.PatchScanConfiguration(string.Empty, string.Empty),
                            NamedItem.NixPatchScanConfiguration));
                    break;
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="CredentialUsageChangeMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(CredentialUsageChangeMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            ReceiveVirtualServerCredentialChange(receivedEvent.CredentialUsageItems);
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="DelegatedExceptionMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(DelegatedExceptionMessage receivedEvent)
        {
            // The exception is always logged first. It is then either shown as a warning when it
            // is recoverable and has a user message, or rethrown.
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            Trace.Out().Error(receivedEvent.Exception);
            var checkedValue = RecoverableExceptionChecker.Check(receivedEvent.Exception);
            if (checkedValue.HasUserMessage && checkedValue.Recoverable)
            {
                // The form maybe disposed while waiting for user input
                if (_mainForm?.IsDisposed ?? true)
                {
                    return;
                }

                // A null owner is passed, so the warning dialog is not parented to the main form.
                TaskDialog.ShowStandardButtons(
                    null,
                    PropertiesController.GetApplicationName(),
                    checkedValue.UserViewableErrorMessage,
                    string.Empty,
                    new[] { TaskDialogButtons.Ok },
                    TaskDialogIcon.Warning);
            }
            else
            {
                // Rethrowing from the receive handler passes any non-recoverable exception, or one
                // without a user message, back up through whatever delivered the message.
                throw receivedEvent.Exception;
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="DeploymentSeatExceededMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(DeploymentSeatExceededMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // The main instruction states the licensed seat maximum. The content text gives the
            // number of machines that were above that count.
            var mainInstruction = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.ExceededDeploymentSeats,
                Licensing.DeploymentMaximumSeats);

            var contentText = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.DeploymentMachinesExcluded,
                receivedEvent.MachinesAboveLicenseCount);

            var titleText = FormResources.DeploymentSeatsExceeded;
            var buttonContinue = TaskDialogButtons.ContinueWorking;
            var buttonContactSales = new TaskDialogButton(
                ButtonId.SendEmail,
                FormResources.GetMoreDeploymentSeats,
                string.Format(
                    CultureInfo.CurrentCulture,
                    FormResources.XPrefixY_2,
                    FormResources.Email,
                    Branded.UpdateLicenseEmailAddress));

            var buttons = new[] { buttonContinue, buttonContactSales };
            var result = TaskDialog.ShowCommandButtons(
                _mainForm,
                titleText,
                mainInstruction,
                contentText,
                buttons,
                TaskDialogIcon.Information);

            // Only the "get more seats" command button opens the mail client. Continue working, or
            // closing the dialog, does nothing further.
            if (result == buttonContactSales.ButtonId)
            {
                try
                {
                    // The URI is built as the mailto scheme plus a colon plus the licence email
                    // address, which opens a new message in the default mail client.
                    ProcessUtilities.OpenUrl(new Uri($"{Uri.UriSchemeMailto}:{Branded.UpdateLicenseEmailAddress}"));
                }
                catch (UserViewableException uve)
                {
                    Trace.Out().Error(uve, "unable to open email client");
                    // Only UserViewableException is caught here and reported as a missing default
                    // email client. Any other exception from OpenUrl propagates out of the
                    // handler.
                    STMessageBox.ShowError(
                        _mainForm,
                        FormResources.NoDefaultEmailClient,
                        FormResources.EMailError);
                }
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="ErrorMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(ErrorMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // A non-empty Messages list is shown as one newline-joined block in the errors view.
            // Otherwise the primary and secondary texts are passed to the OwnerErrorMessage
            // handler with the main form as owner, so they get its duplicate check.
            if (receivedEvent.Messages != null && receivedEvent.Messages.Count > 0)
            {
                Errors.Display(_mainForm, receivedEvent.Messages.FormatByNewLines(), FormResources.ViewErrors);
            }
            else
            {
                Receive(new OwnerErrorMessage(_mainForm, receivedEvent.PrimaryMessage, receivedEvent.SecondaryMessage));
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="HypervisorDeployResultMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public async void Receive(HypervisorDeployResultMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // The operations list is asked to refresh before the form moves to the hypervisor
            // deployment results, so the list reflects the finished deployment.
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Operations));
            await _mainForm.NavigateToHypervisorDeploymentResultsAsync().ConfigureAwait(true);
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="ImportItemMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public async void Receive(ImportItemMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // Only these four item kinds can be imported. Any other NamedItem value is ignored.
            // CVE import is synchronous; the others are awaited.
            switch (receivedEvent.Items)
            {
                case NamedItem.ACConfigurations:
                    await ImportAppControlConfigurationAsync().ConfigureAwait(true);
                    break;
                case NamedItem.MachineGroup:
                    await ImportMachineGroupAsync().ConfigureAwait(true);
                    break;
                case NamedItem.PatchGroup:
                    await ImportPatchGroupAsync().ConfigureAwait(true);
                    break;
                case NamedItem.CveSource:
                    ImportCves();
                    break;
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="NavigateToApplicationControlEventsMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(NavigateToApplicationControlEventsMessage receivedEvent)
        {
            ShowApplicationControlEventViewer();
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="NavigateToConsoleScheduledTasksViewMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(NavigateToConsoleScheduledTasksViewMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            ShowScheduledConsoleTasksManager(receivedEvent.View);
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="NavigateToEventHistoryMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public async void Receive(NavigateToEventHistoryMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            await _mainForm.NavigateToEventHistoryInternalAsync(receivedEvent.StartTime).ConfigureAwait(true);
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="NavigateToScriptCatalogManagerMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(NavigateToScriptCatalogManagerMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            EditCalmeRioCatalog(_mainForm);
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="Notification" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(Notification receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            if (receivedEvent.Pin)
            {
                // Pinned notifications get an empty click handler plus a close handler that tears
                // down the alert control. Unpinned ones use the plain notification call.
                TaskbarNotification.ShowPinnedNotification(_mainForm, receivedEvent, (sender, args) =>
                {
                }, ClosePinnedNotification);
            }
            else
            {
                TaskbarNotification.ShowNotification(_mainForm, receivedEvent);
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="OwnerErrorMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(OwnerErrorMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            var owner = receivedEvent.Owner;
            // When there is no secondary text, the duplicate key is the primary text alone. With
            // secondary text, the key is the two strings joined. For example, "Save failed" +
            // "Timeout" becomes "Save failedTimeout".
            if (string.IsNullOrEmpty(receivedEvent.SecondaryMessage))
            {
                // The comparison ignores case. A message whose key matches the one currently
                // stored is dropped, because an identical box has not yet returned from ShowError.
                if (string.Equals(_lastErrorMessage, receivedEvent.PrimaryMessage, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _lastErrorMessage = receivedEvent.PrimaryMessage;
                STMessageBox.ShowError(
                    owner,
                    receivedEvent.PrimaryMessage,
                    PropertiesController.GetApplicationName());
                // The key is cleared once the box returns. After that, the same error arriving
                // later is shown again rather than suppressed.
                _lastErrorMessage = string.Empty;
            }
            else
            {
                if (string.Equals(
                    _lastErrorMessage,
                    receivedEvent.PrimaryMessage + receivedEvent.SecondaryMessage,
                    StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _lastErrorMessage = receivedEvent.PrimaryMessage + receivedEvent.SecondaryMessage;
                STMessageBox.ShowError(
                        owner,
                        receivedEvent.PrimaryMessage,
                        PropertiesController.GetApplicationName(),
                        receivedEvent.SecondaryMessage);
                _lastErrorMessage = string.Empty;
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="PatchScanResultMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public async void Receive(PatchScanResultMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // The refresh carries a view summary for this scan, so the operations list can select
            // it. The window is then brought forward before navigating to the scan results.
            StateEventAggregator.Publish(
                new RefreshItemsMessage(
                    NamedItem.Operations,
                    new SummaryMessage(receivedEvent.Scan, SummaryType.PatchScan, Operation.View)));
            _mainForm.Handle.ShowProcessWindow();
            await _mainForm.NavigateToPatchScanResultsAsync(receivedEvent.Scan.UniqueId).ConfigureAwait(true);
            // Navigating to Operations happens only after the results navigation has completed on
            // the UI thread.
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.Operations));
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="PowerStatusScanResultMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public async void Receive(PowerStatusScanResultMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // Same sequence as the patch scan handler, but tagged as a power status summary and
            // navigating to the power scan results.
            StateEventAggregator.Publish(
                new RefreshItemsMessage(
                    NamedItem.Operations,
                    new SummaryMessage(receivedEvent.Scan, SummaryType.PowerStatus, Operation.View)));
            _mainForm.Handle.ShowProcessWindow();
            await _mainForm.NavigateToPowerScanResultsAsync(receivedEvent.Scan.UniqueId).ConfigureAwait(true);
            StateEventAggregator.Send(new NavigateToMessage(NamedItem.Operations));
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="SearchMachineGroupsMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(SearchMachineGroupsMessage receivedEvent)
        {
            MachineGroup.SearchMachineGroups(_mainForm);
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="ShowPatchGroupMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public async void Receive(ShowPatchGroupMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            await ShowPatchViewAsync(receivedEvent.Group).ConfigureAwait(true);
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="ShowReportMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(ShowReportMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            DisplayReport(receivedEvent.Report);
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="SummaryMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message containing the data needed to process the message.
        /// </param>
        public async void Receive(SummaryMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // Only summaries whose type is Policy are handled. Every other summary message passes
            // through this presenter without effect.
            if (receivedEvent.Summary is ISummary summary && summary.SummaryType == SummaryType.Policy)
            {
                await ReceivePolicyAsync(receivedEvent).ConfigureAwait(true);
            }
        }

        /// <summary>
        ///     Receive and process an instance of <see cref="ViewRemoteScheduledTasksMessage" />.
        /// </summary>
        /// <param name="receivedEvent">
        ///     The message to process.
        /// </param>
        public void Receive(ViewRemoteScheduledTasksMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // The target counts as this console's own machine only when both the computer name and
            // the domain or workgroup match, ignoring case. In that case the local console task
            // manager opens with its default view instead of the remote view.
            if (string.Equals(receivedEvent.Machine.MachineName, EnvironmentExtensions.GetComputerName() , StringComparison.OrdinalIgnoreCase) &&
                string.Equals(receivedEvent.Machine.Domain , EnvironmentExtensions .MachineDomainOrWorkgroup, StringComparison.OrdinalIgnoreCase))
            {
                ShowScheduledConsoleTasksManager(ConsoleScheduledTasksView.Default);
            }
            else
            {
                ShowRemoteScheduledTasksView(receivedEvent.Machine);
            }
        }

        /// <summary>
        /// Stores the newsfeed items for ShowNewsItems. Calling Bind again replaces the list;
        /// nothing is copied.
        /// </summary>
        internal void Bind(IReadOnlyList<NewsfeedItem> items)
        {
            _newsItems = items;
        }

        internal void CancelBackgroundCatalogImport()
        {
            // Does nothing if no background import has been started.
            _catalogImport?.Cancel();
        }

        internal async Task CheckForUpdateAsync(bool showNoUpdateNotification, bool suppress)
        {
            // When suppress is true, no update check is made at all, so showNoUpdateNotification
            // has no effect.
            if (suppress)
            {
                return;
            }

            var updateInfo = await ProgramUpdateController.CheckForUpdateAsync(STEnvironment.ProductVersion).ConfigureAwait(true);
            // A null result means nothing is shown, including the no-update notification.
            if (updateInfo != null)
            {
                // The startup check runs without the UI context (MainForm.OnShownInternalNoContextNeededAsync),
                // so the notices are shown through the form's UI scheduler.
                await BusinessObjects.ThreadingExtensions.RunOnSchedulerAsync(() => ShowAsync(updateInfo, showNoUpdateNotification), _mainForm.UIScheduler).ConfigureAwait(true);
            }
        }

        internal static async Task DoLicensingAsync()
        {
            // The activation program exits with 0 once it has activated; any other code leaves the
            // licence as it was, so nothing needs reloading.
            if (LicensingController.RunActivation() != 0)
            {
                return;
            }

            // Catalog data is reloaded before the refresh messages go out, so their receivers act
            // on the reloaded models. The navigation to the default view is sent last.
            await CatalogDataController.ReloadCatalogDataModelsAsync(CancellationToken.None).ConfigureAwait(true);
            StateEventAggregator.Send(new RefreshLicenseMessage());
            StateEventAggregator.Send(new ReloadMainPanelStatisticsMessage());
            StateEventAggregator.Send(new NavigateToDefaultMainViewMessage());
        }

        internal static void EditConsoleAliases(IWin32Window owner)
        {
            // Aliases cannot be edited while background tasks run. The user can only choose to
            // open the operations monitor, which is requested by message.
            if (BackgroundTasks.StillRunning)
            {
                if (UserPrompt.BackgroundTasksBlockingConsoleAliasChange(owner)
                    == BackgroundTasksAction.ViewBackgroundTasks)
                {
                    StateEventAggregator.Publish(new OperationsMonitor.ShowOperationsMonitorMessage());
                }
            }
            else
            {
                using (var editor = new ConsoleAliasEditor())
                {
                    editor.ShowDialog(owner);
                    // The editor can ask for the application to exit after it closes.
                    // Application.Exit runs while the editor is still inside its using block.
                    if (editor.DoExit)
                    {
                        Application.Exit();
                    }
                }
            }
        }

        internal static void EditCalmeRioCatalog(IWin32Window owner)
        {
            using (var catalogManager = new CalmeRioCatalogManager(new CalmeRioCatalogManagerPresenter()))
            {
                catalogManager.ShowDialog(owner);
                // The CalmeRio template list is refreshed every time the catalog manager closes,
                // whether or not anything in it changed.
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.CalmeRioTemplate));
            }
        }

        internal static async Task IncrementPolicyVersionsAsync()
        {
            // ConfigureAwait(false) means the notification below may run on a thread-pool thread
            // rather than the UI thread. It sends every policy found with the save-and-update
            // option.
            var policies = await PolicyController.FindPoliciesAsync().ConfigureAwait(false);
            PolicyChangePresenter.Notify(policies, PolicyComponentSaveOption.SaveAndUpdatePolicy);
        }

        internal void ManageCustomPatches()
        {
            StateEventAggregator.Publish(new ManageCustomPatchesMessage(_mainForm));
        }

        internal static void PublishEventIfVirtualInventoryNeedsRefresh()
        {
            StateEventAggregator.Publish(new UI.Controllers.Machines.BackgroundRefreshVirtualInventoryMessage());
        }

        internal async Task RefreshAllFilesAsync()
        {
            // The download locations are loaded before the flag is checked. A call made while a
            // refresh dialog is open still loads them, but then returns without showing anything.
            var locations = await ConsoleOptionsController.LoadDownloadLocationsAsync(CancellationToken.None).ConfigureAwait(true);
            if (_showingModal)
            {
                return;
            }

            _showingModal = true;
            LocalDataFilePresenter.RefreshDataFiles(_mainForm, locations);

            _showingModal = false;
        }

        internal async Task RemovePolicyAsync(Policy policy)
        {
            try
            {
                // TryLoadPolicyAsync returning null skips the delete entirely. The catch clauses
                // below turn data-layer failures into user prompts instead of letting them
                // propagate.
                var deletePolicy = await MultiUserPresenter.TryLoadPolicyAsync(_mainForm, policy).ConfigureAwait(true);
                if (deletePolicy != null)
                {
                    await deletePolicy.DeleteAsync(CancellationToken.None).ConfigureAwait(true);
                }
            }
            catch (Exception ex) when (ex is StatementConflictException || ex is EntityInUseException)
            {
                STMessageBox.ShowError(_mainForm, FormResources.PolicyHasAgentMessage, FormResources.PolicyHasAgentError);
            }
            catch (Exception ex) when (ex is DuplicateKeyException || ex is DuplicatePolicyNameException)
            {
                UserPrompt.DuplicateNameNotification(_mainForm, FormResources.AgentPolicy, policy.Name);
            }
            catch (Exception ex) when (ex is NoRowsAffectedException || ex is StaleDataException)
            {
                UserPrompt.StaleVersionNotification(_mainForm, FormResources.AgentPolicy, policy.Name);
            }
        }

        internal void ShowApplicationControlEventViewer()
        {
            // EnsureInitialized creates the controller only while the field is null, so every
            // later call reuses the same instance.
            LazyInitializer.EnsureInitialized(ref _acEventViewerController, () => new ACEventViewerController());
            _acEventViewerController.ShowEventViewer();
        }

        internal void ShowCredentialManager()
        {
            using (var credentialManager = new CredentialManager())
            {
                credentialManager.ShowDialog(_mainForm);
            }
        }

        internal void ShowDatabaseMaintenance()
        {
            DatabaseMaintenanceForm.ShowDatabaseMaintenanceForm(_mainForm);
        }

        internal void ShowNewsItems()
        {
            // Shows whatever Bind last supplied, which may be null if Bind was never called.
            using (var viewer = new NewsfeedViewer(_newsItems))
            {
                viewer.ShowDialog(_mainForm);
            }
        }

        internal void ShowOperationsMonitor()
        {
            _operationsMonitorPresenter.ShowOperationsMonitor();
        }

        internal void ShowPatchView()
        {
            _patchViewPresenter.ShowPatchView();
        }

        /// <summary>
        /// Returns the child presenter's task directly, so the caller's await covers the whole
        /// navigation to the given patch group.
        /// </summary>
        internal Task ShowPatchViewAsync(PatchGroupSummary group)
        {
            return _patchViewPresenter.ShowPatchViewAsync(group);
        }

        internal void ShowReportGallery()
        {
            using (var gallery = new ReportGallery())
            {
                gallery.ShowDialog(_mainForm);
            }
        }

        internal void ShowReportScheduler()
        {
            using (var scheduler = new ScheduleReportView())
            {
                scheduler.ShowDialog(_mainForm);
            }
        }

        internal static void ShowRoleAssignmentsEditor(IWin32Window parent)
        {
            using (var editor = new RoleAssignmentsView())
            {
                editor.ShowDialog(parent);
            }
        }

        internal void ShowScheduledConsoleTasksManager(ConsoleScheduledTasksView consoleScheduledTasksView)
        {
            using (var editor = new ScheduledConsoleTasks(consoleScheduledTasksView))
            {
                editor.ShowDialog(_mainForm);
            }
        }

        internal void StartInitialCatalogImportIfNecessary()
        {
            // Each call assigns a new import started against the default aggregator. Cancel and
            // Dispose act only on the most recently started one.
            _catalogImport = BackgroundCatalogImport.Start(StateEventAggregator.Default);
        }

        internal Task ValidateThenRunConsoleScriptAsync(CancellationToken cancellationToken)
        {
            // Calls the static member on StartOperationPresenter, passing the form as owner; the
            // _startOperationPresenter instance is not used.
            return StartOperationPresenter.ValidateThenRunConsoleScriptAsync(_mainForm, cancellationToken);
        }

        /// <summary>
        ///     Ensure the status of the deployment template to consider its association by external ID.
        /// </summary>
        /// <returns>
        ///     A <see cref="Task{TResult}" /> of <see cref="int" /> representing the asynchronous operation
        ///     that returns the count of successfully conserved deployment templates.
        /// </returns>
        internal static Task<int> VerifyDefaultDeployTemplateAsync()
        {
            // Forwards to the console options controller. The task's result is that controller's
            // count of templates.
            return ConsoleOptionsController.VerifyDefaultDeployTemplateAsync();
        }

        private async Task AddVirtualServerAsync(CancellationToken cancellationToken)
        {
            // The persisted server list is passed to the add dialog along with ToggleWaitCursor,
            // which the add path can call to switch the wait cursor on the form.
            var servers = await VirtualServerController.FindAllPersistedServersAsync(cancellationToken).ConfigureAwait(true);
            var addedServer = await VirtualSystemsPresenter.AddServerAsync(_mainForm, servers, ToggleWaitCursor, cancellationToken).ConfigureAwait(true);

            // A null result means no server was added. Otherwise inventory is refreshed only for
            // the one new server, not for every persisted server.
            if (addedServer != null)
            {
                await VirtualSystemsPresenter.RefreshVirtualInventoryAsync(
                    _mainForm,
                    new[] { addedServer },
                    cancellationToken).ConfigureAwait(true);
            }
        }

        private static void ClosePinnedNotification(object sender, EventArgs e)
        {
            // Only an AlertControl sender is handled. Its open alert forms are all closed before
            // the control itself is disposed.
            if (!(sender is AlertControl alertControl))
            {
                return;
            }

            foreach (AlertForm form in alertControl.AlertFormList)
            {
                form.Close();
            }

            alertControl.Dispose();
        }

        private void DisplayReport(InMemoryReportResult report)
        {
            try
            {
                // The selector is created on first use and then shared by every report viewer.
                LazyInitializer.EnsureInitialized(
                    ref _emailRecipientSelector,
                    () => new Forms.Email.EmailRecipientSelector());
                var viewer = new ViewerParent(_emailRecipientSelector, report);
                // The viewer is shown modeless with Show. It is not disposed here, unlike the
                // modal dialogs in this class, which are wrapped in using.
                viewer.Show(_mainForm);
            }
            catch (IOException ex)
            {
                Trace.Out().Error(ex);
                // For an I/O failure, the exception's own message is shown, with the report title
                // as the caption.
                STMessageBox.ShowError(_mainForm, ex.Message, report.Title);
            }
            catch (PrintServerException pse)
            {
                Trace.Out().Error(pse);
                // A print server failure is reported as a possibly disabled print spooler rather
                // than with the exception text.
                STMessageBox.ShowError(_mainForm, FormResources.PrintSpoolerMayBeDisabled, report.Title);
            }
        }

        private async Task ImportAppControlConfigurationAsync()
        {
            // The configuration list is refreshed only when the import reports true.
            if (await ACConfigurationManager.ImportAsync(_mainForm).ConfigureAwait(true))
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.ACConfigurations));
            }
        }

        private void ImportCves()
        {
            // A successful CVE import refreshes the patch group list.
            if (CveImportPresenter.ImportCves(_mainForm))
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchGroup));
            }
        }

        private async Task ImportMachineGroupAsync()
        {
            var result = await MachineGroupExportPresenter.ImportGroupAsync(_mainForm).ConfigureAwait(true);

            // Item1 of the result is the imported group and Item2 is the chosen conflict action. A
            // null result and any action other than ImportWithNewName both end in a machine group
            // list refresh.
            if (result == null)
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.MachineGroup));
            }
            else if (result.Item2 == ImportMachineGroupConflictAction.ImportWithNewName)
            {
                var message = new EditItemMessage(result.Item1, NamedItem.MachineGroup);
                // The ShowRename property is added to the edit message, so the group editor that
                // receives it can be opened with renaming shown for the new name.
                message.Properties.AddOrUpdate("ShowRename", true);
                StateEventAggregator.Publish(message);
            }
            else
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.MachineGroup));
            }
        }
        private async Task ImportPatchGroupAsync()
        {
            var patchGroup = await PatchGroupPresenter.ImportGroupAsync(_mainForm).ConfigureAwait(true);
            // A null result leaves the screen unchanged. A group that was imported is opened
            // straight into the patch group editor.
            if (patchGroup == null)
            {
                return;
            }

            StateEventAggregator.Publish(new EditItemMessage(patchGroup, NamedItem.PatchGroup));
        }

        private async Task ReceivePolicyAsync(SummaryMessage receivedEvent)
        {
            switch (receivedEvent.Operation)
            {
                case Operation.Add:
                    // Add only notifies when the summary really is a Policy, using the
                    // sync-and-check-in option.
                    if (receivedEvent.Summary is Policy policy)
                    {
                        PolicyChangePresenter.Notify(new[] { policy }, PolicyComponentSaveOption.SyncPolicyAndSendCheckIn);
                    }
                    break;
                case Operation.Remove:
                    // Remove casts the summary to Policy directly, so a summary of another type
                    // throws InvalidCastException here. The full policy sync is queued even when
                    // RemovePolicyAsync caught a failure and showed a prompt.
                    await RemovePolicyAsync((Policy)receivedEvent.Summary).ConfigureAwait(true);
                    PolicyChangePresenter.QueueFullPolicySync();
                    break;
            }

            // The policy list is refreshed after every policy summary, including operations that
            // match neither case.
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Policies));
        }

        private static void ReceiveVirtualServerCredentialChange(IEnumerable<CredentialUsageItem> usages)
        {
            // Only vCenter or ESX credential usages refresh the virtual systems view. Other
            // credential usage changes are ignored.
            if (usages.Any(u => u.UsageTypeValue == UserCredentialUsageType.VmwareVCenter || u.UsageTypeValue == UserCredentialUsageType.VmwareEsx))
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.VirtualSystems));
            }
        }

        private async Task ShowAsync(AutoUpdateResult result, bool showNoUpdateNotification)
        {
            // An end-of-life message takes priority over an available update. The "no updates"
            // notification is published only when neither applies and the caller asked for it.
            var endOfLifeMessage = UpdatePresenter.FindCurrentMessage(result);
            if (endOfLifeMessage != null)
            {
                await UpdatePresenter.DisplayMessageAsync(_mainForm, result, endOfLifeMessage).ConfigureAwait(true);
            }
            else if (result.UpdateAvailable)
            {
                var notification = NotificationFactory.CreateUpgradeNotification(result);
                // The upgrade notification is given the upgrade-link navigation as its action.
                TaskbarNotification.ShowNotification(
                    _mainForm,
                    notification,
                    UpdatePresenter.NavigateToUpgradeLink);
            }
            else if (showNoUpdateNotification)
            {
                StateEventAggregator.Publish(NotificationFactory.CreateNoUpdatesAvailableNotification());
            }
        }

        private void ShowRemoteScheduledTasksView(Machine machine)
        {
            // The remote task view is modeless and owned by the main form, so it is not disposed
            // here.
            var editor = new ScheduledRemoteTasks(machine);
            editor.Show(_mainForm);
        }

        private void ToggleWaitCursor(bool showWaitCursor)
        {
            // Passed to the add-server dialog as its callback for switching the form's wait cursor
            // on and off.
            _mainForm.UseWaitCursor = showWaitCursor;
        }
    }
}
