using System;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.UI.Controllers.Credentials
{
    /// <summary>
    /// Holds the state when updating a <see cref="UserCredential"/> while using the <see cref="CredentialViewModel"/>.
    /// </summary>
    public sealed class CredentialInputState
    {
        #region Fields

        /// <summary>
        /// Null when constructed without a credential; HasExistingCredential and Uid depend on
        /// this.
        /// </summary>
        readonly EnvelopedCmsUserCredential _credential;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new instance of <see cref="CredentialInputState"/>.
        /// </summary>
        public CredentialInputState()
        {
            // Every other constructor chains here, so these defaults apply to all of them.
            _accessibleCredentialsOnly = true;
            _allowCredentialNameToChange = true;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="CredentialInputState"/>.
        /// </summary>
        /// <param name="userName">The name of the prefilled user.</param>
        public CredentialInputState(string userName)
            : this()
        {
            _userName = userName;
            // Set only for a new credential by user name; constructors that edit an existing
            // credential leave it false.
            _forcePasswordChange = true; // New credentials should have a password set on them.
        }

        /// <summary>
        /// Constructs a new instance of <see cref="CredentialInputState"/>.
        /// </summary>
        /// <param name="credential">The <see cref="UserCredential"/> to edit.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="credential"/> is <value>null</value>.</exception>
        public CredentialInputState(UserCredential credential)
            : this()
        {
            // Dereferenced next, so the check must come first.
            Argument.NotNull(credential, nameof(credential));
            _credential = credential.EnvelopedCmsUserCredential;
            // User name and credential name are copied once, so later edits to these fields do not
            // change the wrapped credential.
            _userName = _credential.Credential.UserName;
            _credentialName = _credential.Name;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="CredentialInputState"/>.
        /// </summary>
        /// <param name="credential">The <see cref="EnvelopedCmsUserCredential"/> to edit.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="credential"/> is <value>null</value>.</exception>
        public CredentialInputState(EnvelopedCmsUserCredential credential)
            : this()
        {
            Argument.NotNull(credential, nameof(credential));
            _credential = credential;
            _userName = _credential.Credential.UserName;
            _credentialName = _credential.Name;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="CredentialInputState"/>.
        /// </summary>
        /// <param name="credentialItem">The <see cref="EnvelopedCmsUserCredentialItem"/> to edit.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="credentialItem"/> is <value>null</value>.</exception>
        public CredentialInputState(EnvelopedCmsUserCredentialItem credentialItem)
            : this(credentialItem?.UserCredential)
        {
            // Runs after the chained constructor, which already throws for a null user credential,
            // so a null item fails there with the parameter name "credential".
            Argument.NotNull(credentialItem, nameof(credentialItem));
        }

        #endregion

        #region Properties

        bool _accessibleCredentialsOnly;

        /// <summary>
        /// Gets whether only credentials accessible to the current user should be returned.
        /// Defaults to <value>true</value>.
        /// </summary>
        public bool AccessibleCredentialsOnly { get => _accessibleCredentialsOnly; set => _accessibleCredentialsOnly = value; }

        bool _allowCredentialNameToChange;

        /// <summary>
        /// Gets whether the credential name can be changed.
        /// Defaults to <value>true</value>.
        /// </summary>
        public bool AllowCredentialNameToChange { get => _allowCredentialNameToChange; set => _allowCredentialNameToChange = value; }

        string _caption;

        /// <summary>
        /// Gets or sets the caption to use when displaying the dialog.
        /// </summary>
        public string Caption { get => _caption; set => _caption = value; }

        /// <summary>
        /// Gets the credential being edited.
        /// </summary>
        public EnvelopedCmsUserCredential Credential => _credential;

        string _credentialName;

        /// <summary>
        /// Gets or sets the name of the credential to edit or create.
        /// </summary>
        public string CredentialName { get => _credentialName; set => _credentialName = value; }

        bool _forcePasswordChange;

        /// <summary>
        /// Gets whether the password needs to be set or changed.
        /// </summary>
        public bool ForcePasswordChange { get => _forcePasswordChange; set => _forcePasswordChange = value; }

        bool _forceShareWithService;

        /// <summary>
        /// Gets or sets whether the user should be forced to share the credential with the service.
        /// </summary>
        public bool ForceShareWithService { get => _forceShareWithService; set => _forceShareWithService = value; }

        bool _forceUserNameReadOnly;

        /// <summary>
        /// Gets or sets whethe the user name silder should be forced to read-only.
        /// Defaults to <value>false</value>.
        /// </summary>
        public bool ForceUserNameReadOnly { get => _forceUserNameReadOnly; set => _forceUserNameReadOnly = value; }

        /// <summary>
        /// Null means derived from whether a credential was supplied; once set, the explicit value
        /// overrides that.
        /// </summary>
        bool? _hasExistingCredential;

        /// <summary>
        /// Gets or sets whether an existing credential was passed.
        /// </summary>
        public bool HasExistingCredential { get => _hasExistingCredential ?? (_credential != null); set => _hasExistingCredential = value; }

        string _text;

        /// <summary>
        /// Gets or sets the descriptive text to use when displaying the dialog.
        /// </summary>
        public string Text { get => _text; set => _text = value; }

        /// <summary>
        /// Gets the unique ID of the current credential.
        /// </summary>
        public Guid Uid => _credential?.Uid ?? Guid.Empty;

        string _userName;

        /// <summary>
        /// Gets or sets the prefilled user name to use.
        /// </summary>
        public string UserName { get => _userName; set => _userName = value; }

        #endregion
    }
}
