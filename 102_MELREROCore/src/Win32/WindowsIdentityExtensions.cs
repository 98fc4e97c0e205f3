namespace MELRERO.Core.Win32 {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Principal;
    using Microsoft.Win32.SafeHandles;
    using MELRERO.Core.Security;

    /// <summary>
    /// Logon and token helpers over <see cref="WindowsIdentity"/>.
    /// </summary>
    public static class WindowsIdentityExtensions {

        /// <summary>
        /// Logs the user on with the given logon type and returns the identity; the caller
        /// disposes it. Throws <see cref="Win32Exception"/> when the logon fails.
        /// </summary>
        public static WindowsIdentity LogOnUser(this String userName, String domain, SecureData password, LogOnType logOnType) {
            Argument.NotNullOrEmpty(userName, "userName");
            Argument.NotNull(password, "password");

            Int32 provider = logOnType == LogOnType.NewCredentials ? NativeMethods.LOGON32_PROVIDER_WINNT50 : NativeMethods.LOGON32_PROVIDER_DEFAULT;
            using (SecureString secure = password.FromSecureData()) {
                IntPtr plain = IntPtr.Zero;
                try {
                    plain = Marshal.SecureStringToGlobalAllocUnicode(secure);
                    SafeAccessTokenHandle token;
                    if (!NativeMethods.LogonUser(userName, domain, plain, (Int32)logOnType, provider, out token)) {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }

                    using (token) {
                        return new WindowsIdentity(token.DangerousGetHandle());
                    }
                }
                finally {
                    if (plain != IntPtr.Zero) {
                        Marshal.ZeroFreeGlobalAllocUnicode(plain);
                    }
                }
            }
        }

        /// <summary>Runs the action impersonating the identity.</summary>
        public static void RunAs(this WindowsIdentity identity, Action action) {
            WindowsIdentity.RunImpersonated(identity.AccessToken, action);
        }

        /// <summary>Runs the function impersonating the identity and returns its result.</summary>
        public static T RunAs<T>(this WindowsIdentity identity, Func<T> func) {
            return WindowsIdentity.RunImpersonated(identity.AccessToken, func);
        }

        /// <summary>Returns a new identity over a primary token duplicated from the identity's token.</summary>
        public static WindowsIdentity CreatePrimary(this WindowsIdentity identity) {
            Argument.NotNull(identity, "identity");

            SafeAccessTokenHandle primary;
            if (!NativeMethods.DuplicateTokenEx(identity.Token, NativeMethods.MAXIMUM_ALLOWED, IntPtr.Zero, NativeMethods.SecurityImpersonation, NativeMethods.TokenPrimary, out primary)) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            using (primary) {
                return new WindowsIdentity(primary.DangerousGetHandle());
            }
        }

        /// <summary>Returns the terminal services session id of the identity's token.</summary>
        public static Int32 GetSessionId(this WindowsIdentity identity) {
            Argument.NotNull(identity, "identity");

            Int32 sessionId;
            Int32 length;
            if (!NativeMethods.GetTokenInformation(identity.Token, NativeMethods.TokenSessionId, out sessionId, sizeof(Int32), out length)) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return sessionId;
        }

        /// <summary>Sets the session id of the identity's token (needs the TCB privilege).</summary>
        public static void SetSessionId(this WindowsIdentity identity, Int32 sessionId) {
            Argument.NotNull(identity, "identity");

            if (!NativeMethods.SetTokenInformation(identity.Token, NativeMethods.TokenSessionId, ref sessionId, sizeof(Int32))) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }
    }
}
