namespace MELRERO.Core.Win32 {
    using System;
    using System.Security.Principal;
    using MELRERO.Core.Security;

    /// <summary>
    /// Runs code with other credentials for outgoing network connections (a new-credentials
    /// logon): local access stays the caller's own. A null credential runs the code as is.
    /// </summary>
    public static class NetworkCredentials {

        /// <summary>Runs the action with the credential's network identity.</summary>
        public static void RunAs(Credential credential, Action action) {
            Argument.NotNull(action, "action");

            if (credential == null) {
                action();
                return;
            }

            using (WindowsIdentity identity = GetWindowsIdentityForUser(credential)) {
                WindowsIdentity.RunImpersonated(identity.AccessToken, action);
            }
        }

        /// <summary>Runs the function with the credential's network identity and returns its result.</summary>
        public static T RunAs<T>(Credential credential, Func<T> func) {
            Argument.NotNull(func, "func");

            if (credential == null) {
                return func();
            }

            using (WindowsIdentity identity = GetWindowsIdentityForUser(credential)) {
                return WindowsIdentity.RunImpersonated(identity.AccessToken, func);
            }
        }

        /// <summary>Returns the network identity for the credential; the caller disposes it.</summary>
        public static WindowsIdentity GetWindowsIdentityForUser(Credential credential) {
            Argument.NotNull(credential, "credential");
            return GetWindowsIdentityForUser(credential.UserName, credential.Password);
        }

        /// <summary>Returns the network identity for the user and password; the caller disposes it.</summary>
        public static WindowsIdentity GetWindowsIdentityForUser(String userName, SecureData password) {
            Argument.NotNullOrEmpty(userName, "userName");
            Argument.NotNull(password, "password");

            WindowsAccount account = WindowsAccount.Parse(userName);

            // A user@domain name goes to LogonUser whole, with no domain.
            Boolean principalName = userName.IndexOf('@') >= 0 && userName.IndexOfAny(new[] { '\\', '/' }) < 0;
            return principalName
                ? userName.LogOnUser(null, password, LogOnType.NewCredentials)
                : account.UserName.LogOnUser(account.Domain ?? ".", password, LogOnType.NewCredentials);
        }
    }
}
