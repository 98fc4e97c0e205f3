/*
 * Collects database sign-in details: an authentication mode picked in a combo box, plus a user
 * name and password that are enabled only for modes other than integrated Windows sign-in. Callers
 * load it from a connection string with SetSqlConnection and read it back through
 * GetConfigFromDisplay, which builds a SqlConnectionStringBuilder. Which modes the combo offers
 * depends on whether the server is a well-known local instance. ApplyServerInstanceChanges and
 * SetSqlConnection rebuild that list with the SelectedIndexChanged handler detached, so a rebuild
 * is not handled as a user's choice. Field edits and mode changes raise CredentialsChanged, and
 * the validating handlers mark bad input with error providers and cancel the focus change.
 */
namespace MELRERO.DatabaseConfiguration
{
    using DevExpress.XtraEditors;
    using MELRERO.Core.Security;
    using MELRERO.Data.SchemaInstaller.SqlPrincipals;
    using MELRERO.DatabaseConfiguration.Properties;
    using MELRERO.UI.UserControls;
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Globalization;

    internal sealed partial class DatabaseCredentialInput : STUserControl
    {
        public DatabaseCredentialInput()
        {
            InitializeComponent();
        }

        public event EventHandler CredentialsChanged;

        public event EventHandler TestConnection;

        [DefaultValue(null)]
        [Browsable(false)]
        internal AuthenticationMode AuthenticationMode
        {
            // With no item selected, the getter reports integrated sign-in, so readers always get
            // a concrete mode.
            get => cmbAuthMode.SelectedItem is ComboBoxItem<AuthenticationMode> selectedItem ? selectedItem.Value : AuthenticationMode.IntegratedWindows;
            set
            {
                cmbAuthMode.SelectIndexWithValue(value);
                // If the requested mode is not among the current items, selection falls back to
                // the first item, which SetAvailableAuthenticationTypes always fills with
                // integrated sign-in.
                if (cmbAuthMode.SelectedIndex == -1)
                {
                    cmbAuthMode.SelectedIndex = 0;
                }
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public bool TestConnectionVisible
        {
            get => lcTestConnection.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            set => lcTestConnection.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Re-applies the field state for the current mode when the control becomes enabled, so
            // the user name and password fields match the selected mode again.
            if (Enabled)
            {
                ToggleAuthenticationDisplay(AuthenticationMode);
            }
        }

        protected override void SetResources()
        {
            // Rebuilds the list with all three modes, so the item texts are taken from the current
            // resources.
            this.BindDefaultAuthenticationTypes();
            this.SetTestConnectionButtonText(Resources.TestDatabaseConnection);
        }

        internal void ApplyServerInstanceChanges(string serverInstance)
        {
            bool localInstance = DatabaseInstallerController.IsWellKnownLocalInstance(serverInstance);
            // With the handler detached, the rebuild does not trigger the unconditional
            // OnAuthenticationModeChanged(null). The call with previousMode below clears errors
            // and raises CredentialsChanged only on a real change. For example,
            // SpecificWindowsUser falls back to IntegratedWindows when a local instance removes
            // that option.
            cmbAuthMode.SelectedIndexChanged -= CmbAuthModeSelectedIndexChanged;

            AuthenticationMode previousMode = AuthenticationMode;
            this.SetAvailableAuthenticationTypes(!localInstance);
            OnAuthenticationModeChanged(previousMode);
            cmbAuthMode.SelectedIndexChanged += CmbAuthModeSelectedIndexChanged;
        }

        internal void BindDefaultAuthenticationTypes() => 
            this.SetAvailableAuthenticationTypes(true);

        internal void ClearAllErrors()
        {
            authenticationMethodError.ClearErrors();
            passwordError.ClearErrors();
            userNameError.ClearErrors();
        }

        /// <summary>
        /// A zero width in MaximumSize leaves the width unlimited, so only the height is capped, to
        /// the combo box's height.
        /// </summary>
        internal void FixPasswordSize() => txtPassword.MaximumSize = new System.Drawing.Size(0, cmbAuthMode.Height);

        /// <summary>
        /// For integrated sign-in, neither UserID nor Password is set. Otherwise credentialMode
        /// picks the password source: None blanks both user and password, Masked copies the box's
        /// Text, and ClearText decodes SecurePassword. For example, SpecificWindowsUser with Masked
        /// gives IntegratedSecurity true plus the typed user ID and the masked text.
        /// </summary>
        internal SqlConnectionStringBuilder GetConfigFromDisplay(CredentialMode credentialMode)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            Send(() => {
                AuthenticationMode selected = this.AuthenticationMode;
                // Both Windows modes set IntegratedSecurity, and a specific Windows user still
                // carries a user ID and password as well.
                builder.IntegratedSecurity = (selected == AuthenticationMode.IntegratedWindows) ||
                                             (selected == AuthenticationMode.SpecificWindowsUser);
                if (selected != AuthenticationMode.IntegratedWindows)
                {
                    builder.UserID = credentialMode != CredentialMode.None ? txtUserName.Text : string.Empty;
                    switch (credentialMode)
                    {
                        case CredentialMode.None:
                            builder.Password = string.Empty;
                            break;

                        case CredentialMode.Masked:
                            builder.Password = txtPassword.Text;
                            break;

                        case CredentialMode.ClearText:
                            builder.Password = new string(txtPassword.SecurePassword.ToClearTextCharArray());
                            break;
                    }
                }
            });
            return builder;
        }

        internal void OnAuthenticationModeChanged(AuthenticationMode? previousMode)
        {
            AuthenticationMode targetMode = this.AuthenticationMode;
            ToggleAuthenticationDisplay(targetMode);
            // A null previousMode, as passed from the combo handler, always counts as a change.
            if (previousMode != null && previousMode.Value == targetMode)
            {
                return;
            }
            ClearAllErrors();
            CredentialsChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void SetAuthenticationWarning(string message)
        {
            authenticationMethodError.SetIconAlignment(cmbAuthMode, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            authenticationMethodError.SetError(cmbAuthMode, message);
        }

        internal void SetSqlConnection(string connectionString, AuthenticationMode targetAuthentication)
        {
            Send(() => {
                SqlConnectionStringBuilder expression = new SqlConnectionStringBuilder(connectionString);
                cmbAuthMode.SelectedIndexChanged -= CmbAuthModeSelectedIndexChanged;
                // The list is built for the stored server before the mode is set, so a specific
                // Windows user mode is kept on a remote server and is reset to integrated sign-in
                // on a local instance, whatever server the list was built for before.
                SetAvailableAuthenticationTypes(!DatabaseInstallerController.IsWellKnownLocalInstance(expression.DataSource));
                this.AuthenticationMode = targetAuthentication;
                // Read back rather than reusing targetAuthentication, since the setter above may
                // have fallen back to integrated sign-in.
                AuthenticationMode mode = this.AuthenticationMode;
                ToggleAuthenticationDisplay(mode);
                // Under integrated sign-in, ToggleAuthenticationDisplay has already emptied the
                // fields, and any stored user ID or password is not loaded.
                if (mode != AuthenticationMode.IntegratedWindows)
                {
                    txtUserName.Text = expression.UserID;
                    txtPassword.SetPassword(expression.Password);
                }
                cmbAuthMode.SelectedIndexChanged += CmbAuthModeSelectedIndexChanged;
            });
        }

        internal void SetTestConnectionButtonText(string testConnectionButtonText) => btnTestConnection.Text = testConnectionButtonText;

        internal void SetUsernameError()
        {
            // The error text depends on the mode, because Windows and SQL account names are
            // validated differently.
            string format = AuthenticationMode == AuthenticationMode.SpecificWindowsUser ? Resources.WindowsUserNameValidation : Resources.SqlUserNameValidation;
            userNameError.SetIconAlignment(txtUserName, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            userNameError.SetError(txtUserName, format);
        }

        private void BtnTestConnectionClick(object sender, EventArgs e) => TestConnection?.Invoke(this, EventArgs.Empty);

        private void CmbAuthModeSelectedIndexChanged(object sender, EventArgs e)
        {
            OnAuthenticationModeChanged(null);
        }

        /// <summary>
        /// Only a specific Windows user needs a password. SQL and integrated modes accept an empty
        /// one.
        /// </summary>
        private static bool IsValidPassword(AuthenticationMode authenticationMode, string password) => 
            (authenticationMode != AuthenticationMode.SpecificWindowsUser) || !string.IsNullOrEmpty(password);

        private void SetAvailableAuthenticationTypes(bool allowSpecificWindowsUser)
        {
            // The selection is captured before Clear and restored afterwards. For example, with
            // Sql selected and the list rebuilt without SpecificWindowsUser, Sql is still found
            // and selected again.
            AuthenticationMode selectedMode = this.AuthenticationMode;
            cmbAuthMode.BeginUpdate();
            cmbAuthMode.Items.Clear();
            cmbAuthMode.Items.Add(new ComboBoxItem<AuthenticationMode>(Resources.IntegratedWindowsAuthentication, AuthenticationMode.IntegratedWindows));
            if (allowSpecificWindowsUser)
            {
                cmbAuthMode.Items.Add(new ComboBoxItem<AuthenticationMode>(Resources.SpecificWindowsUser, AuthenticationMode.SpecificWindowsUser));
            }
            cmbAuthMode.Items.Add(new ComboBoxItem<AuthenticationMode>(Resources.SQLAuthentication, AuthenticationMode.Sql));
            this.AuthenticationMode = selectedMode;
            cmbAuthMode.EndUpdate();
        }

        private void ToggleAuthenticationDisplay(AuthenticationMode targetMode)
        {
            // Emptying the values means that switching back to a user mode starts with blank
            // fields rather than the earlier credentials.
            if (targetMode == AuthenticationMode.IntegratedWindows)
            {
                txtUserName.Text = string.Empty;
                txtPassword.SetPassword(string.Empty);
                ToggleUserPasswordInput(false);
            }
            else if (targetMode == AuthenticationMode.SpecificWindowsUser || targetMode == AuthenticationMode.Sql)
            {
                ToggleUserPasswordInput(true);
            }
        }

        private void ToggleUserPasswordInput(bool enabled)
        {
            // Disabled fields are skipped by the validating handlers, so their error markers are
            // cleared here instead of being left on screen.
            if (!enabled)
            {
                userNameError.ClearErrors();
                passwordError.ClearErrors();
            }
            txtUserName.Enabled = enabled;
            txtPassword.Enabled = enabled;
        }

        private void TxtPasswordChanged(object sender, EventArgs e) => CredentialsChanged?.Invoke(this, EventArgs.Empty);

        private void TxtPasswordValidated(object sender, EventArgs e) => passwordError.ClearErrors();

        private void TxtPasswordValidating(object sender, CancelEventArgs e)
        {
            // A disabled box, as under integrated sign-in, is never validated.
            if (!txtPassword.Enabled)
            {
                return;
            }
            if (!IsValidPassword(this.AuthenticationMode, txtPassword.Text))
            {
                passwordError.SetIconAlignment(txtPassword, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                // The message names the specific Windows user mode, since IsValidPassword can fail
                // only in that mode.
                passwordError.SetError(txtPassword, string.Format(CultureInfo.CurrentCulture, Resources.SpecifyPassword_1, Resources.SpecificWindowsUser));
                e.Cancel = true;
            }
        }

        private void TxtUserNameChanged(object sender, EventArgs e) => CredentialsChanged?.Invoke(this, EventArgs.Empty);

        private void TxtUserNameValidated(object sender, EventArgs e) => userNameError.ClearErrors();

        private void TxtUserNameValidating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the user name box until the name fits the format that
            // SqlAuthentication expects for the current mode.
            if (txtUserName.Enabled && !SqlAuthentication.IsValidAccountFormat(this.AuthenticationMode, txtUserName.Text))
            {
                e.Cancel = true;
                this.SetUsernameError();
            }
        }
    }
}
