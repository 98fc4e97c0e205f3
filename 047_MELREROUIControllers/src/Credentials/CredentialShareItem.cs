using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace MELRERO.UI.Controllers.Credentials
{
    /// <summary>
    /// Displays a credential being shared.
    /// </summary>
    public sealed class CredentialShareItem : IKeyedType<string>, INotifyPropertyChanged
    {
        readonly string _subjectKeyIdentifier;
        readonly string _userName;
        bool _isShared;

        /// <summary>
        /// Both strings must be non-empty because the subject key identifier is the collection key.
        /// </summary>
        CredentialShareItem(string userName, bool isShared, string subjectKeyIdentifier)
        {
            Argument.NotNullOrEmpty(userName, nameof(userName));
            Argument.NotNullOrEmpty(subjectKeyIdentifier, nameof(subjectKeyIdentifier));

            _userName = userName;
            _isShared = isShared;
            _subjectKeyIdentifier = subjectKeyIdentifier;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="CredentialShareItem"/>.
        /// </summary>
        /// <param name="isShared">Whether it is shared.</param>
        /// <param name="credential">The adapter to clone.</param>
        public CredentialShareItem(CredentialUserAdapter credential, bool isShared)
            : this(credential?.AccountName, isShared, credential?.User.SubjectKeyIdentifier)
        { }

        /// <summary>
        /// Gets whether it is shared.
        /// </summary>
        public bool IsShared
        {
            get => _isShared;
            set
            {
                // Raises the event even when the value is unchanged.
                _isShared = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the subject key identifier.
        /// </summary>
        public string SubjectKeyIdentifier => _subjectKeyIdentifier;

        /// <summary>
        /// Gets the username.
        /// </summary>
        public string UserName => _userName;

        #region IKeyedType

        /// <summary>
        /// Gets a unique identifier to identify this instance in collections.
        /// </summary>
        /// <returns>A unique identifier to identify this instance in collections.</returns>
        public string UniqueId => _subjectKeyIdentifier;

        #endregion
        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setter raises IsShared
        /// without naming it.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        #endregion
    }
}
