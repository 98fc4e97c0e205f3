namespace AM.Dialogs.Wizards
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security.Principal;

    /// <summary>
    /// Enables privileges on the current process token while in use (restoring the previous state
    /// on Dispose) and reads the owner of a process.
    /// </summary>
    internal sealed class WindowsSecurityInterop : IDisposable
    {
        private const uint TOKEN_ADJUST_PRIVILEGES = 0x0020;
        private const uint TOKEN_QUERY = 0x0008;
        private const uint SE_PRIVILEGE_ENABLED = 0x00000002;

        private readonly List<string> changedPrivileges = new List<string>();
        private bool enabledState;

        [StructLayout(LayoutKind.Sequential)]
        private struct LUID
        {
            public uint LowPart;
            public int HighPart;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct TOKEN_PRIVILEGES
        {
            public uint PrivilegeCount;
            public LUID Luid;
            public uint Attributes;
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LookupPrivilegeValue(string systemName, string name, out LUID luid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAll, ref TOKEN_PRIVILEGES newState, uint bufferLength, IntPtr previousState, IntPtr returnLength);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>Enables (or disables) the named privileges on the current process token.</summary>
        public void ElevatePrivileges(bool enable, List<string> privileges)
        {
            if (privileges == null)
            {
                throw new ArgumentNullException("privileges");
            }

            foreach (string privilege in privileges)
            {
                if (SetPrivilege(privilege, enable) && !this.changedPrivileges.Contains(privilege))
                {
                    this.changedPrivileges.Add(privilege);
                }
            }

            this.enabledState = enable;
        }

        /// <summary>Gets the DOMAIN\user owning the process, or an empty string when it cannot be read.</summary>
        public static string GetProcessOwner(IntPtr processHandle)
        {
            IntPtr token = IntPtr.Zero;
            try
            {
                if (!OpenProcessToken(processHandle, TOKEN_QUERY, out token))
                {
                    return string.Empty;
                }

                using (var identity = new WindowsIdentity(token))
                {
                    return identity.Name;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                if (token != IntPtr.Zero)
                {
                    CloseHandle(token);
                }
            }
        }

        public void Dispose()
        {
            foreach (string privilege in this.changedPrivileges)
            {
                SetPrivilege(privilege, !this.enabledState);
            }

            this.changedPrivileges.Clear();
        }

        private static bool SetPrivilege(string privilege, bool enable)
        {
            IntPtr token = IntPtr.Zero;
            try
            {
                if (!OpenProcessToken(GetCurrentProcess(), TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, out token))
                {
                    return false;
                }

                LUID luid;
                if (!LookupPrivilegeValue(null, privilege, out luid))
                {
                    return false;
                }

                var state = new TOKEN_PRIVILEGES { PrivilegeCount = 1, Luid = luid, Attributes = enable ? SE_PRIVILEGE_ENABLED : 0 };
                return AdjustTokenPrivileges(token, false, ref state, 0, IntPtr.Zero, IntPtr.Zero) && Marshal.GetLastWin32Error() == 0;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
            finally
            {
                if (token != IntPtr.Zero)
                {
                    CloseHandle(token);
                }
            }
        }
    }
}
