/*
 * Lets a user pick a SQL Server instance and a database and enter the credentials for the
 * interactive connection and, optionally, separate ones for a service connection, then builds
 * connection strings from what is on screen. The server combo mixes discovered instance names with
 * label items (section headers and a discover or refresh command), and the database combo ends
 * with a command item that fetches names from the server; fields record the indexes of these
 * items. Change handlers react differently to picking a label item or a real name, and they are
 * detached while the lists are rebuilt in code. SetDefaultConnectionsAsync fills the display from
 * stored strings, OnLoadAsync builds the first server list, and the Get…FromDisplay methods read
 * it all back, with the service string always reusing the interactive server and database.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using MELRERO.BusinessObjects;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Sql;
using MELRERO.Data.SchemaInstaller.SqlPrincipals;
using MELRERO.DatabaseConfiguration.Properties;
using MELRERO.UI.UserControls;

namespace MELRERO.DatabaseConfiguration
{
    internal sealed partial class ConfigureDatabaseConnection : STUserControl
    {
        /// <summary>
        /// Connection string whose DataSource decides which server is selected when the server list
        /// is rebuilt; set from the stored settings and again each time a real server is picked.
        /// </summary>
        private string _defaultConnectionString;
        /// <summary>
        /// Index of the command item appended after the database names; picking it fetches names
        /// instead of choosing a database.
        /// </summary>
        private int _getDatabaseNamesLabelIndex;
        /// <summary>
        /// Index of the local-servers header item in the server combo, or of the no-local-servers
        /// item when discovery found none.
        /// </summary>
        private int _localServerLabelIndex;
        /// <summary>
        /// When true, connection tests target master, so only the server and credentials are
        /// checked, not the chosen database.
        /// </summary>
        private bool _onlyTestServerConnection;
        /// <summary>
        /// Last database name chosen or loaded; written back into the combo text after every
        /// rebuild of the database list so the choice survives it.
        /// </summary>
        private string _previousDatabaseName;
        /// <summary>
        /// Index of the discover or refresh remote-servers command item; picking it starts remote
        /// discovery.
        /// </summary>
        private int _refreshRemoteServersLabelIndex;
        /// <summary>
        /// Index of the remote header item; updated only when a remote discovery has run.
        /// </summary>
        private int _remoteServerLabelIndex;
        /// <summary>
        /// Held while the server, database and interactive credential controls are read or written
        /// together, so they are handled as one set.
        /// </summary>
        private readonly object _connectionStateLock = new object();
        /// <summary>
        /// Local instance discovery; OnLoadAsync and SetDefaultConnectionsAsync both await Value of
        /// this one field, so they share its result.
        /// </summary>
        private readonly AsyncLazy<System.Collections.Generic.IReadOnlyList<string>> _localServerInstances =
            new AsyncLazy<System.Collections.Generic.IReadOnlyList<string>>(() => DatabaseInstallerPresenter.FindSqlServerAsync(SqlServerLocations.Local, CancellationToken.None));

        public ConfigureDatabaseConnection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised by ChkAlternateForServiceCheckedChanged after the user toggles the box;
        /// OnLoadAsync subscribes OnHasAlternateServiceCredentialsChanged to it.
        /// </summary>
        internal event EventHandler HasAlternateServiceCredentialsChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool CreateNew
        {
            get { return this.chkCreateNew.Checked; }
            set { this.chkCreateNew.Checked = value; }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool HasAlternateServiceCredentials
        {
            get { return this.chkServiceUseAlternate.Checked; }
            // Goes through ToggleAlternateCredentialSettings, which detaches the checkbox handler,
            // so setting this never raises HasAlternateServiceCredentialsChanged.
            set { this.ToggleAlternateCredentialSettings(value); }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal AuthenticationMode InteractiveAuthenticationMode
        {
            get { return this.interactiveUserCredInput.AuthenticationMode; }
        }

        private bool IsLabelSqlInstanceSelected
        {
            get
            {
                // True when the selection is one of the label items rather than a server name;
                // validation rejects it and the database handler clears its list.
                return this.cmbSqlInstance.SelectedIndex == this._localServerLabelIndex
                       || this.cmbSqlInstance.SelectedIndex == this._refreshRemoteServersLabelIndex
                       || this.cmbSqlInstance.SelectedIndex == this._remoteServerLabelIndex;
            }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string ServerInstance
        {
            get
            {
                // Raw text, not trimmed; GetUserConfigFromDisplay trims it when building
                // connection strings.
                return this.cmbSqlInstance.Text;
            }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AuthenticationMode ServicesAuthenticationMode
        {
            get { return this.serviceCredInput.AuthenticationMode; }
            set { this.serviceCredInput.AuthenticationMode = value; }
        }

        protected override async Task OnLoadAsync()
        {
            // First build: local instances plus the discover-remote command item, with no remote
            // discovery yet.
            await this.PopulateServerNameComboboxAsync(false, Array.Empty<string>())
                .ConfigureAwait(true);

            this.HasAlternateServiceCredentialsChanged += this.OnHasAlternateServiceCredentialsChanged;
        }

        protected override void SetResources()
        {
            // Standard style keeps the text editable, so names that are not in the list can be
            // typed.
            this.cmbSqlInstance.Properties.TextEditStyle = TextEditStyles.Standard;
            this.cmbDatabaseName.Properties.TextEditStyle = TextEditStyles.Standard;
            // Starts empty; SetSqlConfigText fills it later.
            this.lblSqlConfig.Text = string.Empty;
            this.lblSqlConfig.ApplyDefaultStyle();

            this.peService.SvgImage = SvgImages.Info;
            this.peService.ApplyReadOnlyDefaults();
        }

        internal void ClearAllErrors()
        {
            this.interactiveUserCredInput.ClearAllErrors();
            this.serviceCredInput.ClearAllErrors();

            this.databaseNameErrorProvider.ClearErrors();
            this.serverNameErrorProvider.ClearErrors();
        }

        internal void FixPasswordSize()
        {
            this.interactiveUserCredInput.FixPasswordSize();
            this.serviceCredInput.FixPasswordSize();
        }

        internal string GetServiceConnectionStringFromDisplay()
        {
            // Starts from the interactive settings so server and database are always shared; only
            // credentials are swapped in when the alternate box is checked, otherwise the service
            // connects as the interactive user.
            SqlConnectionStringBuilder serviceConnection = this.GetSqlConnectionConfigFromDisplay();
            if (this.HasAlternateServiceCredentials)
            {
                SqlConnectionStringBuilder serviceUserDisplay = this.serviceCredInput.GetConfigFromDisplay(CredentialMode.ClearText);

                serviceConnection.IntegratedSecurity = serviceUserDisplay.IntegratedSecurity;
                serviceConnection.UserID = serviceUserDisplay.UserID;
                serviceConnection.Password = serviceUserDisplay.Password;
            }

            return serviceConnection.ConnectionString;
        }

        internal SqlConnectionStringBuilder GetSqlConnectionConfigFromDisplay()
        {
            return this.GetUserConfigFromDisplay(CredentialMode.ClearText);
        }

        internal void SetDatabaseError()
        {
            this.databaseNameErrorProvider.SetIconAlignment(this.cmbDatabaseName, ErrorIconAlignment.MiddleLeft);
            this.databaseNameErrorProvider.SetError(this.cmbDatabaseName, Resources.DatabaseValidation);
        }

        internal async Task SetDefaultConnectionsAsync(
            string interactiveConnectionString,
            string serviceConnectionString)
        {
            // Both strings are parsed up front; a malformed string makes the builder constructor
            // throw.
            SqlConnectionStringBuilder interactiveUserParser = new SqlConnectionStringBuilder(interactiveConnectionString);
            SqlConnectionStringBuilder serviceUserParser = new SqlConnectionStringBuilder(serviceConnectionString);

            // With no stored server, a default is chosen from local instances; since DataSource is
            // empty, SelectDefaultServer falls through to the current combo text, then "(local)",
            // then "(local)\SQLEXPRESS", else an empty string.
            if (string.IsNullOrEmpty(interactiveUserParser.DataSource))
            {
                System.Collections.Generic.IReadOnlyList<string> localServerList =
                    await this._localServerInstances.Value.ConfigureAwait(true);

                interactiveUserParser.DataSource = this.SelectDefaultServer(localServerList, interactiveUserParser);
                serviceUserParser.DataSource = interactiveUserParser.DataSource;
            }

            // Remembered so a later rebuild of the server list selects this server and the rebuild
            // of the database list restores this catalog.
            _defaultConnectionString = interactiveUserParser.ConnectionString;
            _previousDatabaseName = interactiveUserParser.InitialCatalog;

            this.SetUserDisplay(interactiveUserParser);
            // Gets the service string exactly as passed in, with its authentication mode read from
            // that string.
            this.SetServiceDisplay(serviceConnectionString);
        }

        internal void SetServerError()
        {
            this.serverNameErrorProvider.SetIconAlignment(this.cmbSqlInstance, ErrorIconAlignment.MiddleLeft);
            this.serverNameErrorProvider.SetError(this.cmbSqlInstance, Resources.SqlServerInstanceValidation);
        }

        internal void SetServiceAuthenticationWarning()
        {
            this.serviceCredInput.SetAuthenticationWarning(Resources.ChooseSQLOrSpecificUserAuthentication);
        }

        internal void SetServiceUserError()
        {
            // The service user name is marked only when the service uses its own credentials;
            // otherwise nothing is shown.
            if (this.HasAlternateServiceCredentials)
            {
                this.serviceCredInput.SetUsernameError();
            }
        }

        internal void SetSqlConfigText(string text)
        {
            this.lblSqlConfig.Text = text;
        }

        internal void SetTestOnlyServerConnection(bool value)
        {
            // Also switches the test button caption so it says whether a server or a database is
            // tested.
            this._onlyTestServerConnection = value;
            this.interactiveUserCredInput.SetTestConnectionButtonText(
                this._onlyTestServerConnection
                    ? Resources.TestServerConnection
                    : Resources.TestDatabaseConnection);
        }

        internal void SetUserError()
        {
            this.interactiveUserCredInput.SetUsernameError();
        }

        internal void ToggleDatabaseInputFields(bool enabled)
        {
            // One flag for both combos; the credential inputs are not affected.
            this.cmbDatabaseName.Enabled = this.cmbSqlInstance.Enabled = enabled;
        }

        private async void BtnTestConnectionClicked(object sender, EventArgs e)
        {
            // AutoValidate is disabled on this control, so validation runs only through explicit
            // calls like this; the Validating handlers cancel on an empty name or a selected label
            // item, and any cancel stops the test.
            if (!this.ValidateChildren(ValidationConstraints.Enabled))
            {
                return;
            }

            this.StartLongRunningOperation();
            bool isConnected = false;

            SqlConnectionStringBuilder userParser = this.GetUserConfigFromDisplay(CredentialMode.ClearText);
            // Ten seconds, so an unreachable server fails quickly instead of waiting for the
            // default timeout.
            userParser.ConnectTimeout = 10;

            if (_onlyTestServerConnection)
            {
                // master exists on every SQL Server, so the test does not depend on the typed
                // database.
                userParser.InitialCatalog = "master";
            }

            // Captured before the try so the success and failure messages name the same server and
            // database.
            string sqlServer = userParser.DataSource;
            string database = userParser.InitialCatalog;

            try
            {
                // Runs the blocking open through ThreadingExtensions.Run; ConfigureAwait(true)
                // resumes on the UI context for the message box.
                await ThreadingExtensions.Run(TestConnection, userParser.ConnectionString, CancellationToken.None).ConfigureAwait(true);

                isConnected = true;

                string result = this._onlyTestServerConnection
                    ? string.Format(CultureInfo.CurrentCulture, Resources.SuccessfullyConnectedToSqlServer_1, sqlServer)
                    : string.Format(CultureInfo.CurrentCulture, Resources.SuccessfullyConnectedToDatabase_2, sqlServer, database);

                STMessageBox.ShowInformation(
                    this,
                    Resources.TestResultTitle,
                    result);
            }
            catch (Exception ex) when (ex is DbAccessLayerException || ex.InnerException is DbAccessLayerException)
            {
                // Only data-layer failures, thrown directly or wrapped once, are caught and turned
                // into the error message below; any other exception is not caught in this async
                // void handler.
                Trace.Out().Information("User initiated connection test failed.");
            }
            finally
            {
                this.StopLongRunningOperation();
            }

            // Reached after finally has stopped the busy indicator, so the error box appears once
            // the busy state has ended.
            if (!isConnected)
            {
                string resultMessage = this._onlyTestServerConnection
                    ? string.Format(CultureInfo.CurrentCulture, Resources.UnableToConnectSqlServer_1, sqlServer)
                    : string.Format(CultureInfo.CurrentCulture, Resources.UnableToConnectToDatabase_2, sqlServer, database);

                STMessageBox.ShowError(
                    this,
                    resultMessage,
                    Resources.TestResultTitle);
            }
        }

        internal static void TestConnection(string connectionString)
        {
            // Success means Connection.Open returned without throwing; the connection is disposed
            // at once.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                Connection.Open(conn, CommandTimeout.Default);
            }
        }

        // needs to be an event handler.
        // ReSharper disable once UnusedParameter.Local
        private void ChkAlternateForServiceCheckedChanged(object sender, EventArgs e)
        {
            // This handler is attached only in ToggleAlternateCredentialSettings, in its finally
            // block, and InitializeComponent does not attach it; it enables the service input to
            // match the box and then notifies listeners.
            this.ToggleAlternateCredentialSettings(this.chkServiceUseAlternate.Checked);
            this.HasAlternateServiceCredentialsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ClearDatabaseList()
        {
            // Even an empty list leaves the get-names command item and restores
            // _previousDatabaseName as text.
            this.PopulateDatabaseNamesCombobox(Array.Empty<string>());
        }

        private async void CmbDatabaseNameEditValueChanged(object sender, EventArgs e)
        {
            this.databaseNameErrorProvider.ClearErrors();
            // A label item in the server combo means no server is chosen, so no database list
            // applies.
            if (this.IsLabelSqlInstanceSelected)
            {
                this.ClearDatabaseList();
            }
            else if (this.cmbDatabaseName.SelectedIndex == this._getDatabaseNamesLabelIndex)
            {
                // Picking the command item fetches names from the server; the combo is rebuilt and
                // its text restored.
                await this.GetDatabaseNamesAsync(CancellationToken.None).ConfigureAwait(true);
            }
            else
            {
                // Read back through GetSqlConnectionConfigFromDisplay so the stored name is
                // trimmed.
                this._previousDatabaseName = this.GetSqlConnectionConfigFromDisplay().InitialCatalog;
            }
        }

        // is an event handler
        // ReSharper disable once UnusedParameter.Local
        private void CmbDatabaseNameValidated(object sender, EventArgs e)
        {
            this.databaseNameErrorProvider.ClearErrors();
        }

        // is an event handler
        // ReSharper disable once UnusedParameter.Local
        private void CmbDatabaseNameValidating(object sender, CancelEventArgs e)
        {
            // Empty or whitespace text fails validation and shows the database error.
            if (string.IsNullOrWhiteSpace(this.cmbDatabaseName.Text))
            {
                e.Cancel = true;
                this.SetDatabaseError();
                return;
            }

            // The command item is not a database name, so leaving it selected also fails
            // validation.
            if (this.cmbDatabaseName.SelectedIndex == this._getDatabaseNamesLabelIndex)
            {
                e.Cancel = true;
                this.SetDatabaseError();
            }
        }

        private async void CmbSqlInstanceEditValueChanged(object sender, EventArgs e)
        {
            // Any server change clears the errors of both combos and both credential inputs.
            this.ClearAllErrors();

            int serverSelectedIndex = this.cmbSqlInstance.SelectedIndex;

            if (serverSelectedIndex == this._refreshRemoteServersLabelIndex)
            {
                // Discovery rebuilds the whole list, including this item.
                await this.GetRemoteServerNamesAsync(CancellationToken.None).ConfigureAwait(true);
            }
            else if (serverSelectedIndex == this._localServerLabelIndex || serverSelectedIndex == this._remoteServerLabelIndex)
            {
                // Header items are not servers, so picking one shows the server error at once.
                this.SetServerError();
            }
            else
            {
                // The database list belonged to the previous server, so it is dropped.
                this.ClearDatabaseList();

                SqlConnectionStringBuilder existingConnectionBuilder = this.GetUserConfigFromDisplay(CredentialMode.None);

                // Stored so a later rebuild of the server list, such as after remote discovery,
                // keeps this server selected.
                this._defaultConnectionString = existingConnectionBuilder.ConnectionString;
                // Both credential inputs are told of the new server.
                this.interactiveUserCredInput.ApplyServerInstanceChanges(existingConnectionBuilder.DataSource);
                this.serviceCredInput.ApplyServerInstanceChanges(existingConnectionBuilder.DataSource);
            }
        }

        // is an event handler 
        // ReSharper disable once UnusedParameter.Local
        private void CmbSqlInstanceServerNameValidated(object sender, EventArgs e)
        {
            this.serverNameErrorProvider.ClearErrors();
        }

        // is an event handler 
        // ReSharper disable once UnusedParameter.Local
        private void CmbSqlInstanceServerNameValidating(object sender, CancelEventArgs e)
        {
            // Empty or whitespace text fails validation and shows the server error.
            if (string.IsNullOrWhiteSpace(this.cmbSqlInstance.Text))
            {
                e.Cancel = true;
                this.SetServerError();
                return;
            }

            // A header or command item is not a server, so it fails validation as well.
            if (this.IsLabelSqlInstanceSelected)
            {
                e.Cancel = true;
                this.SetServerError();
            }
        }

        private async Task GetDatabaseNamesAsync(CancellationToken cancellationToken)
        {
            // Starts empty so a failed fetch still rebuilds the list with only the command item.
            System.Collections.Generic.IReadOnlyList<string> databaseNames = Array.Empty<string>();

            SqlConnectionStringBuilder testConnectionBuilder = this.GetUserConfigFromDisplay(CredentialMode.ClearText);
            // Names are read through master, independent of the database currently typed.
            testConnectionBuilder.InitialCatalog = "master";

            try
            {
                this.StartLongRunningOperation();
                databaseNames = await SqlServerEnumerator.EnumerateDatabasesAsync(
                    testConnectionBuilder.ConnectionString,
                    cancellationToken).ConfigureAwait(true);
            }
            catch (Exception ex) when (ex.InnerException is ConnectionException || ex is ConnectionException)
            {
                // Connection failures, direct or wrapped, are shown and traced; a cancel is only
                // traced; other exceptions are not caught here.
                STMessageBox.ShowError(
                    this,
                    string.Format(CultureInfo.CurrentCulture, Resources.UnableToConnectSqlServer_1, testConnectionBuilder.DataSource),
                    Resources.ErrorTitle);

                Trace.Out().Error(ex);
            }
            catch (Exception ex) when (ex.InnerException is OperationCanceledException || ex is OperationCanceledException)
            {
                Trace.Out().Error(ex);
            }
            finally
            {
                // Runs on every path, so the list always gets its command item back and the busy
                // state always ends.
                this.PopulateDatabaseNamesCombobox(databaseNames);
                this.StopLongRunningOperation();
            }
        }

        private async Task GetRemoteServerNamesAsync(CancellationToken cancellationToken)
        {
            try
            {
                this.StartLongRunningOperation();

                // Remote discovery runs again on every request, while the local list comes from
                // the shared lazy field.
                System.Collections.Generic.IReadOnlyList<string> remoteServerInstances =
                    await DatabaseInstallerPresenter.FindSqlServerAsync(SqlServerLocations.Remote, cancellationToken)
                        .ConfigureAwait(true);

                await this.PopulateServerNameComboboxAsync(
                        true,
                        remoteServerInstances)
                    .ConfigureAwait(true);
            }
            finally
            {
                this.StopLongRunningOperation();
            }
        }

        private string GetSqlConnectionString(CredentialMode credentialMode)
        {
            return this.GetUserConfigFromDisplay(credentialMode).ConnectionString;
        }

        private SqlConnectionStringBuilder GetUserConfigFromDisplay(CredentialMode credentialMode)
        {
            SqlConnectionStringBuilder userDisplay;

            lock (this._connectionStateLock)
            {
                // Credentials come from the credential input in the requested mode, then server
                // and database from the combos, trimmed; for example " SRV\SQLEXPRESS " becomes
                // "SRV\SQLEXPRESS".
                userDisplay = this.interactiveUserCredInput.GetConfigFromDisplay(credentialMode);
                userDisplay.DataSource = this.cmbSqlInstance.Text.Trim();
                userDisplay.InitialCatalog = this.cmbDatabaseName.Text.Trim();
            }

            return userDisplay;
        }

        private void OnHasAlternateServiceCredentialsChanged(object sender, EventArgs e)
        {
            // Clear text when the service has its own credentials, masked when it only shows the
            // interactive ones.
            CredentialMode mode = this.HasAlternateServiceCredentials ? CredentialMode.ClearText : CredentialMode.Masked;
            string connectionString = this.GetSqlConnectionString(mode);
            // Hands the interactive connection string and authentication mode to the service
            // input.
            this.serviceCredInput.SetSqlConnection(connectionString, this.InteractiveAuthenticationMode);
        }

        // is an event handler 
        // ReSharper disable once UnusedParameter.Local
        private void OnUserCredentialChanged(object sender, EventArgs e)
        {
            // The list was read with the earlier credentials, so it is dropped.
            this.ClearDatabaseList();

            // The service input mirrors the interactive credentials, masked, only while it has no
            // credentials of its own.
            if (!this.HasAlternateServiceCredentials)
            {
                this.serviceCredInput.SetSqlConnection(this.GetSqlConnectionString(CredentialMode.Masked), this.InteractiveAuthenticationMode);
            }
        }

        private void PopulateDatabaseNamesCombobox(System.Collections.Generic.IReadOnlyList<string> databaseNames)
        {
            // Detached so that clearing items and setting Text below runs neither the change
            // handler, which could fetch again or overwrite _previousDatabaseName, nor validation.
            this.cmbDatabaseName.EditValueChanged -= this.CmbDatabaseNameEditValueChanged;
            this.cmbDatabaseName.Validating -= this.CmbDatabaseNameValidating;
            this.cmbDatabaseName.Validated -= this.CmbDatabaseNameValidated;

            try
            {
                this.cmbDatabaseName.BeginUpdate();
                this.cmbDatabaseName.ClearItems();
                this.cmbDatabaseName.AddRange(databaseNames.Cast<object>().ToArray());
                // The command item goes last; names "db1" and "db2" put it at index 2, an empty
                // list at index 0.
                this._getDatabaseNamesLabelIndex = this.cmbDatabaseName.Add(Resources.GetDatabaseNames);

                // Restores the last chosen name, which may be one that is not in the list.
                this.cmbDatabaseName.Text = this._previousDatabaseName;

                if (this.cmbDatabaseName.ItemCount == 0)
                {
                    this.SetDatabaseError();
                }
            }
            finally
            {
                // Reattached in finally so a failing rebuild does not leave the combo without its
                // handlers.
                this.cmbDatabaseName.EditValueChanged += this.CmbDatabaseNameEditValueChanged;
                this.cmbDatabaseName.Validating += this.CmbDatabaseNameValidating;
                this.cmbDatabaseName.Validated += this.CmbDatabaseNameValidated;
            }

            this.cmbDatabaseName.EndUpdate();
        }
        private async Task PopulateServerNameComboboxAsync(
            bool remoteServersDiscovered,
            System.Collections.Generic.IReadOnlyCollection<string> orderedRemoteServers)
        {
            // Updates are suspended before awaiting local discovery and resumed after the handler
            // is reattached.
            this.cmbSqlInstance.BeginUpdate();
            System.Collections.Generic.IReadOnlyList<string> localServers = await
                this._localServerInstances.Value.ConfigureAwait(true);

            // Detached so clearing items and setting Text here does not start discovery, clear the
            // database list or overwrite _defaultConnectionString.
            this.cmbSqlInstance.EditValueChanged -= this.CmbSqlInstanceEditValueChanged;

            try
            {
                this.cmbSqlInstance.ClearItems();

                // Local names first, then remote ones; this list is used only to choose the
                // default selection.
                System.Collections.Generic.List<string> serverInstances = new System.Collections.Generic.List<string>(localServers);

                if (remoteServersDiscovered)
                {
                    serverInstances.AddRange(orderedRemoteServers);
                }

                // SelectDefaultServer prefers the server in _defaultConnectionString, then the
                // current combo text.
                string serverData = this.SelectDefaultServer(
                    serverInstances,
                    new SqlConnectionStringBuilder(this._defaultConnectionString));

                // Example with local "A", "B" and remote "R": items are 0 LocalServers, 1 A, 2 B,
                // 3 RemoteServers, 4 R, 5 RefreshRemoteServerNames; before discovery the list
                // stops at 3 GetRemoteServerNames.
                if (localServers.Count == 0)
                {
                    this._localServerLabelIndex = this.cmbSqlInstance.Add(Resources.NoLocalServers);
                }
                else
                {
                    this._localServerLabelIndex = this.cmbSqlInstance.Add(Resources.LocalServers);
                    this.cmbSqlInstance.AddRange(localServers.Cast<object>().ToArray());
                }

                if (!remoteServersDiscovered)
                {
                    // Before any remote discovery only the discover command follows the local
                    // names; _remoteServerLabelIndex keeps its earlier value.
                    this._refreshRemoteServersLabelIndex = this.cmbSqlInstance.Add(Resources.GetRemoteServerNames);
                }
                else
                {
                    if (orderedRemoteServers.Count == 0)
                    {
                        this._remoteServerLabelIndex = this.cmbSqlInstance.Add(Resources.NoRemoteServers);
                    }
                    else
                    {
                        this._remoteServerLabelIndex = this.cmbSqlInstance.Add(Resources.RemoteServers);
                        this.cmbSqlInstance.AddRange(orderedRemoteServers.Cast<object>().ToArray());
                    }

                    this._refreshRemoteServersLabelIndex = this.cmbSqlInstance.Add(Resources.RefreshRemoteServerNames);

                    // The selection is set only after a remote discovery; the first build leaves
                    // the text as it was.
                    this.cmbSqlInstance.Text = serverData;
                }
            }
            finally
            {
                this.cmbSqlInstance.EditValueChanged += this.CmbSqlInstanceEditValueChanged;
            }

            this.cmbSqlInstance.EndUpdate();
            this.cmbSqlInstance.Refresh();
        }

        private string SelectDefaultServer(
            System.Collections.Generic.IReadOnlyCollection<string> serverInstanceList,
            SqlConnectionStringBuilder defaultConnection)
        {
            // Tried in order: the connection's DataSource, the current combo text, then "(local)"
            // and "(local)\SQLEXPRESS" if present in the list (case-insensitive); the first two
            // are returned even if not listed, and an empty string means no choice.
            string result = string.Empty;
            string localDefaultInstance = string.Format(
                CultureInfo.InvariantCulture,
                "{0}\\SQLEXPRESS",
                "(local)");

            if (!string.IsNullOrEmpty(defaultConnection?.DataSource))
            {
                result = defaultConnection.DataSource;
            }
            else if (!string.IsNullOrEmpty(this.cmbSqlInstance.Text))
            {
                result = this.cmbSqlInstance.Text;
            }
            else if (serverInstanceList.Contains("(local)", StringComparer.OrdinalIgnoreCase))
            {
                result = "(local)";
            }
            else if (serverInstanceList.Contains(localDefaultInstance, StringComparer.OrdinalIgnoreCase))
            {
                result = localDefaultInstance;
            }

            return result;
        }
        private void SetServiceDisplay(string connectionString)
        {
            // The authentication mode is read from the same connection string.
            this.serviceCredInput.SetSqlConnection(
                connectionString,
                SqlAuthentication.GetAuthenticationMode(connectionString));
        }

        private void SetUserDisplay(SqlConnectionStringBuilder connectionParser)
        {
            // Returns without touching the controls once Canceled is set; Dispose calls
            // SetCanceled, so a load finishing after disposal writes nothing.
            if (this.Canceled)
            {
                return;
            }
            lock (this._connectionStateLock)
            {
                // Setting these texts runs the combos' change handlers.
                this.cmbSqlInstance.Text = connectionParser.DataSource;
                this.cmbDatabaseName.Text = connectionParser.InitialCatalog;

                AuthenticationMode authenticationMode = SqlAuthentication.GetAuthenticationMode(connectionParser.ConnectionString);
                this.interactiveUserCredInput.SetSqlConnection(connectionParser.ConnectionString, authenticationMode);

                // invalidate the currently displayed list of databases
                this.ClearDatabaseList();
            }
        }

        private void StartLongRunningOperation()
        {
            // The state message is sent before the busy indicator starts, and Stop undoes the two
            // steps in reverse order.
            StateEventAggregator.Send(new LongRunningOperationMessage(true));
            this.StartBusyIndicator();
        }

        private void StopLongRunningOperation()
        {
            this.StopBusyIndicator();
            StateEventAggregator.Send(new LongRunningOperationMessage(false));
        }

        private void ToggleAlternateCredentialSettings(bool useAlternate)
        {
            // Detached so setting Checked here does not call ChkAlternateForServiceCheckedChanged,
            // which would enter this method again and raise HasAlternateServiceCredentialsChanged.
            this.chkServiceUseAlternate.CheckedChanged -= this.ChkAlternateForServiceCheckedChanged;

            try
            {
                this.chkServiceUseAlternate.Checked = useAlternate;
                // The service credential input is editable only while alternate credentials are in
                // use.
                this.serviceCredInput.Enabled = useAlternate;
            }
            finally
            {
                // Attaches the checkbox handler, both after a programmatic change and the first
                // time this method runs.
                this.chkServiceUseAlternate.CheckedChanged += this.ChkAlternateForServiceCheckedChanged;
            }
        }
    }
}
