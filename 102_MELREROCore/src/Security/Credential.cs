namespace MELRERO.Core.Security {
    using System;

    /// <summary>
    /// A user name (any Windows form: user, DOMAIN\user, user@domain) with its password held as
    /// <see cref="SecureData"/>.
    /// </summary>
    [Serializable]
    public sealed class Credential {
        private readonly String _userName;
        private readonly SecureData _password;

        /// <summary>Creates a credential; neither the user name nor the password may be null.</summary>
        public Credential(String userName, SecureData password) {
            Argument.NotNull(userName, "userName");
            Argument.NotNull(password, "password");
            _userName = userName;
            _password = password;
        }

        /// <summary>Gets the user name as given.</summary>
        public String UserName {
            get { return _userName; }
        }

        /// <summary>Gets the password.</summary>
        public SecureData Password {
            get { return _password; }
        }

        /// <summary>Returns the user name, never the password.</summary>
        public override String ToString() {
            return _userName;
        }
    }
}
