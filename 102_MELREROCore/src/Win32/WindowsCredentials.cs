namespace MELRERO.Core.Win32 {
    using System;
    using MELRERO.Core.Security;

    /// <summary>
    /// A Windows user name split into user and domain, with its password. A DOMAIN\user name
    /// is split; any other form (user, user@domain) is kept whole with an empty domain.
    /// </summary>
    public sealed class WindowsCredentials {
        private readonly String _userName;
        private readonly String _domain;
        private readonly SecureData _password;

        /// <summary>Creates the credentials from an account name and password.</summary>
        public WindowsCredentials(String accountName, SecureData password) {
            Argument.NotNullOrEmpty(accountName, "accountName");
            Argument.NotNull(password, "password");

            Int32 separator = accountName.IndexOfAny(new[] { '\\', '/' });
            if (separator >= 0) {
                _domain = accountName.Substring(0, separator);
                _userName = accountName.Substring(separator + 1);
            }
            else {
                _domain = String.Empty;
                _userName = accountName;
            }

            _password = password;
        }

        /// <summary>Gets the user name without domain.</summary>
        public String UserName {
            get { return _userName; }
        }

        /// <summary>Gets the domain, empty when the name had none.</summary>
        public String Domain {
            get { return _domain; }
        }

        /// <summary>Gets the password.</summary>
        public SecureData Password {
            get { return _password; }
        }
    }
}
