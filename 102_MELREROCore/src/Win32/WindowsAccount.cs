namespace MELRERO.Core.Win32 {
    using System;
    using System.Globalization;

    /// <summary>
    /// A Windows account name split into domain and user name. Accepted forms are
    /// DOMAIN\user, DOMAIN/user, user@domain and a bare user name (no domain); ".\user" names a
    /// local account and keeps "." as its domain.
    /// </summary>
    public sealed class WindowsAccount {
        private static readonly Char[] InvalidUserNameChars = { '"', '/', '\\', '[', ']', ':', ';', '|', '=', ',', '+', '*', '?', '<', '>' };
        private static readonly Char[] InvalidDomainChars = { '"', '/', '\\', ':', '*', '?', '<', '>', '|', '@' };

        private readonly String _domain;
        private readonly String _userName;

        private WindowsAccount(String domain, String userName) {
            _domain = domain;
            _userName = userName;
        }

        /// <summary>Gets the domain (or machine, or "."), null when the name had none.</summary>
        public String Domain {
            get { return _domain; }
        }

        /// <summary>Gets the user name without domain.</summary>
        public String UserName {
            get { return _userName; }
        }

        /// <summary>Parses an account name; throws <see cref="FormatException"/> when it is not one.</summary>
        public static WindowsAccount Parse(String accountName) {
            WindowsAccount account;
            if (!TryParse(accountName, out account)) {
                throw new FormatException(String.Format(CultureInfo.CurrentCulture, "'{0}' is not a valid Windows account name.", accountName));
            }

            return account;
        }

        /// <summary>Parses an account name; returns false when it is not one.</summary>
        public static Boolean TryParse(String accountName, out WindowsAccount account) {
            account = null;
            if (String.IsNullOrWhiteSpace(accountName)) {
                return false;
            }

            String value = accountName.Trim();
            String domain;
            String userName;
            Int32 separator = value.IndexOfAny(new[] { '\\', '/' });
            if (separator >= 0) {
                domain = value.Substring(0, separator);
                userName = value.Substring(separator + 1);
                if (userName.IndexOf('@') >= 0) {
                    return false;
                }
            }
            else {
                Int32 at = value.LastIndexOf('@');
                if (at >= 0) {
                    userName = value.Substring(0, at);
                    domain = value.Substring(at + 1);
                    if (userName.IndexOf('@') >= 0) {
                        return false;
                    }
                }
                else {
                    userName = value;
                    domain = null;
                }
            }

            if (userName.Length == 0 || userName.IndexOfAny(InvalidUserNameChars) >= 0) {
                return false;
            }

            if (domain != null && (domain.Length == 0 || domain.IndexOfAny(InvalidDomainChars) >= 0)) {
                return false;
            }

            account = new WindowsAccount(domain, userName);
            return true;
        }

        /// <summary>Returns whether the name parses as an account name.</summary>
        public static Boolean IsValidAccountFormat(String accountName) {
            WindowsAccount account;
            return TryParse(accountName, out account);
        }

        /// <summary>Returns the account name in the given form.</summary>
        public String FormatAccountName(AccountFormat format = AccountFormat.Default) {
            if (String.IsNullOrEmpty(_domain)) {
                return _userName;
            }

            switch (format) {
                case AccountFormat.UserNameAndDomain:
                    return _userName + "@" + _domain;
                case AccountFormat.Default:
                    return _domain + "\\" + _userName;
                default:
                    throw new ArgumentOutOfRangeException("format");
            }
        }

        /// <summary>Returns the account in the default form (DOMAIN\user).</summary>
        public override String ToString() {
            return FormatAccountName(AccountFormat.Default);
        }
    }
}
