namespace MELRERO.Protect.Forms {
    internal partial class FormResources {

        /// <summary>
        ///   Looks up a localized string similar to PowerShell remoting port:.
        /// </summary>
        internal static string PowerShellRemotingPort {
            get {
                return ResourceManager.GetString("PowerShellRemotingPort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Use SSL for PowerShell remoting.
        /// </summary>
        internal static string PowerShellRemotingUseSsl {
            get {
                return ResourceManager.GetString("PowerShellRemotingUseSsl", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warn when a deployment is scheduled.
        /// </summary>
        internal static string WarnScheduledDeployment {
            get {
                return ResourceManager.GetString("WarnScheduledDeployment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warn when more than one console syncs agent policies.
        /// </summary>
        internal static string WarnMultipleConsolePolicySync {
            get {
                return ResourceManager.GetString("WarnMultipleConsolePolicySync", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warn before opening more than six browser windows.
        /// </summary>
        internal static string WarnBrowserOpen {
            get {
                return ResourceManager.GetString("WarnBrowserOpen", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Show the download size prompt.
        /// </summary>
        internal static string WarnDownloadFileSize {
            get {
                return ResourceManager.GetString("WarnDownloadFileSize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Keep at most this many snapshots:.
        /// </summary>
        internal static string MaximumSnapshotsToKeep {
            get {
                return ResourceManager.GetString("MaximumSnapshotsToKeep", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete snapshots older than this many days:.
        /// </summary>
        internal static string MaximumSnapshotAgeInDays {
            get {
                return ResourceManager.GetString("MaximumSnapshotAgeInDays", resourceCulture);
            }
        }

    }
}
