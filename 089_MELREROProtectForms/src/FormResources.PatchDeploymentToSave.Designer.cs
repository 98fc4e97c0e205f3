namespace MELRERO.Protect.Forms {
    internal partial class FormResources {
        
        internal static string PatchDeploymentTemplateTitle {
            get {
                return ResourceManager.GetString("PatchDeploymentTemplateTitle", resourceCulture);
            }
        }
        
        internal static string PatchesHaveBeenPreviouslyDownloaded_1 {
            get {
                return ResourceManager.GetString("PatchesHaveBeenPreviouslyDownloaded_1", resourceCulture);
            }
        }
        
        internal static string PatchesInstalled {
            get {
                return ResourceManager.GetString("PatchesInstalled", resourceCulture);
            }
        }
        
        internal static string PatchesLower {
            get {
                return ResourceManager.GetString("PatchesLower", resourceCulture);
            }
        }
        
        internal static string PatchesLowercase {
            get {
                return ResourceManager.GetString("PatchesLowercase", resourceCulture);
            }
        }
        
        internal static string PatchesNoLongerMissing {
            get {
                return ResourceManager.GetString("PatchesNoLongerMissing", resourceCulture);
            }
        }
        
        internal static string PatchesOutofDateForDeployment {
            get {
                return ResourceManager.GetString("PatchesOutofDateForDeployment", resourceCulture);
            }
        }
        
        internal static string PatchGroups {
            get {
                return ResourceManager.GetString("PatchGroups", resourceCulture);
            }
        }
        
        internal static string PatchGroupText {
            get {
                return ResourceManager.GetString("PatchGroupText", resourceCulture);
            }
        }
        
        internal static string PatchLower {
            get {
                return ResourceManager.GetString("PatchLower", resourceCulture);
            }
        }
        
        internal static string PatchMachinesAssessed_1 {
            get {
                return ResourceManager.GetString("PatchMachinesAssessed_1", resourceCulture);
            }
        }
        
        internal static string PatchScan {
            get {
                return ResourceManager.GetString("PatchScan", resourceCulture);
            }
        }
        
        internal static string PatchScanOfResultsReadyFromScanAt_1 {
            get {
                return ResourceManager.GetString("PatchScanOfResultsReadyFromScanAt_1", resourceCulture);
            }
        }
        
        internal static string PatchScanTemplateTitle {
            get {
                return ResourceManager.GetString("PatchScanTemplateTitle", resourceCulture);
            }
        }
        
        internal static string PatchWindowsIava {
            get {
                return ResourceManager.GetString("PatchWindowsIava", resourceCulture);
            }
        }
        
        internal static string PatchWindowsOnly {
            get {
                return ResourceManager.GetString("PatchWindowsOnly", resourceCulture);
            }
        }
        
        internal static string PathNotAccessible {
            get {
                return ResourceManager.GetString("PathNotAccessible", resourceCulture);
            }
        }
        
        internal static string PathXIsNotAValidDownloadPath {
            get {
                return ResourceManager.GetString("PathXIsNotAValidDownloadPath", resourceCulture);
            }
        }
        
        internal static string Paused {
            get {
                return ResourceManager.GetString("Paused", resourceCulture);
            }
        }
        
        internal static string PleaseClickBulletin {
            get {
                return ResourceManager.GetString("PleaseClickBulletin", resourceCulture);
            }
        }
        
        internal static string PleaseClickPatch {
            get {
                return ResourceManager.GetString("PleaseClickPatch", resourceCulture);
            }
        }
        
        internal static string PleaseClickSinglePatchForMachines {
            get {
                return ResourceManager.GetString("PleaseClickSinglePatchForMachines", resourceCulture);
            }
        }
        
        internal static string PleaseSelectAUniqueName {
            get {
                return ResourceManager.GetString("PleaseSelectAUniqueName", resourceCulture);
            }
        }
        
        internal static string PleaseSelectSingleEvent {
            get {
                return ResourceManager.GetString("PleaseSelectSingleEvent", resourceCulture);
            }
        }
        
        internal static string PleaseWaitDots {
            get {
                return ResourceManager.GetString("PleaseWaitDots", resourceCulture);
            }
        }
        
        internal static string Policy {
            get {
                return ResourceManager.GetString("Policy", resourceCulture);
            }
        }
        
        internal static string PolicyAssigned {
            get {
                return ResourceManager.GetString("PolicyAssigned", resourceCulture);
            }
        }
        
        internal static string PolicyHasAgentError {
            get {
                return ResourceManager.GetString("PolicyHasAgentError", resourceCulture);
            }
        }
        
        internal static string PolicyHasAgentMessage {
            get {
                return ResourceManager.GetString("PolicyHasAgentMessage", resourceCulture);
            }
        }
        
        internal static string PolicyNotAssigned {
            get {
                return ResourceManager.GetString("PolicyNotAssigned", resourceCulture);
            }
        }
        
        internal static string PolicySyncMultiConsoleWarning1 {
            get {
                return ResourceManager.GetString("PolicySyncMultiConsoleWarning1", resourceCulture);
            }
        }
        
        internal static string PolicySyncMultiConsoleWarning2 {
            get {
                return ResourceManager.GetString("PolicySyncMultiConsoleWarning2", resourceCulture);
            }
        }
        
        internal static string PortableDocumentFormatPdf {
            get {
                return ResourceManager.GetString("PortableDocumentFormatPdf", resourceCulture);
            }
        }
        
        internal static string PossibleIssuesSince_1 {
            get {
                return ResourceManager.GetString("PossibleIssuesSince_1", resourceCulture);
            }
        }
        
        internal static string PostDeployRebootPrefix_1 {
            get {
                return ResourceManager.GetString("PostDeployRebootPrefix_1", resourceCulture);
            }
        }
        
        internal static string PotentialCloudSyncIssue {
            get {
                return ResourceManager.GetString("PotentialCloudSyncIssue", resourceCulture);
            }
        }
        
        internal static string PotentialCloudSyncIssueText {
            get {
                return ResourceManager.GetString("PotentialCloudSyncIssueText", resourceCulture);
            }
        }
        
        internal static string Power {
            get {
                return ResourceManager.GetString("Power", resourceCulture);
            }
        }
        
        internal static string PowerAction {
            get {
                return ResourceManager.GetString("PowerAction", resourceCulture);
            }
        }
        
        internal static string PowerOffVirtualMachinesNote {
            get {
                return ResourceManager.GetString("PowerOffVirtualMachinesNote", resourceCulture);
            }
        }
        
        internal static string PowerOn {
            get {
                return ResourceManager.GetString("PowerOn", resourceCulture);
            }
        }
        
        internal static string PowerRestartNow {
            get {
                return ResourceManager.GetString("PowerRestartNow", resourceCulture);
            }
        }
        
        internal static string PowerShutDownNow {
            get {
                return ResourceManager.GetString("PowerShutDownNow", resourceCulture);
            }
        }
        
        internal static string PowerStateAction {
            get {
                return ResourceManager.GetString("PowerStateAction", resourceCulture);
            }
        }
        
        internal static string PowerStateTemplate {
            get {
                return ResourceManager.GetString("PowerStateTemplate", resourceCulture);
            }
        }
        
        internal static string PowerStatusScan {
            get {
                return ResourceManager.GetString("PowerStatusScan", resourceCulture);
            }
        }
        
        internal static string PowerTask {
            get {
                return ResourceManager.GetString("PowerTask", resourceCulture);
            }
        }
        
        internal static string PreDeploymentInstall {
            get {
                return ResourceManager.GetString("PreDeploymentInstall", resourceCulture);
            }
        }
        
        internal static string PreDeploymentUninstall {
            get {
                return ResourceManager.GetString("PreDeploymentUninstall", resourceCulture);
            }
        }
        
        internal static string PreDeployRebootPrefix_1 {
            get {
                return ResourceManager.GetString("PreDeployRebootPrefix_1", resourceCulture);
            }
        }
        
        internal static string PrefixActive {
            get {
                return ResourceManager.GetString("PrefixActive", resourceCulture);
            }
        }
        
        internal static string PrefixAdministrationRole {
            get {
                return ResourceManager.GetString("PrefixAdministrationRole", resourceCulture);
            }
        }
        
        internal static string PrefixCompleted {
            get {
                return ResourceManager.GetString("PrefixCompleted", resourceCulture);
            }
        }
        
        internal static string PrefixConfiguredDatabase {
            get {
                return ResourceManager.GetString("PrefixConfiguredDatabase", resourceCulture);
            }
        }
        
        internal static string PrefixConnectionLostX {
            get {
                return ResourceManager.GetString("PrefixConnectionLostX", resourceCulture);
            }
        }
        
        internal static string PrefixConsole {
            get {
                return ResourceManager.GetString("PrefixConsole", resourceCulture);
            }
        }
        
        internal static string PrefixDate {
            get {
                return ResourceManager.GetString("PrefixDate", resourceCulture);
            }
        }
        
        internal static string PrefixDefinitionDate {
            get {
                return ResourceManager.GetString("PrefixDefinitionDate", resourceCulture);
            }
        }
        
        internal static string PrefixDefinitionVersion {
            get {
                return ResourceManager.GetString("PrefixDefinitionVersion", resourceCulture);
            }
        }
        
        internal static string PrefixDistroServer_1 {
            get {
                return ResourceManager.GetString("PrefixDistroServer_1", resourceCulture);
            }
        }
        
        internal static string PrefixEditCredential {
            get {
                return ResourceManager.GetString("PrefixEditCredential", resourceCulture);
            }
        }
        
        internal static string PrefixEnterCredential {
            get {
                return ResourceManager.GetString("PrefixEnterCredential", resourceCulture);
            }
        }
        
        internal static string PrefixEnterNoteSelectedItems {
            get {
                return ResourceManager.GetString("PrefixEnterNoteSelectedItems", resourceCulture);
            }
        }
        
        internal static string PrefixEnterPatchGroupName {
            get {
                return ResourceManager.GetString("PrefixEnterPatchGroupName", resourceCulture);
            }
        }
        
        internal static string PrefixESXiVersion {
            get {
                return ResourceManager.GetString("PrefixESXiVersion", resourceCulture);
            }
        }
        
        internal static string PrefixFailed {
            get {
                return ResourceManager.GetString("PrefixFailed", resourceCulture);
            }
        }
        
        internal static string PrefixHostnamesNotValid {
            get {
                return ResourceManager.GetString("PrefixHostnamesNotValid", resourceCulture);
            }
        }
        
        internal static string PrefixMachinesNotScanned {
            get {
                return ResourceManager.GetString("PrefixMachinesNotScanned", resourceCulture);
            }
        }
        
        internal static string PrefixMachinesScanned {
            get {
                return ResourceManager.GetString("PrefixMachinesScanned", resourceCulture);
            }
        }
        
        internal static string PrefixMaintenanceModeStatus {
            get {
                return ResourceManager.GetString("PrefixMaintenanceModeStatus", resourceCulture);
            }
        }
        
        internal static string PrefixMissingUpdates {
            get {
                return ResourceManager.GetString("PrefixMissingUpdates", resourceCulture);
            }
        }
        
        internal static string PrefixName {
            get {
                return ResourceManager.GetString("PrefixName", resourceCulture);
            }
        }
        
        internal static string PrefixOwningConsole {
            get {
                return ResourceManager.GetString("PrefixOwningConsole", resourceCulture);
            }
        }
        
        internal static string PrefixPatchScanDate {
            get {
                return ResourceManager.GetString("PrefixPatchScanDate", resourceCulture);
            }
        }
        
        internal static string PrefixRecentDeploymentsOneDay {
            get {
                return ResourceManager.GetString("PrefixRecentDeploymentsOneDay", resourceCulture);
            }
        }
        
        internal static string PrefixRecentDeploymentsXDays_1 {
            get {
                return ResourceManager.GetString("PrefixRecentDeploymentsXDays_1", resourceCulture);
            }
        }
        
        internal static string PrefixScannedBy {
            get {
                return ResourceManager.GetString("PrefixScannedBy", resourceCulture);
            }
        }
        
        internal static string PrefixScanning {
            get {
                return ResourceManager.GetString("PrefixScanning", resourceCulture);
            }
        }
        
        internal static string PrefixScheduleDownload {
            get {
                return ResourceManager.GetString("PrefixScheduleDownload", resourceCulture);
            }
        }
        
        internal static string PrefixScheduledSync {
            get {
                return ResourceManager.GetString("PrefixScheduledSync", resourceCulture);
            }
        }
        
        internal static string PrefixScheduleType_1 {
            get {
                return ResourceManager.GetString("PrefixScheduleType_1", resourceCulture);
            }
        }
        
        internal static string PrefixSelectACredential {
            get {
                return ResourceManager.GetString("PrefixSelectACredential", resourceCulture);
            }
        }
        
        internal static string PrefixSelectPatchFile {
            get {
                return ResourceManager.GetString("PrefixSelectPatchFile", resourceCulture);
            }
        }
        
        internal static string PrefixSelectSPFile {
            get {
                return ResourceManager.GetString("PrefixSelectSPFile", resourceCulture);
            }
        }
        
        internal static string PrefixSuccessful {
            get {
                return ResourceManager.GetString("PrefixSuccessful", resourceCulture);
            }
        }
        
        internal static string PrefixTemplate {
            get {
                return ResourceManager.GetString("PrefixTemplate", resourceCulture);
            }
        }
        
        internal static string PrefixUncPath {
            get {
                return ResourceManager.GetString("PrefixUncPath", resourceCulture);
            }
        }
        
        internal static string PrefixUrl {
            get {
                return ResourceManager.GetString("PrefixUrl", resourceCulture);
            }
        }
        
        internal static string PrefixVCenterVersion {
            get {
                return ResourceManager.GetString("PrefixVCenterVersion", resourceCulture);
            }
        }
        
        internal static string PrefixWarning {
            get {
                return ResourceManager.GetString("PrefixWarning", resourceCulture);
            }
        }
        
        internal static string PrefixXY {
            get {
                return ResourceManager.GetString("PrefixXY", resourceCulture);
            }
        }
        
        internal static string PrimaryAndSecondaryDistributionServersCannotMatch {
            get {
                return ResourceManager.GetString("PrimaryAndSecondaryDistributionServersCannotMatch", resourceCulture);
            }
        }
        
        internal static string PrintServer {
            get {
                return ResourceManager.GetString("PrintServer", resourceCulture);
            }
        }
        
        internal static string PrintSpoolerMayBeDisabled {
            get {
                return ResourceManager.GetString("PrintSpoolerMayBeDisabled", resourceCulture);
            }
        }
        
        internal static string ProblemWithTask_2 {
            get {
                return ResourceManager.GetString("ProblemWithTask_2", resourceCulture);
            }
        }
        
        internal static string ProblemWithTasks_2 {
            get {
                return ResourceManager.GetString("ProblemWithTasks_2", resourceCulture);
            }
        }
        
        internal static string ProcessComplete {
            get {
                return ResourceManager.GetString("ProcessComplete", resourceCulture);
            }
        }
        
        internal static string ProcessCompleteWithErrors {
            get {
                return ResourceManager.GetString("ProcessCompleteWithErrors", resourceCulture);
            }
        }
        
        internal static string Processor {
            get {
                return ResourceManager.GetString("Processor", resourceCulture);
            }
        }
        
        internal static string ProducLevelForXWillApplyToOthers {
            get {
                return ResourceManager.GetString("ProducLevelForXWillApplyToOthers", resourceCulture);
            }
        }
        
        internal static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        internal static string ProductCannotCommunicateWithConsoleServiceWarning {
            get {
                return ResourceManager.GetString("ProductCannotCommunicateWithConsoleServiceWarning", resourceCulture);
            }
        }
        
        internal static string ProductCannotCommunicateWithConsoleServiceWarning_1 {
            get {
                return ResourceManager.GetString("ProductCannotCommunicateWithConsoleServiceWarning_1", resourceCulture);
            }
        }
        
        internal static string ProductLevelGroup {
            get {
                return ResourceManager.GetString("ProductLevelGroup", resourceCulture);
            }
        }
        
        internal static string ProductLevelGroupErrors {
            get {
                return ResourceManager.GetString("ProductLevelGroupErrors", resourceCulture);
            }
        }
        
        internal static string ProductLevelGroups {
            get {
                return ResourceManager.GetString("ProductLevelGroups", resourceCulture);
            }
        }
        
        internal static string ProductLevelLower {
            get {
                return ResourceManager.GetString("ProductLevelLower", resourceCulture);
            }
        }
        
        internal static string ProductLevelMissing {
            get {
                return ResourceManager.GetString("ProductLevelMissing", resourceCulture);
            }
        }
        
        internal static string ProductLevelOutODateForDeployment {
            get {
                return ResourceManager.GetString("ProductLevelOutODateForDeployment", resourceCulture);
            }
        }
        
        internal static string ProductLevels {
            get {
                return ResourceManager.GetString("ProductLevels", resourceCulture);
            }
        }
        
        internal static string ProductLevelsLower {
            get {
                return ResourceManager.GetString("ProductLevelsLower", resourceCulture);
            }
        }
        
        internal static string ProgramUpdates {
            get {
                return ResourceManager.GetString("ProgramUpdates", resourceCulture);
            }
        }
        
        internal static string PromptClearLogs {
            get {
                return ResourceManager.GetString("PromptClearLogs", resourceCulture);
            }
        }
        
        internal static string PromptCopyTask {
            get {
                return ResourceManager.GetString("PromptCopyTask", resourceCulture);
            }
        }
        
        internal static string PromptDeleteDownloadSchedules {
            get {
                return ResourceManager.GetString("PromptDeleteDownloadSchedules", resourceCulture);
            }
        }
        
        internal static string PromptDeleteScriptRun_1 {
            get {
                return ResourceManager.GetString("PromptDeleteScriptRun_1", resourceCulture);
            }
        }
        
        internal static string PromptDeleteSnapshotMaintenance {
            get {
                return ResourceManager.GetString("PromptDeleteSnapshotMaintenance", resourceCulture);
            }
        }
        
        internal static string PromptDeleteSyncSchedules {
            get {
                return ResourceManager.GetString("PromptDeleteSyncSchedules", resourceCulture);
            }
        }
        
        internal static string PromptDeleteTasks {
            get {
                return ResourceManager.GetString("PromptDeleteTasks", resourceCulture);
            }
        }
        
        internal static string PromptDeleteXScriptRuns_1 {
            get {
                return ResourceManager.GetString("PromptDeleteXScriptRuns_1", resourceCulture);
            }
        }
        
        internal static string PromptMergeAndDeleteCredentials_1 {
            get {
                return ResourceManager.GetString("PromptMergeAndDeleteCredentials_1", resourceCulture);
            }
        }
        
        internal static string PromptNoApprovedScripts {
            get {
                return ResourceManager.GetString("PromptNoApprovedScripts", resourceCulture);
            }
        }
        
        internal static string PromptRdpClose {
            get {
                return ResourceManager.GetString("PromptRdpClose", resourceCulture);
            }
        }
        
        internal static string PromptReschedule {
            get {
                return ResourceManager.GetString("PromptReschedule", resourceCulture);
            }
        }
        
        internal static string PromptRestartMachines_1 {
            get {
                return ResourceManager.GetString("PromptRestartMachines_1", resourceCulture);
            }
        }
        
        internal static string PromptRunMaintenanceTasksNow {
            get {
                return ResourceManager.GetString("PromptRunMaintenanceTasksNow", resourceCulture);
            }
        }
        
        internal static string PromptRunTask {
            get {
                return ResourceManager.GetString("PromptRunTask", resourceCulture);
            }
        }
        
        internal static string PromptSaveMultipleMachineProperties {
            get {
                return ResourceManager.GetString("PromptSaveMultipleMachineProperties", resourceCulture);
            }
        }
        
        internal static string PromptShutdownMachines_1 {
            get {
                return ResourceManager.GetString("PromptShutdownMachines_1", resourceCulture);
            }
        }
        
        internal static string PromptToDeleteTasks {
            get {
                return ResourceManager.GetString("PromptToDeleteTasks", resourceCulture);
            }
        }
        
        internal static string PromptToRunXTasks_1 {
            get {
                return ResourceManager.GetString("PromptToRunXTasks_1", resourceCulture);
            }
        }
        
        internal static string ProtectedByPatents_2 {
            get {
                return ResourceManager.GetString("ProtectedByPatents_2", resourceCulture);
            }
        }
        
        internal static string ProxyDescription_1 {
            get {
                return ResourceManager.GetString("ProxyDescription_1", resourceCulture);
            }
        }
        
        internal static string ProxyNotRequired_1 {
            get {
                return ResourceManager.GetString("ProxyNotRequired_1", resourceCulture);
            }
        }
        
        internal static string ProxyRequired_1 {
            get {
                return ResourceManager.GetString("ProxyRequired_1", resourceCulture);
            }
        }
        
        internal static string ProxyTest {
            get {
                return ResourceManager.GetString("ProxyTest", resourceCulture);
            }
        }
        
        internal static string Ps1Files {
            get {
                return ResourceManager.GetString("Ps1Files", resourceCulture);
            }
        }
        
        internal static string PushFile {
            get {
                return ResourceManager.GetString("PushFile", resourceCulture);
            }
        }
        
        internal static string RdpClientNotAvailable {
            get {
                return ResourceManager.GetString("RdpClientNotAvailable", resourceCulture);
            }
        }
        
        internal static string RdpSessionRequriesNLA_1 {
            get {
                return ResourceManager.GetString("RdpSessionRequriesNLA_1", resourceCulture);
            }
        }
        
        internal static string RdpSessionTakenOver {
            get {
                return ResourceManager.GetString("RdpSessionTakenOver", resourceCulture);
            }
        }
        
        internal static string RDPToLocalNotSupported {
            get {
                return ResourceManager.GetString("RDPToLocalNotSupported", resourceCulture);
            }
        }
        
        internal static string RdpWindowTitle_1 {
            get {
                return ResourceManager.GetString("RdpWindowTitle_1", resourceCulture);
            }
        }
        
        internal static string RebootAfterDeployment {
            get {
                return ResourceManager.GetString("RebootAfterDeployment", resourceCulture);
            }
        }
        
        internal static string RebootAfterInstalling {
            get {
                return ResourceManager.GetString("RebootAfterInstalling", resourceCulture);
            }
        }
        
        internal static string RebootAfterUninstalling {
            get {
                return ResourceManager.GetString("RebootAfterUninstalling", resourceCulture);
            }
        }
        
        internal static string RebootAt {
            get {
                return ResourceManager.GetString("RebootAt", resourceCulture);
            }
        }
        
        internal static string RebootAtNextOccurrenceOf {
            get {
                return ResourceManager.GetString("RebootAtNextOccurrenceOf", resourceCulture);
            }
        }
        
        internal static string RebootAtTime {
            get {
                return ResourceManager.GetString("RebootAtTime", resourceCulture);
            }
        }
        
        internal static string RebootBeforeDeployment {
            get {
                return ResourceManager.GetString("RebootBeforeDeployment", resourceCulture);
            }
        }
        
        internal static string RebootBeforeInstalling {
            get {
                return ResourceManager.GetString("RebootBeforeInstalling", resourceCulture);
            }
        }
        
        internal static string RebootDatesNotFuture {
            get {
                return ResourceManager.GetString("RebootDatesNotFuture", resourceCulture);
            }
        }
        
        internal static string RebootIfRequired {
            get {
                return ResourceManager.GetString("RebootIfRequired", resourceCulture);
            }
        }
        
        internal static string RebootIfRequiredAfterInstalling {
            get {
                return ResourceManager.GetString("RebootIfRequiredAfterInstalling", resourceCulture);
            }
        }
        
        internal static string RebootIfRequiredAfterUninstalling {
            get {
                return ResourceManager.GetString("RebootIfRequiredAfterUninstalling", resourceCulture);
            }
        }
        
        internal static string RebootIfRequiredScheduledAfterInstalling {
            get {
                return ResourceManager.GetString("RebootIfRequiredScheduledAfterInstalling", resourceCulture);
            }
        }
        
        internal static string RebootIfRequiredScheduledAfterUninstalling {
            get {
                return ResourceManager.GetString("RebootIfRequiredScheduledAfterUninstalling", resourceCulture);
            }
        }
        
        internal static string RebootImmediately {
            get {
                return ResourceManager.GetString("RebootImmediately", resourceCulture);
            }
        }
        
        internal static string RebootImmediatelyAfterInstalling {
            get {
                return ResourceManager.GetString("RebootImmediatelyAfterInstalling", resourceCulture);
            }
        }
        
        internal static string RebootImmediatelyAfterInstallingIfRequired {
            get {
                return ResourceManager.GetString("RebootImmediatelyAfterInstallingIfRequired", resourceCulture);
            }
        }
        
        internal static string RebootOnDate {
            get {
                return ResourceManager.GetString("RebootOnDate", resourceCulture);
            }
        }
        
        internal static string RebootWhenNeeded {
            get {
                return ResourceManager.GetString("RebootWhenNeeded", resourceCulture);
            }
        }
        
        internal static string RecoveringCredentials {
            get {
                return ResourceManager.GetString("RecoveringCredentials", resourceCulture);
            }
        }
        
        internal static string RefreshAll_1 {
            get {
                return ResourceManager.GetString("RefreshAll_1", resourceCulture);
            }
        }
        
        internal static string RefreshFiles {
            get {
                return ResourceManager.GetString("RefreshFiles", resourceCulture);
            }
        }
        
        internal static string RefreshingXServersHypervisors {
            get {
                return ResourceManager.GetString("RefreshingXServersHypervisors", resourceCulture);
            }
        }
        
        internal static string RefreshMachine {
            get {
                return ResourceManager.GetString("RefreshMachine", resourceCulture);
            }
        }
        
        internal static string RefreshVirtualInfrastructureTitle {
            get {
                return ResourceManager.GetString("RefreshVirtualInfrastructureTitle", resourceCulture);
            }
        }
        
        internal static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        
        internal static string RemoteDesktopConnection {
            get {
                return ResourceManager.GetString("RemoteDesktopConnection", resourceCulture);
            }
        }
        
        internal static string RemoteDialogCaptionNeeded {
            get {
                return ResourceManager.GetString("RemoteDialogCaptionNeeded", resourceCulture);
            }
        }
        
        internal static string RemoteDialogTitleNeeded {
            get {
                return ResourceManager.GetString("RemoteDialogTitleNeeded", resourceCulture);
            }
        }
        
        internal static string RemoveFromGroupTitle {
            get {
                return ResourceManager.GetString("RemoveFromGroupTitle", resourceCulture);
            }
        }
        
        internal static string RemoveMachineGroupMemberWarning_1 {
            get {
                return ResourceManager.GetString("RemoveMachineGroupMemberWarning_1", resourceCulture);
            }
        }
        
        internal static string RemoveTempDeploymentFiles {
            get {
                return ResourceManager.GetString("RemoveTempDeploymentFiles", resourceCulture);
            }
        }
        
        internal static string RenameX {
            get {
                return ResourceManager.GetString("RenameX", resourceCulture);
            }
        }
        
        internal static string ReportEmailedToRecipients {
            get {
                return ResourceManager.GetString("ReportEmailedToRecipients", resourceCulture);
            }
        }
        
        internal static string ReportFailed {
            get {
                return ResourceManager.GetString("ReportFailed", resourceCulture);
            }
        }
        
        internal static string ReportsAllDeployments {
            get {
                return ResourceManager.GetString("ReportsAllDeployments", resourceCulture);
            }
        }
        
        internal static string ReportsAllDistributions {
            get {
                return ResourceManager.GetString("ReportsAllDistributions", resourceCulture);
            }
        }
        
        internal static string ReportsAllPatchGroups {
            get {
                return ResourceManager.GetString("ReportsAllPatchGroups", resourceCulture);
            }
        }
        
        internal static string ReportsAllScans {
            get {
                return ResourceManager.GetString("ReportsAllScans", resourceCulture);
            }
        }
        
        internal static string ReportScheduled {
            get {
                return ResourceManager.GetString("ReportScheduled", resourceCulture);
            }
        }
        
        internal static string RequestedFileDoesNotExist_1 {
            get {
                return ResourceManager.GetString("RequestedFileDoesNotExist_1", resourceCulture);
            }
        }
        
        internal static string RequiredToChangePassword {
            get {
                return ResourceManager.GetString("RequiredToChangePassword", resourceCulture);
            }
        }
        
        internal static string RescanCredentialWarning_1 {
            get {
                return ResourceManager.GetString("RescanCredentialWarning_1", resourceCulture);
            }
        }
        
        internal static string Reschedule {
            get {
                return ResourceManager.GetString("Reschedule", resourceCulture);
            }
        }
        
        internal static string RestApiInstructions_1 {
            get {
                return ResourceManager.GetString("RestApiInstructions_1", resourceCulture);
            }
        }
        
        internal static string Restart {
            get {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }
        
        internal static string RestartThenHibernate {
            get {
                return ResourceManager.GetString("RestartThenHibernate", resourceCulture);
            }
        }
        
        internal static string RestartThenShutdown {
            get {
                return ResourceManager.GetString("RestartThenShutdown", resourceCulture);
            }
        }
        
        internal static string RestartThenSleep {
            get {
                return ResourceManager.GetString("RestartThenSleep", resourceCulture);
            }
        }
        
        internal static string RestartToUseRecoveredCredentials {
            get {
                return ResourceManager.GetString("RestartToUseRecoveredCredentials", resourceCulture);
            }
        }
        
        internal static string ResultsRefreshEveryXSeconds {
            get {
                return ResourceManager.GetString("ResultsRefreshEveryXSeconds", resourceCulture);
            }
        }
        
        internal static string RetrievingRemoteTasks {
            get {
                return ResourceManager.GetString("RetrievingRemoteTasks", resourceCulture);
            }
        }
        
        internal static string RollupSenderNotSaved {
            get {
                return ResourceManager.GetString("RollupSenderNotSaved", resourceCulture);
            }
        }
        
        internal static string RunConsoleCalmeRios {
            get {
                return ResourceManager.GetString("RunConsoleCalmeRios", resourceCulture);
            }
        }
        
        internal static string RunningScanOnAgent {
            get {
                return ResourceManager.GetString("RunningScanOnAgent", resourceCulture);
            }
        }
        
        internal static string RunningX_1 {
            get {
                return ResourceManager.GetString("RunningX_1", resourceCulture);
            }
        }
        
        internal static string RunNow {
            get {
                return ResourceManager.GetString("RunNow", resourceCulture);
            }
        }
        
        internal static string RunScheduled {
            get {
                return ResourceManager.GetString("RunScheduled", resourceCulture);
            }
        }
        
        internal static string RunScheduledTitle {
            get {
                return ResourceManager.GetString("RunScheduledTitle", resourceCulture);
            }
        }
        
        internal static string RunScript {
            get {
                return ResourceManager.GetString("RunScript", resourceCulture);
            }
        }
        
        internal static string SafeRebootCancel {
            get {
                return ResourceManager.GetString("SafeRebootCancel", resourceCulture);
            }
        }
        
        internal static string SafeRebootCancelReboot {
            get {
                return ResourceManager.GetString("SafeRebootCancelReboot", resourceCulture);
            }
        }
        
        internal static string SafeRebootDeployment {
            get {
                return ResourceManager.GetString("SafeRebootDeployment", resourceCulture);
            }
        }
        
        internal static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string SaveACConfigToLatestVersion {
            get {
                return ResourceManager.GetString("SaveACConfigToLatestVersion", resourceCulture);
            }
        }
        
        internal static string SaveAndDeleteVirtualServers {
            get {
                return ResourceManager.GetString("SaveAndDeleteVirtualServers", resourceCulture);
            }
        }
        
        internal static string SaveAndUpdatePolicies {
            get {
                return ResourceManager.GetString("SaveAndUpdatePolicies", resourceCulture);
            }
        }
        
        internal static string SaveAndUpdatePoliciesAndAgents {
            get {
                return ResourceManager.GetString("SaveAndUpdatePoliciesAndAgents", resourceCulture);
            }
        }
        
        internal static string SaveCredential {
            get {
                return ResourceManager.GetString("SaveCredential", resourceCulture);
            }
        }
        
        internal static string SaveCredentialUsages {
            get {
                return ResourceManager.GetString("SaveCredentialUsages", resourceCulture);
            }
        }
        
        internal static string SaveDownloadPackageTitle {
            get {
                return ResourceManager.GetString("SaveDownloadPackageTitle", resourceCulture);
            }
        }
        
        internal static string SaveErrorCaption {
            get {
                return ResourceManager.GetString("SaveErrorCaption", resourceCulture);
            }
        }
        
        internal static string SaveFailed {
            get {
                return ResourceManager.GetString("SaveFailed", resourceCulture);
            }
        }
    }
}
