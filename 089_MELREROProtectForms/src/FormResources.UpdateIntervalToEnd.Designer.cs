namespace MELRERO.Protect.Forms {
    internal partial class FormResources {

        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        internal static string UpdateIntervalLow {
            get {
                return ResourceManager.GetString("UpdateIntervalLow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Medium.
        /// </summary>
        internal static string UpdateIntervalMedium {
            get {
                return ResourceManager.GetString("UpdateIntervalMedium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Super Fast.
        /// </summary>
        internal static string UpdateIntervalSuperFast {
            get {
                return ResourceManager.GetString("UpdateIntervalSuperFast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update listening agents.
        /// </summary>
        internal static string UpdateListeningAgents {
            get {
                return ResourceManager.GetString("UpdateListeningAgents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating patch data.
        /// </summary>
        internal static string UpdatePatchData {
            get {
                return ResourceManager.GetString("UpdatePatchData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updates.
        /// </summary>
        internal static string Updates {
            get {
                return ResourceManager.GetString("Updates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating....
        /// </summary>
        internal static string UpdatingDots {
            get {
                return ResourceManager.GetString("UpdatingDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This action will cancel currently running operation, but any changes made are preserved.
        ///Are you sure you want to update?.
        /// </summary>
        internal static string UpdatingWillForceClose_2 {
            get {
                return ResourceManager.GetString("UpdatingWillForceClose_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade.
        /// </summary>
        internal static string Upgrade {
            get {
                return ResourceManager.GetString("Upgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Scheduler.
        /// </summary>
        internal static string UpgradeScheduler {
            get {
                return ResourceManager.GetString("UpgradeScheduler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The scheduler must be upgraded before you can continue.  Would you like to upgrade now?.
        /// </summary>
        internal static string UpgradeSchedulerNow {
            get {
                return ResourceManager.GetString("UpgradeSchedulerNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrading the Scheduler.
        /// </summary>
        internal static string UpgradingTheScheduler {
            get {
                return ResourceManager.GetString("UpgradingTheScheduler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The XML data for your usage has been successfully copied to your clipboard for copying. You may now paste this data into an email for sending to Support. &lt;br/&gt;.
        /// </summary>
        internal static string UsageSuccessfullyCopied {
            get {
                return ResourceManager.GetString("UsageSuccessfullyCopied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Current.
        /// </summary>
        internal static string UseCurrent {
            get {
                return ResourceManager.GetString("UseCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Latest.
        /// </summary>
        internal static string UseLatest {
            get {
                return ResourceManager.GetString("UseLatest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User &apos;{0}&apos; already exists in the data source!.
        /// </summary>
        internal static string User_X_AlreadyExists {
            get {
                return ResourceManager.GetString("User_X_AlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All the user perform administrative functions on the configured Secure Track server. User credentials are validated against these role groups and users non included based on group configuration will not be able to perform operations. Select one or all user groups based on your security policy..
        /// </summary>
        internal static string UserCredentialRecertificationWarning {
            get {
                return ResourceManager.GetString("UserCredentialRecertificationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a username that is valid for the specified domain. For example, please use &apos;username&apos; rather than &apos;&lt;domain&gt;username&apos;.
        ///
        ///The username you enter must be for an account linked to [Manager] for you to have access this [Protect] device..
        /// </summary>
        internal static string UserNameNotValidForDomain {
            get {
                return ResourceManager.GetString("UserNameNotValidForDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You may also directly enter username as domain\username or username@domainFQDN. Please note that the username cannot contain an @ symbol when determining which domain to query for the user. Example: &apos;username@domain.company.local&apos; is not valid..
        /// </summary>
        internal static string UsernamePrefix_1 {
            get {
                return ResourceManager.GetString("UsernamePrefix_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validating configuration....
        /// </summary>
        internal static string ValidatingConfigurationDots {
            get {
                return ResourceManager.GetString("ValidatingConfigurationDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validating credentials....
        /// </summary>
        internal static string ValidatingCredentials {
            get {
                return ResourceManager.GetString("ValidatingCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to vCenter &apos;{0}&apos;  has been removed from your vCenter Server list..
        /// </summary>
        internal static string VCenterRemoved_1 {
            get {
                return ResourceManager.GetString("VCenterRemoved_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to vCenter Server.
        /// </summary>
        internal static string VCenterServer {
            get {
                return ResourceManager.GetString("VCenterServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to vCenter Servers.
        /// </summary>
        internal static string VCenterServers {
            get {
                return ResourceManager.GetString("VCenterServers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;{0}&apos; has been used &apos;{1}&apos; time(s). Prev version &apos;{2}&apos; cannot be deleted..
        /// </summary>
        internal static string VersionPrevUsedInPolicy_3 {
            get {
                return ResourceManager.GetString("VersionPrevUsedInPolicy_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;{0}&apos; has been used &apos;{1}&apos; time(s). &apos;{2}&apos; cannot be deleted..
        /// </summary>
        internal static string VersionUsedInPolicy_3 {
            get {
                return ResourceManager.GetString("VersionUsedInPolicy_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Charts.
        /// </summary>
        internal static string ViewCharts {
            get {
                return ResourceManager.GetString("ViewCharts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Errors.
        /// </summary>
        internal static string ViewErrors {
            get {
                return ResourceManager.GetString("ViewErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Machine Errors.
        /// </summary>
        internal static string ViewMachineErrors {
            get {
                return ResourceManager.GetString("ViewMachineErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Machine Output.
        /// </summary>
        internal static string ViewMachineOutput {
            get {
                return ResourceManager.GetString("ViewMachineOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Run Errors.
        /// </summary>
        internal static string ViewRunErrors {
            get {
                return ResourceManager.GetString("ViewRunErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Run Output.
        /// </summary>
        internal static string ViewRunOutput {
            get {
                return ResourceManager.GetString("ViewRunOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Virtual Inventory.
        /// </summary>
        internal static string VirtualInventory {
            get {
                return ResourceManager.GetString("VirtualInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your virtual infrastructure has changed. The Virtual Inventory will be synchronized on next update cycle. Do you want to update it now?.
        /// </summary>
        internal static string VirtualInventoryChanged {
            get {
                return ResourceManager.GetString("VirtualInventoryChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Virtual Server.
        /// </summary>
        internal static string VirtualServer {
            get {
                return ResourceManager.GetString("VirtualServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VMware Workstation is currently not supported..
        /// </summary>
        internal static string VMwareWorkstationNotSupported {
            get {
                return ResourceManager.GetString("VMwareWorkstationNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VMWare Machine File &apos;*.vmx&apos;|*.vmx|All Files&apos;*.*&apos;|*.*.
        /// </summary>
        internal static string VmxFileBrowserFilter {
            get {
                return ResourceManager.GetString("VmxFileBrowserFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for connection.
        /// </summary>
        internal static string WaitingForConnection {
            get {
                return ResourceManager.GetString("WaitingForConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wake-On-LAN Request.
        /// </summary>
        internal static string WakeOnLanRequest {
            get {
                return ResourceManager.GetString("WakeOnLanRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wake-On-LAN Request of at least {0} machine(s) has been scheduled..
        /// </summary>
        internal static string WakeOnLanScheduled {
            get {
                return ResourceManager.GetString("WakeOnLanScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduled.
        /// </summary>
        internal static string WakeOnLanScheduledTitle {
            get {
                return ResourceManager.GetString("WakeOnLanScheduledTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning!.
        /// </summary>
        internal static string WarningBang {
            get {
                return ResourceManager.GetString("WarningBang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you wish to cancel &apos;{0}&apos; without saving changes?.
        /// </summary>
        internal static string WarningCancelWhenModified_1 {
            get {
                return ResourceManager.GetString("WarningCancelWhenModified_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnings.
        /// </summary>
        internal static string Warnings {
            get {
                return ResourceManager.GetString("Warnings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warn on Start.
        /// </summary>
        internal static string WarnNextTime {
            get {
                return ResourceManager.GetString("WarnNextTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        internal static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows.
        /// </summary>
        internal static string Windows {
            get {
                return ResourceManager.GetString("Windows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows deployment history {0}.
        /// </summary>
        internal static string WindowsDeploymentHistory_1 {
            get {
                return ResourceManager.GetString("WindowsDeploymentHistory_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows hardware assets {0}.
        /// </summary>
        internal static string WindowsHardwareAssets_1 {
            get {
                return ResourceManager.GetString("WindowsHardwareAssets_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows Patch.
        /// </summary>
        internal static string WindowsPatch {
            get {
                return ResourceManager.GetString("WindowsPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows patch definitions on disk.
        /// </summary>
        internal static string WindowsPatchDefinitionsOnDisk {
            get {
                return ResourceManager.GetString("WindowsPatchDefinitionsOnDisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows patches {0}.
        /// </summary>
        internal static string WindowsPatches_1 {
            get {
                return ResourceManager.GetString("WindowsPatches_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows Patch Task.
        /// </summary>
        internal static string WindowsPatchTask {
            get {
                return ResourceManager.GetString("WindowsPatchTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows software assets {0}.
        /// </summary>
        internal static string WindowsSoftwareAssets_1 {
            get {
                return ResourceManager.GetString("WindowsSoftwareAssets_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you wish to continue?.
        /// </summary>
        internal static string WishToContinue {
            get {
                return ResourceManager.GetString("WishToContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workstation.
        /// </summary>
        internal static string Workstation {
            get {
                return ResourceManager.GetString("Workstation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cpus {1}.
        /// </summary>
        internal static string XCpusY_2 {
            get {
                return ResourceManager.GetString("XCpusY_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - {1}.
        /// </summary>
        internal static string XDashY_2 {
            get {
                return ResourceManager.GetString("XDashY_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} File.
        /// </summary>
        internal static string XFile_1 {
            get {
                return ResourceManager.GetString("XFile_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Files.
        /// </summary>
        internal static string XFiles_1 {
            get {
                return ResourceManager.GetString("XFiles_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} has no tasks assigned.
        /// </summary>
        internal static string XHasNoTasks_1 {
            get {
                return ResourceManager.GetString("XHasNoTasks_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} imported at {1}.
        /// </summary>
        internal static string XimportedAtY {
            get {
                return ResourceManager.GetString("XimportedAtY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;{0}&apos; is not a valid location for {1}.
        /// </summary>
        internal static string XisAnInvalidDirectoryForY {
            get {
                return ResourceManager.GetString("XisAnInvalidDirectoryForY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Language.
        /// </summary>
        internal static string XLanguage_1 {
            get {
                return ResourceManager.GetString("XLanguage_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assigned to {0} machine groups.
        /// </summary>
        internal static string XMachineGroups_1 {
            get {
                return ResourceManager.GetString("XMachineGroups_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} machines.
        /// </summary>
        internal static string Xmachines_1 {
            get {
                return ResourceManager.GetString("Xmachines_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} File.
        /// </summary>
        internal static string XmlFile {
            get {
                return ResourceManager.GetString("XmlFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} of {1} Completed.
        /// </summary>
        internal static string XofYCompleted_2 {
            get {
                return ResourceManager.GetString("XofYCompleted_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} of {1} {2} - Complete.
        /// </summary>
        internal static string XofYItemVariableComplete_3 {
            get {
                return ResourceManager.GetString("XofYItemVariableComplete_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Results.
        /// </summary>
        internal static string XPrefixResults_1 {
            get {
                return ResourceManager.GetString("XPrefixResults_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1}.
        /// </summary>
        internal static string XPrefixY_2 {
            get {
                return ResourceManager.GetString("XPrefixY_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} returned {1}.
        /// </summary>
        internal static string XreturnedY_2 {
            get {
                return ResourceManager.GetString("XreturnedY_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Saved Successfully.
        /// </summary>
        internal static string XSavedSuccessfully_1 {
            get {
                return ResourceManager.GetString("XSavedSuccessfully_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Scheduler.
        /// </summary>
        internal static string XScheduler_1 {
            get {
                return ResourceManager.GetString("XScheduler_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} ({1}).
        /// </summary>
        internal static string XSpaceParensY_2 {
            get {
                return ResourceManager.GetString("XSpaceParensY_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1}.
        /// </summary>
        internal static string XSpaceY_2 {
            get {
                return ResourceManager.GetString("XSpaceY_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1} - {2}.
        /// </summary>
        internal static string XSpaceYDashZ_3 {
            get {
                return ResourceManager.GetString("XSpaceYDashZ_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} used by {1} {2} and is not removed..
        /// </summary>
        internal static string XUsedByTType_4 {
            get {
                return ResourceManager.GetString("XUsedByTType_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} detected; {1}.
        /// </summary>
        internal static string XYDetected_2
        {
            get
            {
                return ResourceManager.GetString("XYDetected_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Nix patch group called &apos;{0}&apos; already exists. Please choose a different name..
        /// </summary>
        internal static string YouCannotReuseNixPatchGroupName_1 {
            get {
                return ResourceManager.GetString("YouCannotReuseNixPatchGroupName_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Windows patch group called &apos;{0}&apos; already exists. Please choose a different name..
        /// </summary>
        internal static string YouCannotReusePatchGroupName_1 {
            get {
                return ResourceManager.GetString("YouCannotReusePatchGroupName_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A patch group called &apos;{0}&apos; already exists. Please choose a different name..
        /// </summary>
        internal static string YouCannotReuseSPGroupName_1 {
            get {
                return ResourceManager.GetString("YouCannotReuseSPGroupName_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This template cannot be saved, as other elements in your policy depend on it..
        /// </summary>
        internal static string YouCannotSaveTemplate {
            get {
                return ResourceManager.GetString("YouCannotSaveTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have selected {0} to delete. This action cannot be undone..
        /// </summary>
        internal static string YouHaveSelectedXToDelete_1 {
            get {
                return ResourceManager.GetString("YouHaveSelectedXToDelete_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a name..
        /// </summary>
        internal static string YouMustProvideAName {
            get {
                return ResourceManager.GetString("YouMustProvideAName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please save or cancel your deployment before continuing..
        /// </summary>
        internal static string YouMustSavePendingChanges {
            get {
                return ResourceManager.GetString("YouMustSavePendingChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must select a server..
        /// </summary>
        internal static string YouMustSelectAServer {
            get {
                return ResourceManager.GetString("YouMustSelectAServer", resourceCulture);
            }
        }
    }
}
