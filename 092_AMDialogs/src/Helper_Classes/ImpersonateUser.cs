/*
 * Logs a user on with a domain, name and password, then runs the calling thread as that user until
 * the object is disposed. Impersonate obtains a logon token through the Win32 LogonUser call,
 * wraps it in a WindowsIdentity and starts impersonation, reporting any failure as false rather
 * than throwing. Dispose releases the identity and the token and then ends impersonation. The
 * token handle and impersonation context are static, so they are shared by every instance, and the
 * last successful Impersonate call decides what any instance's Dispose closes and undoes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security.Principal;

namespace AM.Dialogs.Helper_Classes
{
    public class ImpersonateUser : IDisposable
    {
        /// <summary>
        /// Static, so one token slot is shared by all instances; Impersonate overwrites it on each
        /// call.
        /// </summary>
        private static IntPtr tokenHandle = new IntPtr(0);
        private static WindowsImpersonationContext impersonatedUser;
        private WindowsIdentity _NewId;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool CloseHandle(IntPtr handle);

        [DllImport("advapi32.DLL", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
            int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members

        public WindowsIdentity NewId
        {
            get => _NewId;
            set => _NewId = value;
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public bool Impersonate(string domainName, string userName, string password)
        {
            try
            {
                // Cleared before the logon so that a failed call leaves zero here, which Dispose
                // treats as having no handle to close.
                tokenHandle = IntPtr.Zero;
                const int LOGON32_LOGON_INTERACTIVE = 2;
                const int LOGON32_PROVIDER_DEFAULT = 0;

                // Logon type 2 asks for an interactive logon with the default provider. On failure
                // the Win32 error code is wrapped in an exception, which the catch below turns
                // into a false result.
                if( LogonUser(userName, domainName, password, LOGON32_LOGON_INTERACTIVE,
                        LOGON32_PROVIDER_DEFAULT, ref tokenHandle) == false )
                    throw new Win32Exception(Marshal.GetLastWin32Error());

                // The identity is built from the token, and impersonation begins on the calling
                // thread; the context is kept so Dispose can undo it.
                _NewId = new WindowsIdentity(tokenHandle);
                impersonatedUser = _NewId.Impersonate();

                return true;
            }
            catch( Exception )
            {
                // Any failure returns false, whether it is a rejected logon or an error while
                // creating the identity or starting impersonation.
                return false;
            }
        }

        /// <summary>
        /// The identity is disposed only on an explicit Dispose call. The token handle is closed
        /// and impersonation undone in either case, with the handle closed before Undo runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if( disposing )
            {
                if( _NewId != null )
                    _NewId.Dispose();
            }

            if( tokenHandle != IntPtr.Zero )
                CloseHandle(tokenHandle);
            impersonatedUser?.Undo();
        }
    }
}
