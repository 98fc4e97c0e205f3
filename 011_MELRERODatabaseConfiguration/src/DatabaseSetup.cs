/*
 * Shows a dialog that gathers SQL Server connection settings and runs a database create or upgrade
 * through a DatabaseInstallerPresenter. When the form is shown it loads default user and service
 * connections into the embedded connection control. In a basic install it then asks for the
 * upgrade state and installs without user input, closing on success. Otherwise Save checks the
 * inputs, binds the displayed connections to the presenter and fetches the database state. It then
 * runs a chain of checks (overwrite confirmation, attempt limit, server support, credential
 * prompts, state validity) before installing, and any failure re-enables the fields and reports
 * through field markers, the error provider or message boxes. One cancellation source is shared by
 * the shown handler, Save and Cancel: Save replaces it on each attempt, Cancel signals it and
 * Dispose releases it.
 */
namespace MELRERO.DatabaseConfiguration
{
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Security.Permissions;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using global::MELRERO.Core;
    using global::MELRERO.Core.Messaging;
    using global::MELRERO.Data.SchemaInstaller.SqlPrincipals;
    using global::MELRERO.UI.UserControls;

    using global::MELRERO.DatabaseConfiguration.Properties;
    using InstallType = global::MELRERO.BusinessObjects.InstallType;

    internal sealed class DatabaseSetup : STForm, IListener<LongRunningOperationMessage>
    {
        /// <summary>
        /// Holds the connection configuration, database state, errors and attempt counts used
        /// throughout; only the options constructor creates it, and the parameterless constructor
        /// leaves it null.
        /// </summary>
        private readonly DatabaseInstallerPresenter _presenter;
        private IContainer components;
        /// <summary>
        /// Embedded connection editor: the source of the displayed user and service connection
        /// values and the target of field-level error markers.
        /// </summary>
        private ConfigureDatabaseConnection sqlConfig;
        /// <summary>
        /// Bound to this form as container; it carries the general error icon placed on the whole
        /// connection control.
        /// </summary>
        private DXErrorProvider sqlConfigErrorProvider;
        private STSimpleButton btnCancel;
        private STLayoutControl pnlDatabaseSetup;
        private STSimpleButton btnSave;
        private STLayoutControlGroup Root;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnSave;
        private LayoutControlItem lcSqlConfig;
        private STLabel lblInstruction;
        private LayoutControlItem lcLblInstruction;
        private PictureEdit peTop;
        private LayoutControlItem lcPeTop;
        /// <summary>
        /// Token passed to state lookups and installs; Save swaps in a fresh source before each
        /// attempt, Cancel signals it and Dispose releases it.
        /// </summary>
        private CancellationTokenSource _cancellationSource = new CancellationTokenSource();

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSetup" /> class.
        /// Do not remove used by designer
        /// </summary>
        public DatabaseSetup()
        {
            InitializeComponent();
            // Escape no longer closes the dialog through the built-in handler.
            AllowBuiltInCloseOnEscapeKey = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSetup" /> class.
        /// </summary>
        /// <param name="options">The installer options.</param>
        internal DatabaseSetup(InstallerOptions options)
            : this()
        {
            _presenter = new DatabaseInstallerPresenter(options);
            // Basic installs hide the control box, so the title bar offers no close button while
            // the automatic install runs.
            ControlBox = !options.IsBasicInstall;
        }

        /// <summary>
        /// Exposes the presenter's install status to code that holds this form.
        /// </summary>
        internal DbInstallStatus InstallStatus => _presenter.InstallStatus;

        internal static bool IsDebugMode => false;

        protected override async Task OnShownAsync()
        {
            // Defaults are loaded into the connection control before the window is brought forward
            // and before any automatic install.
            await LoadInitialStateAsync().ConfigureAwait(true);

            AttemptSetForegroundWindow();

            // Basic install path: the state is requested as an upgrade and bound to the presenter,
            // then the install runs with overwrite confirmation passed as false.
            if (_presenter.IsBasicInstall)
            {
                var state = await _presenter.GetDatabaseConnectionStateAsync(
                    this,
                    InstallType.UpgradeSql,
                    _cancellationSource.Token).ConfigureAwait(true);

                _presenter.Bind(state);

                // if install is successful try to close form
                if (_presenter.DoInstall(
                        this,
                        false,
                        _cancellationSource))
                {
                    // Clicking Cancel in code reuses the user's close path: the token is canceled,
                    // validation is turned off and the form closes.
                    btnCancel.PerformClick();
                }
            }
            else
            {
                // Interactive path: only the password field is adjusted, and the user drives the
                // rest through Save.
                sqlConfig.FixPasswordSize();
            }

            // Subscribing after the initial load means operation messages toggle Save only from
            // here on; Dispose unsubscribes through StopListening.
            UI.UserControls.StateEventAggregator.Subscribe(this);
        }

        protected override void SetResources()
        {
            SetIcon(Resources.AppIcon);
            Text = string.Format(CultureInfo.CurrentCulture, Resources.DatabaseSetupWizardText_1, Branding.Branded.ProductNameBase);

            // Initialize
            peTop.ApplyReadOnlyDefaults();
            peTop.SvgImage = SvgImages.Info;
            // The label's designer text is itself the format string, so it must hold placeholders
            // {0} and {1} for the complete product name and the base name.
            lblInstruction.Text = string.Format(
                CultureInfo.CurrentCulture, 
                lblInstruction.Text,
                UI.Controllers.Configuration.PropertiesController.BuildProductCompleteName(),
                Branding.Branded.ProductNameBase);
        }

        #region IListener implementation

        public void StopListening()
        {
            // Called from Dispose, so the aggregator stops delivering messages to a disposed form.
            UI.UserControls.StateEventAggregator.Unsubscribe(this);
        }

        public void Receive(LongRunningOperationMessage receivedEvent)
        {
            // Only let the user save to update the database
            btnSave.Enabled = !receivedEvent.Starting;
        }
        #endregion

        #region Protected and Private Methods (Including Event Handlers)

        private void AttemptSetForegroundWindow()
        {
            // Install has started outside of our application, ensure window is focused
            if (_presenter.RunFromWindowsInstaller || _presenter.IsBasicInstall)
            {
                // TopMost keeps the dialog above the windows of the process that started the
                // install, and reading Handle creates the window handle if it does not exist yet.
                TopLevel = true;
                TopMost = true;
                NativeMethods.SetForegroundWindow(Handle);
                Activate();
            }
        }

        /// <summary>
        /// Processes the click event of the Cancel button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            // The token is canceled first so running lookups or installs can see it; validation is
            // turned off on both the control and the form so Close is not held back by a failing
            // field.
            _cancellationSource.Cancel();
            sqlConfig.CausesValidation = false;
            CausesValidation = false;
            Close();
        }

        /// <summary>
        /// Processes the click event of the Save button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            using (new Disable(btnSave))
            {
                // A cancel from an earlier attempt would leave the old token canceled, so each
                // save starts with a new source.
                _cancellationSource.Dispose();
                _cancellationSource = new CancellationTokenSource();

                await SaveInternalAsync().ConfigureAwait(true);
            }
        }

        private bool GetOverwriteExisting(string targetDatabase)
        {
            // Confirm overwrite of database
            var noButton = TaskDialogButtons.No;
            // ReSharper disable once PossibleNullReferenceException ButtonId is not an enumeration class, but is always defined and using implicit type operator
            var yesOverwriteButton = new TaskDialogButton(noButton.ButtonId + 1, Resources.YesOverwrite);
            var content = string.Format(CultureInfo.CurrentCulture, Resources.DatabaseExists_1, targetDatabase);

            // The Yes button's id is the standard No id plus one, so the two can be told apart in
            // the result; Yes is listed first.
            var overwriteResult = TaskDialog.ShowStandardButtons(
                this,
                Resources.ConfirmOverwriteOperation,
                content,
                Resources.DataWillBeLost,
                new[] { yesOverwriteButton, noButton },
                TaskDialogIcon.ShieldWarning);

            // Only the custom Yes id counts as consent; No or dismissing the dialog returns false,
            // and SaveInternalAsync then aborts.
            return overwriteResult == yesOverwriteButton.ButtonId;
        }

        private bool IsMaxConnectionFailures()
        {
            // With the limit at 3, attempt counts 0, 1 and 2 return false and any count from 3 up
            // returns true; ShowFailureReport resets the count after its brief message.
            if (_presenter.GetConnectionAttempts() >= 3)
            {
                Trace.Out().Verbose("Maximum number of connection attempts has been exceeded.");
                return true;
            }

            return false;
        }

        private bool IsServiceConfigWarningEdit()
        {
            // The warning appears only when service authentication is not SQL authentication and
            // the presenter's connection string fails the integrated service-account check.
            if (sqlConfig.ServicesAuthenticationMode != AuthenticationMode.Sql
                && !SqlPrincipalManager.IsValidIntegratedServiceAccount(_presenter.SqlConnectionString))
            {
                // Prompt to see if user to correct service config
                var userContinueButton = new TaskDialogButton(ButtonId.Retry, Resources.Continue, Resources.NotUsingRemoteSql);
                // Continue reuses the Retry id and Edit uses Retry plus 8, so the result
                // identifies which one was chosen; the method returns true only for Edit, while
                // Continue or dismissing the dialog lets the save go on.
                var userEditButton = new TaskDialogButton(ButtonId.Retry + 8, Resources.EditServiceConfiguration, Resources.ChangeServiceAuthentication);
                // The detail text depends on whether the machine is joined to a domain.
                var content = EnvironmentExtensions.IsDomainJoined
                    ? Resources.InvalidMachineAccountRemoteSql
                    : Resources.NotDomainJoinedRemoteSql;

                var overwriteResult = TaskDialog.ShowCommandButtons(
                    this,
                    Resources.ServiceAccountConfigurationWarning,
                    Resources.WindowsAuthenticationRemoteSqlRequiresDomain,
                    content,
                    new[] { userEditButton, userContinueButton },
                    TaskDialogIcon.Warning);

                return overwriteResult == userEditButton.ButtonId;
            }

            return false;
        }

        /// <summary>
        /// Unsupported install types or targets fail first without any prompt; only then is the
        /// service-configuration question asked, and true means both checks passed.
        /// </summary>
        private bool IsValidDatabaseState(DatabaseState state, bool isSupportedTarget, Action setErrorProviders)
        {
            // Clear out and reset error providers
            if (state.SupportedInstallType == InstallType.Unknown || !isSupportedTarget)
            {
                setErrorProviders();
                return false;
            }

            // Since there are no database or SQL configurations that can be tested for remote SQL Server access we must warn the user
            if (IsServiceConfigWarningEdit())
            {
                // The user chose to edit, so the markers are refreshed and the alternate service
                // credential fields are shown with a warning for correction.
                setErrorProviders();
                sqlConfig.HasAlternateServiceCredentials = true;
                sqlConfig.SetServiceAuthenticationWarning();
                return false;
            }

            return true;
        }

        private Task LoadInitialStateAsync()
        {
            // Defaults come from one of three sources: the SQL Express default for both
            // connections, a new connection string for both on a new install, or the two stored
            // connections on an existing install.
            var isNewInstall = ConfigurationManager.IsNewInstall;
            // The control's test-only-server setting follows whether this is a new install.
            sqlConfig.SetTestOnlyServerConnection(isNewInstall);

            string userConnection, serviceConnection;
            if (_presenter.UseSqlExpress)
            {
                sqlConfig.HasAlternateServiceCredentials = false;
                userConnection = serviceConnection = ConnectionValidator.GetDefaultSqlExpressConnectionString();

            }
            else if (isNewInstall)
            {
                sqlConfig.HasAlternateServiceCredentials = false;
                userConnection = serviceConnection = ConfigurationManager.NewConnectionString();
            }
            else
            {
                userConnection = ConfigurationManager.ExistingUserConnection;
                serviceConnection = ConfigurationManager.ExistingServiceConnection;
                // Alternate service credentials are shown only when the stored user and service
                // credentials differ.
                var hasAlternateServiceCredentials = !ConfigurationManager.AreCredentialsEqual(userConnection, serviceConnection);
                sqlConfig.HasAlternateServiceCredentials = hasAlternateServiceCredentials;
            }

            // The control's task is returned without awaiting; OnShownAsync awaits it.
            return sqlConfig.SetDefaultConnectionsAsync(userConnection, serviceConnection);
        }

        private async Task SaveInternalAsync()
        {
            // Any enabled child that fails validation stops the save before the fields are locked.
            if (!ValidateChildren(ValidationConstraints.Enabled))
            {
                return;
            }

            // Fields stay locked during the checks; each failing return below unlocks them again,
            // and success closes the form.
            sqlConfig.ToggleDatabaseInputFields(false);

            // Set values used to determine install type. Capture install type, reload CreateNew setting from component
            var createNew = sqlConfig.CreateNew;
            _presenter.Bind(new DatabaseConnectionConfiguration(sqlConfig.GetSqlConnectionConfigFromDisplay(),
                sqlConfig.GetServiceConnectionStringFromDisplay()));
            // The requested type follows the Create New choice, but createNew is then reset from
            // the reported state, where only InstallType.Create counts. For example, ticking
            // Create New while the state reports any other type leads to the upgrade branch.
            var dbState = await _presenter.GetDatabaseConnectionStateAsync(this, createNew ? InstallType.CreateSql : InstallType.UpgradeSql,
                _cancellationSource.Token).ConfigureAwait(true);
            createNew = dbState.SupportedInstallType == InstallType.Create;
            _presenter.Bind(dbState);

            bool isSupportedTarget;
            var overwriteConfirmed = false;
            Action setErrorProviders;
            // Create path: an existing database needs overwrite consent, the target check is SQL
            // Server support, and errors use the new-install setter. Upgrade path: the target
            // check is application database support.
            if (createNew)
            {
                // database exists as "Other" in state
                if (_presenter.IsExistingDatabase)
                {
                    if (GetOverwriteExisting(_presenter.DatabaseName))
                    {
                        overwriteConfirmed = true;
                        Trace.Out().Warning("Overwrite of '{0} - {1}' confirmed.", _presenter.ServerInstance,
                            _presenter.DatabaseName);
                    }
                    else
                    {
                        // Enable controls except for anything the automatic setter has set already
                        sqlConfig.ToggleDatabaseInputFields(true);
                        Trace.Out().Information("Canceled out of '{0} - '{1}'' overwrite.", _presenter.ServerInstance,
                            _presenter.DatabaseName);
                        return;
                    }
                }

                isSupportedTarget = _presenter.IsSupportedSqlServer;
                setErrorProviders = SetOrClearNewInstallConnectionState;
            }
            else
            {
                isSupportedTarget = _presenter.IsSupportedApplicationDatabase;
                setErrorProviders = SetOrClearUpgradeConnectionState;
            }

            // Did we exceed the maximum failure attempts, have a valid upgrade path, and privileges have been accepted?
            if (IsMaxConnectionFailures() || !_presenter.IsSupportedSqlServer || !UserAcceptsRemoteCredentials())
            {
                sqlConfig.ToggleDatabaseInputFields(true);
                ShowFailureReport();
                return;
            }

            // An upgrade against an unsupported application database stops here with the failure
            // report, before IsValidDatabaseState could set field markers.
            if (!createNew && !_presenter.IsSupportedApplicationDatabase)
            {
                sqlConfig.ToggleDatabaseInputFields(true);
                ShowFailureReport();
                return;
            }

            // Check if database state is valid
            if (!IsValidDatabaseState(_presenter.ConnectionState, isSupportedTarget, setErrorProviders))
            {
                sqlConfig.ToggleDatabaseInputFields(true);
                return;
            }

            // Install outside of the wizard, do not lock UI (form), nor display progress bar
            if (_presenter.DoInstall(this, overwriteConfirmed, _cancellationSource))
            {
                // Close form on successful install
                btnCancel.PerformClick();
            }
            else
            {
                // Failed install, enable input
                sqlConfig.ToggleDatabaseInputFields(true);
            }
        }

        /// <summary>
        /// Sets the general connection error on the error provider.
        /// </summary>
        private void SetGeneralErrorStatus()
        {
            // The general icon sits at the top-left of the whole connection control rather than on
            // a single field.
            sqlConfigErrorProvider.SetIconAlignment(sqlConfig, ErrorIconAlignment.TopLeft);
            sqlConfigErrorProvider.SetError(sqlConfig, Resources.EnterValidSQLServerConnection);
        }

        private void SetInstallStateErrorStatus(DbInstallStateException installStateException)
        {
            // An invalid login outside the service role also marks the server field, in addition
            // to the element marker below; the exception message becomes the control's status
            // text.
            if (installStateException is InvalidLoginException && (_presenter.AccessRole != DbUserRole.Service))
            {
                sqlConfig.SetServerError();
            }

            sqlConfig.SetSqlConfigText(installStateException.Message);

            // Elements other than the three listed get no field-specific marker.
            switch (installStateException.ConfigurationElement)
            {
                case DbConfigurationElement.Database:
                    sqlConfig.SetDatabaseError();
                    break;

                case DbConfigurationElement.Server:
                    sqlConfig.SetServerError();
                    break;

                case DbConfigurationElement.Login:
                    if (_presenter.AccessRole == DbUserRole.Service)
                    {
                        sqlConfig.SetServiceUserError();
                    }
                    else
                    {
                        sqlConfig.SetUserError();
                    }

                    break;
            }
        }

        private void SetOrClearConnectionError(bool isErrorCondition)
        {
            using (Trace.Out().Operation("SetOrClearConnectionError"))
            {
                // Markers from the previous attempt are cleared first; with no error the status
                // text is emptied.
                sqlConfig.ClearAllErrors();
                sqlConfigErrorProvider.ClearErrors();

                if (!isErrorCondition)
                {
                    sqlConfig.SetSqlConfigText(string.Empty);
                    return;
                }

                // Install-state exceptions get field-specific markers, and any other error gets
                // the general icon plus a formatted message.
                if (_presenter.ConnectionError is DbInstallStateException dbInstallException)
                {
                    SetInstallStateErrorStatus(dbInstallException);
                    return;
                }

                SetGeneralErrorStatus();
                sqlConfig.SetSqlConfigText(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ErrorVerifyProductVersionContactSupport_1,
                    _presenter.ConnectionError.Message));
            }
        }

        private void SetOrClearNewInstallConnectionState()
        {
            // This counts as an error only when the presenter holds a connection error.
            SetOrClearConnectionError(_presenter?.ConnectionError != null);
        }

        private void SetOrClearUpgradeConnectionState()
        {
            var isError = false;

            if (_presenter.ConnectionState != null)
            {
                // Upgrade errors are either at least one attempt that ended with type Unknown, or
                // any connection error. For example, 1 attempt with Unknown gives true, 0 attempts
                // with Unknown and no error gives false, and a null state also gives false, which
                // clears all markers.
                isError = (_presenter.ConnectionState.ConnectionAttempts > 0
                    && _presenter.ConnectionState.SupportedInstallType == InstallType.Unknown)
                    || _presenter.ConnectionState.ConnectionError != null;
            }

            SetOrClearConnectionError(isError);
        }

        private void ShowFailureReport()
        {
            using (Trace.Out().Operation("ShowFailureReport"))
            {
                // To many retries show brief error message
                if (IsMaxConnectionFailures())
                {
                    STMessageBox.ShowError(this, Resources.UnableToConnectToDatabaseVerifySettingsAndConnectivity, Text);
                    _presenter.ResetConnectionAttempts();
                }

                // A connection error ends the report after its own message, so no state or
                // installer messages follow.
                if (_presenter.ConnectionError != null)
                {
                    // If error is a SQL server state, display messaging first
                    STMessageBox.ShowError(this, _presenter.ConnectionError.Message, Text);
                    return;
                }

                if (_presenter.ConnectionState != null)
                {
                    // Only report ConnectionState exception it was not user provided
                    if (_presenter?.InstallerException == null)
                    {
                        // State based error messaging
                        switch (_presenter.ConnectionState.SupportedInstallType)
                        {
                            case InstallType.NotSupportedDbms:
                                STMessageBox.ShowError(
                                    this,
                                    string.Format(
                                        CultureInfo.CurrentCulture,
                                        Resources.DatabaseServerVersionIsNotSupported_1,
                                        sqlConfig.ServerInstance),
                                    Text);
                                break;

                            case InstallType.NotSupportedMinVersion:
                                STMessageBox.ShowError(
                                    this,
                                    string.Format(
                                        CultureInfo.CurrentCulture,
                                        Resources.UpgradesFromExistingVersionNotSupportedPleaseUpgradeToAtLeast_1,
                                        DatabaseState.MinimumApplicationVersion),
                                    Text);
                                break;

                            default:
                                STMessageBox.ShowError(this, Resources.UnableToDetermineUpgradePath, Text);
                                break;
                        }
                    }
                }

                // The message comes from the service-account case (fixed text plus support
                // contact) or from inner exceptions up to two levels deep; if neither applies,
                // both strings stay empty.
                if (_presenter?.InstallerException != null)
                {
                    var message = string.Empty;
                    var innerMessage = string.Empty;
                    if (_presenter.HasServiceAccountSqlError)
                    {
                        message = Resources.ErrorRemoteSQLServiceConfig;
                        var contactTech = string.Format(CultureInfo.CurrentCulture, Resources.ContactCustomerSupport_2,
                            Branding.Branded.ProductBrand, Branding.Branded.TechSupportUrl);
                        innerMessage = string.Format(CultureInfo.CurrentCulture, Resources.XXY_3, Environment.NewLine, contactTech);
                    }
                    else if (_presenter.InstallerException.InnerException != null)
                    {
                        var innerException = _presenter.InstallerException.InnerException;
                        message = innerException.Message;
                        if (innerException.InnerException != null)
                        {
                            innerMessage = innerException.InnerException.Message;
                        }
                    }

                    // The installer exception is logged before any box is shown.
                    Trace.Out().Error(_presenter.InstallerException);

                    if (_presenter.IsSupportContactUpdateException)
                    {
                        var contactTech = string.Format(CultureInfo.CurrentCulture, Resources.ErrorDataConversionErrorContactSupport_2
                            , Branding.Branded.ProductBrand, Branding.Branded.TechSupportUrl);
                        STMessageBox.ShowError(
                            this,
                            string.Format(CultureInfo.CurrentCulture, Resources.XYYZ_4, contactTech, Environment.NewLine, message),
                            Text);
                    }
                    else
                    {
                        // The installer exception's own message, the derived message, a newline
                        // and the inner message are passed to the format in that order.
                        STMessageBox.ShowError(
                            this,
                            string.Format(CultureInfo.CurrentCulture, Resources.XSpaceYZA_4,
                            _presenter.InstallerException.Message, message, Environment.NewLine, innerMessage),
                            Text);
                    }
                }
            }
        }

        private bool UserAcceptsRemoteCredentials()
        {
            // Because && binds tighter than ||, the method returns true without a prompt only when
            // the user mode is not integrated Windows and the service is not integrated with
            // alternate credentials. For example, user SQL with service SQL passes silently, while
            // user integrated, or user SQL with integrated alternate service credentials, shows
            // the question, and only Yes passes.
            var userMode = sqlConfig.InteractiveAuthenticationMode;
            var serviceMode = sqlConfig.ServicesAuthenticationMode;
            var isAlternateCredentials = sqlConfig.HasAlternateServiceCredentials;

            // Prompt user when Windows authentication is used, also with Service credentials are integrated security and not equal to user. Prompt for credentials will not be displayed
            return (userMode != AuthenticationMode.IntegratedWindows)
                && !((serviceMode == AuthenticationMode.IntegratedWindows) && isAlternateCredentials)

                || (STMessageBox.ShowContinueQuestion(this, Resources.PromptSharedCredentialWarning, Resources.SpecificWindowsUser) == DialogResult.Yes);
        }

        #endregion

        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Work is canceled and listening stopped before components and the token source
                // are released; nulling the source makes a second dispose skip it.
                SetCanceled();
                StopListening();
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                if (_cancellationSource != null)
                {
                    _cancellationSource.Dispose();
                    _cancellationSource = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls and layout; the BeginInit and SuspendLayout calls at the start are
        /// matched by EndInit and ResumeLayout at the end. Automatic validation is disabled on the
        /// connection control, so its children are validated only when Save calls ValidateChildren.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(DatabaseSetup));
            pnlDatabaseSetup = new STLayoutControl();
            peTop = new PictureEdit();
            lblInstruction = new STLabel();
            btnSave = new STSimpleButton();
            btnCancel = new STSimpleButton();
            sqlConfig = new ConfigureDatabaseConnection();
            Root = new STLayoutControlGroup();
            emptySpaceItem1 = new EmptySpaceItem();
            lcBtnCancel = new LayoutControlItem();
            lcBtnSave = new LayoutControlItem();
            lcSqlConfig = new LayoutControlItem();
            lcLblInstruction = new LayoutControlItem();
            lcPeTop = new LayoutControlItem();
            sqlConfigErrorProvider = new DXErrorProvider(components);
            ((ISupportInitialize)pnlDatabaseSetup).BeginInit();
            pnlDatabaseSetup.SuspendLayout();
            ((ISupportInitialize)peTop.Properties).BeginInit();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcBtnCancel).BeginInit();
            ((ISupportInitialize)lcBtnSave).BeginInit();
            ((ISupportInitialize)lcSqlConfig).BeginInit();
            ((ISupportInitialize)lcLblInstruction).BeginInit();
            ((ISupportInitialize)lcPeTop).BeginInit();
            ((ISupportInitialize)sqlConfigErrorProvider).BeginInit();
            SuspendLayout();
            //
            // pnlDatabaseSetup
            //
            pnlDatabaseSetup.AllowCustomization = false;
            resources.ApplyResources(pnlDatabaseSetup, "pnlDatabaseSetup");
            pnlDatabaseSetup.Controls.Add(peTop);
            pnlDatabaseSetup.Controls.Add(lblInstruction);
            pnlDatabaseSetup.Controls.Add(btnSave);
            pnlDatabaseSetup.Controls.Add(btnCancel);
            pnlDatabaseSetup.Controls.Add(sqlConfig);
            pnlDatabaseSetup.Name = "pnlDatabaseSetup";
            pnlDatabaseSetup.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(2016, 844, 650, 400);
            pnlDatabaseSetup.Root = Root;
            //
            // peTop
            //
            resources.ApplyResources(peTop, "peTop");
            peTop.Name = "peTop";
            peTop.Properties.Appearance.BackColor = Color.Transparent;
            peTop.Properties.Appearance.Options.UseBackColor = true;
            peTop.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            peTop.Properties.SvgImageSize = new Size(32, 32);
            peTop.StyleController = pnlDatabaseSetup;
            //
            // lblInstruction
            //
            resources.ApplyResources(lblInstruction, "lblInstruction");
            lblInstruction.Name = "lblInstruction";
            lblInstruction.StyleController = pnlDatabaseSetup;
            //
            // btnSave
            //
            btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.StyleController = pnlDatabaseSetup;
            btnSave.Click += BtnSaveClick;
            //
            // btnCancel
            //
            btnCancel.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.StyleController = pnlDatabaseSetup;
            btnCancel.Click += BtnCancelClick;
            //
            // sqlConfig
            //
            resources.ApplyResources(sqlConfig, "sqlConfig");
            sqlConfig.AutoValidate = AutoValidate.Disable;
            sqlConfig.Name = "sqlConfig";
            //
            // Root
            //
            resources.ApplyResources(Root, "Root");
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[]
            {
                emptySpaceItem1,
                lcBtnCancel,
                lcBtnSave,
                lcSqlConfig,
                lcLblInstruction,
                lcPeTop,
            });
            Root.Name = "Root";
            Root.Size = new Size(428, 624);
            Root.TextVisible = false;
            //
            // emptySpaceItem1
            //
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 577);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(250, 27);
            emptySpaceItem1.TextSize = new Size(0, 0);
            //
            // lcBtnCancel
            //
            lcBtnCancel.Control = btnCancel;
            lcBtnCancel.Location = new Point(329, 577);
            lcBtnCancel.Name = "lcBtnCancel";
            lcBtnCancel.Size = new Size(79, 27);
            lcBtnCancel.TextSize = new Size(0, 0);
            lcBtnCancel.TextVisible = false;
            //
            // lcBtnSave
            //
            lcBtnSave.Control = btnSave;
            lcBtnSave.Location = new Point(250, 577);
            lcBtnSave.Name = "lcBtnSave";
            lcBtnSave.Size = new Size(79, 27);
            lcBtnSave.TextSize = new Size(0, 0);
            lcBtnSave.TextVisible = false;
            //
            // lcSqlConfig
            //
            lcSqlConfig.Control = sqlConfig;
            lcSqlConfig.Location = new Point(0, 69);
            lcSqlConfig.Name = "lcSqlConfig";
            lcSqlConfig.Size = new Size(408, 508);
            lcSqlConfig.TextSize = new Size(0, 0);
            lcSqlConfig.TextVisible = false;
            //
            // lcLblInstruction
            //
            lcLblInstruction.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcLblInstruction.Control = lblInstruction;
            resources.ApplyResources(lcLblInstruction, "lcLblInstruction");
            lcLblInstruction.Location = new Point(44, 0);
            lcLblInstruction.Name = "lcLblInstruction";
            lcLblInstruction.Size = new Size(364, 69);
            lcLblInstruction.TextSize = new Size(0, 0);
            lcLblInstruction.TextVisible = false;
            //
            // lcPeTop
            //
            lcPeTop.Control = peTop;
            lcPeTop.Location = new Point(0, 0);
            lcPeTop.Name = "lcPeTop";
            lcPeTop.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 10, 2, 2);
            lcPeTop.Size = new Size(44, 69);
            lcPeTop.TextSize = new Size(0, 0);
            lcPeTop.TextVisible = false;
            //
            // sqlConfigErrorProvider
            //
            sqlConfigErrorProvider.ContainerControl = this;
            //
            // DatabaseSetup
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlDatabaseSetup);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DatabaseSetup";
            ((ISupportInitialize)pnlDatabaseSetup).EndInit();
            pnlDatabaseSetup.ResumeLayout(false);
            ((ISupportInitialize)peTop.Properties).EndInit();
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcBtnCancel).EndInit();
            ((ISupportInitialize)lcBtnSave).EndInit();
            ((ISupportInitialize)lcSqlConfig).EndInit();
            ((ISupportInitialize)lcLblInstruction).EndInit();
            ((ISupportInitialize)lcPeTop).EndInit();
            ((ISupportInitialize)sqlConfigErrorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
