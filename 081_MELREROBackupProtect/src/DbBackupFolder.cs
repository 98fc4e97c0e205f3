/*
 * Provides a temporary folder that both the current user and the SQL Server service account can
 * fully control. Create makes a randomly named folder under the temp path, adds the two access
 * rules, and hands the folder to the returned instance. Dispose removes the folder and everything
 * in it. A failure while granting permissions deletes the folder before the exception propagates,
 * and deletion problems are only logged.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using MELRERO.Core;
using MELRERO.Core.Win32;

namespace MELRERO.Backup.Protect
{
#pragma warning disable CS1591 // Internal class.
    internal sealed class DbBackupFolder : IDisposable
    {
        /// <summary>
        /// Absolute path of the folder this instance owns and deletes on Dispose.
        /// </summary>
        private readonly string _path;

        private DbBackupFolder(string folderPath)
        {
            _path = folderPath;
        }

        internal string FolderPath => _path;

        /// <summary>
        /// Dispose may be called more than once; after the first call SafeDelete finds no folder
        /// and returns.
        /// </summary>
        public void Dispose()
        {
            SafeDelete(_path);
        }

        internal static DbBackupFolder Create(string sqlServiceName)
        {
            // The folder name comes from GetRandomFileName, so each call gets a separate folder
            // under the temp path.
            var backupFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            _ = Directory.CreateDirectory(backupFolder);
            try
            {
                ApplyRequiredFolderPermissions(sqlServiceName, backupFolder);

                return new DbBackupFolder(backupFolder);
            }
            catch (Exception)
            {
                // If anything fails, no folder is left behind, and the bare throw rethrows the
                // original exception with its stack trace.
                SafeDelete(backupFolder);
                throw;
            }
        }

        /// <summary>
        /// Reads the folder's current ACL, adds two allow rules that subfolders and files inherit,
        /// and writes the ACL back in a single SetAccessControl call; existing rules are kept.
        /// </summary>
        private static void ApplyRequiredFolderPermissions(string serviceName, string backupFolder)
        {
            var folderSecurity = Directory.GetAccessControl(backupFolder);

            // grant Full Control to console operator
            var operatorUserSid = EnvironmentExtensions.GetUserSid();
            var allOperator = new FileSystemAccessRule(
                operatorUserSid,
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow);
            folderSecurity.AddAccessRule(allOperator);

            // grant Full Control to DB service account
            var accountSid = IdentifyServiceAccount(serviceName);
            var allAccountSid = new FileSystemAccessRule(
                accountSid,
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow);
            folderSecurity.AddAccessRule(allAccountSid);

            Directory.SetAccessControl(backupFolder, folderSecurity);
        }

        /// <summary>
        /// Resolves the account a service runs as to a SID. "LocalSystem" maps directly. An account
        /// whose parsed domain is "." is reduced to its user name before NTAccount translation, and
        /// names that cannot be parsed are translated as they are. Any translation failure that
        /// derives from SystemException falls back to the LocalSystem SID.
        /// </summary>
        private static SecurityIdentifier IdentifyServiceAccount(string serviceName)
        {
            string dbServiceUser;
            using (var dbService = new ServiceController(serviceName))
            {
                dbServiceUser = dbService.UserName();
            }

            if (string.Equals(dbServiceUser, "LocalSystem", StringComparison.OrdinalIgnoreCase))
            {
                return new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
            }

            if (WindowsAccount.TryParse(dbServiceUser, out var windowsAccount))
            {
                if (string.Equals(windowsAccount.Domain, ".", StringComparison.Ordinal))
                {
                    dbServiceUser = windowsAccount.UserName;
                }
            }
            else
            {
                Trace.Out().Warning("Cannot parse account '{0}', proceeding to SID translation.", dbServiceUser);
            }

            try
            {
                var serviceAccount = new NTAccount(dbServiceUser);
                return (SecurityIdentifier)serviceAccount.Translate(typeof(SecurityIdentifier));
            }
            catch (IdentityNotMappedException nex)
            {
                Trace.Out().Warning("Could not map account '{0}' to SID, assuming 'LocalSystem': {1}", serviceName, nex);
                return new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
            }
            catch (SystemException ex)
            {
                Trace.Out().Warning("Could not map account '{0}' to SID, assuming 'LocalSystem': {1}", serviceName, ex);
                return new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
            }
        }

        /// <summary>
        /// Best-effort delete: a missing folder is a no-op, and IO and access errors are logged;
        /// any other exception propagates.
        /// </summary>
        private static void SafeDelete(string folderPath)
        {
            if (!Directory.Exists(folderPath)) return;

            try
            {
                Directory.Delete(folderPath, recursive: true);
            }
            catch (IOException ex)
            {
                Trace.Out().Warning("Failed to delete '{0}': {1}", folderPath, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.Out().Warning("Failed to delete '{0}': {1}", folderPath, ex);
            }
        }
    }
}
