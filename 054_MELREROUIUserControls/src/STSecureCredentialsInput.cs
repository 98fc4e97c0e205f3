using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.UI.UserControls.Properties;
using DevExpress.Utils;
using System;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Custom user control for inputting credentials in a secure manner. The control displays a textbox for inputting a user name,
    /// two textboxes for inputting a password and verifying that password and a label for displaying a password mismatch error
    /// message when appropriate.
    /// </summary>
    public sealed partial class STSecureCredentialsInput : STUserControl
    {
        #region Private Fields

        private const int MaxPasswordLengthInCharacters = 256;
        private const int MaxUserNameLengthInCharacters = 128;
        private bool _dummyPasswordChanged;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Constructor for the SecureCredentialsInput user control for setting up credentials.
        /// </summary>
        public STSecureCredentialsInput()
        {
            InitializeComponent();
            // A length of 128 overrides the designer value of 0 set in InitializeComponent. This
            // must run after InitializeComponent, or the designer value would win.
            txtUserName.MaxLength = MaxUserNameLengthInCharacters;
            //the credentials user control picks up some residual dummy values when first opened, so we need to clear them. This boolean carries that state through
            //the life cycle of the form. See the InitialPaswordChanged eventhandlers for details
            _dummyPasswordChanged = true;

            // Names are assigned in code after InitializeComponent, which already set them.
            // Constructor-time assignment always has the last word.
            txtPassword.Name = nameof(txtPassword);
            txtPassword.Properties.MaxLength = MaxPasswordLengthInCharacters;
            // The regular change handlers are wired once here and stay for the control's lifetime.
            // The dummy-tracking handlers are added separately by SetDummyPassword.
            txtPassword.PasswordChanged += PasswordBoxPasswordChanged;
            txtPassword.GotFocus += PasswordBoxGotFocus;

            txtVerifyPassword.Name = nameof(txtVerifyPassword);
            txtVerifyPassword.Properties.MaxLength = MaxPasswordLengthInCharacters;
            txtVerifyPassword.PasswordChanged += ConfirmBoxPasswordChanged;
            txtVerifyPassword.GotFocus += ConfirmBoxGotFocus;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets whether the password and the verify password are both empty.
        /// </summary>
        public bool BothPasswordsEmpty
        {
            // This is true only when both boxes have a length of zero.
            get { return PasswordEmpty && IsVerifyPasswordEmpty; }
        }

        /// <summary>
        /// Gets whether the password and verify password are identical according to <see cref="SecureStringExtensions.Compare"/>
        /// </summary>
        public bool DoPasswordsMatch => txtPassword.SecurePassword.Compare(txtVerifyPassword.SecurePassword);

        /// <summary>
        /// Gets whether at least one of the two password boxes is empty.
        /// </summary>
        private bool IsEitherPasswordEmpty
        {
            get { return PasswordEmpty || IsVerifyPasswordEmpty; }
        }

        /// <summary>
        /// Gets whether the verify password is empty.
        /// </summary>
        private bool IsVerifyPasswordEmpty
        {
            get { return txtVerifyPassword.PasswordLength == 0; }
        }

        /// <summary>
        /// Gets the verified password (<see cref="txtVerifyPassword"/>) or null if it is unchanged dummy data.
        /// </summary>
        public SecureString Password => _dummyPasswordChanged ? txtVerifyPassword.SecurePassword : null;

        /// <summary>
        /// The <see cref="_dummyPasswordChanged"/> flag indicates whether the password box has had its contents changed from a dummy password
        /// to another value.
        /// </summary>
        public bool PasswordChanged
        {
            get { return _dummyPasswordChanged; }
        }

        /// <summary>
        /// Gets whether the first password box control is empty.
        /// </summary>
        public bool PasswordEmpty
        {
            get { return txtPassword.PasswordLength == 0; }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string UserName
        {
            get { return txtUserName.Text; }
            set { txtUserName.Text = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Clears all of the controls text on the STSecureCredentialsInput.
        /// </summary>
        public void Clear()
        {
            txtUserName.Clear();
            txtPassword.Clear();
            txtVerifyPassword.Clear();
        }

        /// <summary>
        /// Sets the dummy password into each password box. The dummy password is a newly generated GUID in its string form.
        /// </summary>
        public void SetDummyPassword()
        {
            // Both InitialPasswordChanged handlers are removed before the boxes are filled.
            // Otherwise, setting the dummy text would raise PasswordChanged and flip the flag back
            // to true. Removing them first also keeps repeated calls from subscribing the handlers
            // twice.
            txtPassword.PasswordChanged -= PasswordBoxInitialPasswordChanged;
            txtVerifyPassword.PasswordChanged -= ConfirmBoxInitialPasswordChanged;
            // The same GUID string feeds both boxes, so the dummy entries have equal length and
            // content. The mismatch label therefore stays in its default style.
            string guid = Guid.NewGuid().ToString();
            // Each box gets its own secure copy built from a fresh char array. The two boxes never
            // share one SecureString instance.
            txtPassword.SetDummyPassword(guid.ToCharArray().FromClearTextCharArray());
            txtVerifyPassword.SetDummyPassword(guid.ToCharArray().FromClearTextCharArray());
            // This is cleared only after both dummy values are in place and before the handlers
            // are reattached. Until the user edits either box, Password returns null and
            // PasswordChanged returns false.
            _dummyPasswordChanged = false;
            // From here on, the first edit to either box sets the flag to true again. Nothing in
            // this control clears it afterwards except another call to this method.
            txtPassword.PasswordChanged += PasswordBoxInitialPasswordChanged;
            txtVerifyPassword.PasswordChanged += ConfirmBoxInitialPasswordChanged;
        }

        /// <summary>
        /// Displays the given error message inline with the associated control.
        /// </summary>
        /// <param name="credentialsControlError">The control associated with this error message.</param>
        /// <param name="errorMessage">The error message to display. Pass empty or <c>null</c> to hide the error.</param>
        public void SetError(CredentialsControlError credentialsControlError, string errorMessage)
        {
            // Any value other than Password, PasswordVerify or UserName maps to null. That
            // includes None, which the change handlers pass to reset all errors.
            Control control = FindControl(credentialsControlError);

            // For the "do not match" errors.
            if (control == null)
            {
                // ClearErrors removes icons from every control, not only the one named. Any error
                // call with no matching control therefore resets the whole form's error state.
                ep.ClearErrors();
                lblDoNotMatch.ApplyDefaultStyle();
                return;
            }
            // The message is set first and then checked. An empty or null message still reaches
            // SetError, and is then followed by a full ClearErrors.
            ep.SetError(control, errorMessage);
            if (string.IsNullOrEmpty(errorMessage))
            {
                ep.ClearErrors();
                lblDoNotMatch.ApplyDefaultStyle();
                return;
            }
            // show the error icon to the middle left of the control
            ep.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
            // Focus moves to the control in error. For a password box, this also raises GotFocus,
            // which selects all of its text.
            control.Focus();
        }

        /// <summary>
        /// Set text as read only on STTextBox, <see cref="txtUserName"/>, on the STSecureCredentialsInput.
        /// </summary>
        public void SetUserNameReadOnly()
        {
            txtUserName.ReadOnly = true;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Releases any resources being used by the control.
        /// </summary>
        /// <param name="disposing">If true, releases managed objects. If false, releases only unmanaged objects.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Every handler attached in the constructor or in SetDummyPassword is detached
                // here. Removing a handler that was never attached does nothing, so this is safe
                // even when SetDummyPassword never ran.
                txtPassword.PasswordChanged -= PasswordBoxPasswordChanged;
                txtPassword.PasswordChanged -= PasswordBoxInitialPasswordChanged;
                txtPassword.GotFocus -= PasswordBoxGotFocus;
                txtVerifyPassword.PasswordChanged -= ConfirmBoxPasswordChanged;
                txtVerifyPassword.PasswordChanged -= ConfirmBoxInitialPasswordChanged;
                txtVerifyPassword.GotFocus -= ConfirmBoxGotFocus;
                components?.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the resources of the secure credential UserControl.
        /// </summary>
        protected override void SetResources()
        {
            lblDoNotMatch.ApplyDefaultStyle();
        }

        /// <summary>
        /// Runs the base enabled-changed handling through <see cref="Control.Invoke(Delegate)"/> on the control's thread.
        /// </summary>
        /// <param name="e">Information about the event.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // A local function is used because base.OnEnabledChanged cannot be referenced directly
            // from a delegate. The call is marshalled through Invoke.
            void baseOnEnabledChanged() => base.OnEnabledChanged(e);
            // Invoke needs a created handle. When no marshalling is required, including before the
            // handle exists, the base handler runs directly.
            if (InvokeRequired)
                Invoke((MethodInvoker)baseOnEnabledChanged);
            else
                baseOnEnabledChanged();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Selects all of the text in the verify password box when the cursor enters the control. This is a helpful feature because
        /// the password generator creates a dummy password. Thus, if the user doesn't select all text on the control when entering
        /// their own information, they are left with a password that that appears to be their information, but is actually the
        /// generated dummy password information. This method prevents that problem.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void ConfirmBoxGotFocus(object sender, EventArgs e) => txtVerifyPassword.SelectAll();

        /// <summary>
        /// Marks that the dummy password has been changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void ConfirmBoxInitialPasswordChanged(object sender, EventArgs e) => _dummyPasswordChanged = true;

        /// <summary>
        /// Sets the error style and text for the passwords match when needed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void ConfirmBoxPasswordChanged(object sender, EventArgs e)
        {
            // An earlier error is cleared on every keystroke. The mismatch check then decides
            // afresh what the label shows.
            SetError(CredentialsControlError.None, string.Empty);
            ShowMismatchedPasswordErrorIfNecessary();
        }

        /// <summary>
        /// Uses the given enumeration to determine which control has the error and should display an error message.
        /// </summary>
        /// <param name="credentialsControlError">The enumeration identifying the control on the SecureCredentialsInput.</param>
        /// <returns>The control with the error, or null if no single control is associated with it.</returns>
        private Control FindControl(CredentialsControlError credentialsControlError)
        {
            switch (credentialsControlError)
            {
                case CredentialsControlError.Password:
                    return txtPassword;

                case CredentialsControlError.PasswordVerify:
                    return txtVerifyPassword;

                case CredentialsControlError.UserName:
                    return txtUserName;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Selects all of the text in the password box when the cursor enters the control. This is a helpful feature because
        /// the password generator creates a dummy password. Thus, if the user doesn't select all text on the control when entering
        /// their own information, they are left with a password that that appears to be their information, but is actually the
        /// generated dummy password information. This method prevents that problem.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void PasswordBoxGotFocus(object sender, EventArgs e) => txtPassword.SelectAll();

        /// <summary>
        /// Marks that the dummy password has been changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void PasswordBoxInitialPasswordChanged(object sender, EventArgs e) => _dummyPasswordChanged = true;

        /// <summary>
        /// Sets the error style and text for the passwords match when needed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void PasswordBoxPasswordChanged(object sender, EventArgs e)
        {
            SetError(CredentialsControlError.None, string.Empty);
            ShowMismatchedPasswordErrorIfNecessary();
        }

        /// <summary>
        /// Shows the proper error when the user has not entered matching passwords in both password boxes.
        /// </summary>
        private void ShowMismatchedPasswordErrorIfNecessary()
        {
            string message = Resources.EmptySpace;
            bool showErrorStyle = false;

            // The content mismatch message appears only when both lengths are equal and at least
            // one box is non-empty. Example: "abc" and "abd" give PasswordsDoNotMatch, while "abc"
            // and "ab" fall through to the length check below.
            if (txtVerifyPassword.PasswordLength == txtPassword.PasswordLength && !DoPasswordsMatch && !BothPasswordsEmpty)
            {
                showErrorStyle = true;
                message = Resources.PasswordsDoNotMatch;
            }

            if (showErrorStyle)
            {
                lblDoNotMatch.ApplyErrorStyle();
            }
            else if (!IsEitherPasswordEmpty && (txtVerifyPassword.PasswordLength != txtPassword.PasswordLength))
            {
                message = Resources.PasswordsNotTheSameLength;
                lblDoNotMatch.ApplyErrorStyle();
            }
            else
            {
                lblDoNotMatch.ApplyDefaultStyle();
            }
            
            // The text is reset to Resources.EmptySpace whenever neither error applies. The label
            // therefore never keeps a stale message.
            lblDoNotMatch.Text = message;
        }

        private void TxtUserNameSizeChanged(object sender, EventArgs e)
        {
            // Both password boxes always follow the user name box's size, so the three fields stay
            // the same width when the layout resizes them.
            txtPassword.Size = txtVerifyPassword.Size = txtUserName.Size;
        }

        /// <summary>
        /// Method to clear the error from the control once any text has been changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void TxtUserNameTextChanged(object sender, EventArgs e)
        {
            SetError(CredentialsControlError.None, string.Empty);
        }

        #endregion Private Methods
    }
}
