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

        /// <summary>
        ///   Looks up a localized string similar to Name:.
        /// </summary>
        internal static string NameLabel {
            get {
                return ResourceManager.GetString("NameLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description:.
        /// </summary>
        internal static string DescriptionLabel {
            get {
                return ResourceManager.GetString("DescriptionLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save and scan now.
        /// </summary>
        internal static string SaveAndScanNow {
            get {
                return ResourceManager.GetString("SaveAndScanNow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must select a scan template..
        /// </summary>
        internal static string MustSelectScanTemplate {
            get {
                return ResourceManager.GetString("MustSelectScanTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open in PDF viewer.
        /// </summary>
        internal static string OpenInPdfViewer {
            get {
                return ResourceManager.GetString("OpenInPdfViewer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployment name:.
        /// </summary>
        internal static string DeploymentNameLabel {
            get {
                return ResourceManager.GetString("DeploymentNameLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Use the Distributed Resource Scheduler (DRS) to move running virtual machines off the host.
        /// </summary>
        internal static string UseDistributedResourceScheduling {
            get {
                return ResourceManager.GetString("UseDistributedResourceScheduling", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Also move powered-off virtual machines.
        /// </summary>
        internal static string MigratePoweredOffVirtualMachines {
            get {
                return ResourceManager.GetString("MigratePoweredOffVirtualMachines", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restore the virtual machines' power state when the deployment is done.
        /// </summary>
        internal static string RestoreVirtualMachinePowerState {
            get {
                return ResourceManager.GetString("RestoreVirtualMachinePowerState", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Virtual machines that cannot be moved:.
        /// </summary>
        internal static string VirtualMachinesThatCannotMove {
            get {
                return ResourceManager.GetString("VirtualMachinesThatCannotMove", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deploy to {0}: {1} bulletin(s); {2} virtual machine(s) on the host..
        /// </summary>
        internal static string HypervisorDeploymentReviewSummary_3 {
            get {
                return ResourceManager.GetString("HypervisorDeploymentReviewSummary_3", resourceCulture);
            }
        }

    }
}
