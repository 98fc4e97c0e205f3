/*
 * Mounts a virtual machine through native calls and answers queries on the mounted machine. It can
 * mount either from an inventory path plus disk paths on a server, or from a configuration file
 * path. Each static Mount builds an instance and lets MountInternal fill the handle through an out
 * parameter. If mounting fails, Mount disposes the instance and rethrows. The configuration-file
 * route impersonates the given user for the instance's whole lifetime, while the server route
 * hands the credential to the native call instead. Dispose releases the handle first, then ends
 * impersonation and frees the identity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;

namespace MELRERO.Virtual.Interop
{
    public sealed class MountedVirtualMachine : IDisposable
    {
        /// <summary>
        /// Kept open after the constructor so impersonation on the calling thread lasts until
        /// Dispose, covering the mount and any later queries on that thread.
        /// </summary>
        private WindowsImpersonationContext _context;
        private SafeVirtualMachineHandle _handle;
        private WindowsIdentity _identity;

        private MountedVirtualMachine()
        {
        }

        private MountedVirtualMachine(Credential credential)
        {
            // A null credential leaves the thread's current identity in place; only the
            // configuration-file Mount can pass null here.
            if (credential == null)
                return;

            _identity = NetworkCredentials.GetWindowsIdentityForUser(credential);
            _context = _identity.Impersonate();
        }

        public SafeVirtualMachineHandle Handle
        {
            get { return _handle; }
        }

        /// <summary>
        /// Builds a map keyed by each native entry's first character, with the rest of the entry as
        /// the value; for example, an entry "Cxyz" becomes 'C' -&gt; "xyz". An empty entry throws
        /// when indexed, and two entries sharing a first character make ToDictionary throw.
        /// </summary>
        public IReadOnlyDictionary<char, string> FindDriveMapping()
        {
            var win32Error = NativeMethods.GetVirtualMachineDriveMapping(
                _handle,
                out var driveMapping,
                out var driveMappingCount);

            // The native calls return zero on success, so any other value is treated as a Win32
            // error code.
            if (win32Error != 0)
                throw new Win32Exception(win32Error);

            // Disposing the handle frees the native buffer once the strings have been read out of
            // it.
            using (driveMapping)
            {
                var array = driveMapping.ToStringArrayUnicode((int) driveMappingCount);
                return array.ToDictionary(d => d[0], d => d.Substring(1));
            }
        }

        public string FindSystemPath()
        {
            var win32Error = NativeMethods.GetVirtualMachineSystemPath(_handle, out var result);

            if (win32Error != 0)
                throw new Win32Exception(win32Error);

            using (result)
            {
                return result.ToStringUnicode();
            }
        }

        public static MountedVirtualMachine Mount(
            string serverName,
            byte[] thumbprint,
            string inventoryPath,
            IReadOnlyCollection<string> vmdkPaths,
            Credential credential)
        {
            // Unlike the other overload, a credential is required here, because it is passed to
            // the native call rather than used for impersonation.
            Argument.NotNullOrEmpty(serverName, nameof(serverName));
            Argument.NotNull(thumbprint, nameof(thumbprint));
            Argument.NotNullOrEmpty(inventoryPath, nameof(inventoryPath));
            Argument.NotNullOrEmpty(vmdkPaths, nameof(vmdkPaths));
            Argument.NotNull(credential, nameof(credential));

            // Uses the constructor that does not impersonate.
            var virtualMachine = new MountedVirtualMachine();

            try
            {
                var win32Error = virtualMachine.MountInternal(serverName, thumbprint, inventoryPath, vmdkPaths,
                    credential);
                if (win32Error != 0)
                    throw new VirtualMachineMountException(win32Error);
            }
            catch (Exception)
            {
                // Any failure, including a nonzero native result, disposes the partial instance so
                // that a handle set alongside an error is still released. Plain throw keeps the
                // original stack.
                virtualMachine.Dispose();
                throw;
            }

            return virtualMachine;
        }

        public static MountedVirtualMachine Mount(string vmxPath, Credential credential)
        {
            Argument.NotNullOrEmpty(vmxPath, nameof(vmxPath));

            // Impersonation starts here, before mounting, and the catch below undoes it through
            // Dispose if mounting fails.
            var virtualMachine = new MountedVirtualMachine(credential);

            try
            {
                var win32Error = virtualMachine.MountInternal(vmxPath, credential);
                if (win32Error != 0)
                    throw new VirtualMachineMountException(win32Error);
            }
            catch (Exception)
            {
                virtualMachine.Dispose();
                throw;
            }

            return virtualMachine;
        }

        public void Dispose()
        {
            // The handle is released first so the unmount runs while impersonation is still
            // active, under the identity used for mounting. Nulling each field lets Dispose run
            // again harmlessly.
            if (_handle != null)
            {
                _handle.Dispose();
                _handle = null;
            }

            if (_context != null)
            {
                _context.Dispose();
                _context = null;
            }

            if (_identity != null)
            {
                _identity.Dispose();
                _identity = null;
            }
        }

        private int MountInternal(
            string serverName,
            byte[] thumbprint,
            string inventoryPath,
            IReadOnlyCollection<string> vmdkPaths,
            Credential credential)
        {
            var password = credential.Password.ToByteArray();

            // Counts and lengths go to the native side as pointer-sized UIntPtr values, and the
            // disk path collection is copied into an array for marshaling.
            return NativeMethods.MountVirtualMachine(
                inventoryPath,
                vmdkPaths.ToArray(),
                (UIntPtr) (ulong) vmdkPaths.Count,
                serverName,
                thumbprint,
                (UIntPtr) (ulong) thumbprint.Length,
                credential.UserName,
                password,
                (UIntPtr) (ulong) password.Length,
                out _handle);
        }

        private int MountInternal(string vmxPath, Credential credential)
        {
            string userName = null;
            byte[] password = null;

            if (credential != null)
            {
                userName = credential.UserName;
                password = credential.Password.ToByteArray();
            }

            // With no credential, the user name and password are null and the password length is
            // zero.
            return NativeMethods.MountWorkstationVirtualMachine(
                vmxPath,
                userName,
                password,
                password == null ? UIntPtr.Zero : (UIntPtr) (ulong) password.Length,
                out _handle);
        }
    }
}
