namespace MELRERO.Protect.Forms {
    internal partial class FormResources {
        
        internal static string ConsoleUnregistrationTimeout {
            get {
                return ResourceManager.GetString("ConsoleUnregistrationTimeout", resourceCulture);
            }
        }
        
        internal static string ConsoleWillPushFilesToDistroServer {
            get {
                return ResourceManager.GetString("ConsoleWillPushFilesToDistroServer", resourceCulture);
            }
        }
        
        internal static string ConstraintError {
            get {
                return ResourceManager.GetString("ConstraintError", resourceCulture);
            }
        }
        
        internal static string Contacting_1 {
            get {
                return ResourceManager.GetString("Contacting_1", resourceCulture);
            }
        }
        
        internal static string ContactingTheAgent {
            get {
                return ResourceManager.GetString("ContactingTheAgent", resourceCulture);
            }
        }
        
        internal static string ContinueQuestion {
            get {
                return ResourceManager.GetString("ContinueQuestion", resourceCulture);
            }
        }
        
        internal static string ContinueUsingX_1 {
            get {
                return ResourceManager.GetString("ContinueUsingX_1", resourceCulture);
            }
        }
        
        internal static string CopiedFromConfiguration_1 {
            get {
                return ResourceManager.GetString("CopiedFromConfiguration_1", resourceCulture);
            }
        }
        
        internal static string CopyToClipboardErrorCaption {
            get {
                return ResourceManager.GetString("CopyToClipboardErrorCaption", resourceCulture);
            }
        }
        
        internal static string CoreFiles {
            get {
                return ResourceManager.GetString("CoreFiles", resourceCulture);
            }
        }
        
        internal static string CreateAgentKeyError {
            get {
                return ResourceManager.GetString("CreateAgentKeyError", resourceCulture);
            }
        }
        
        internal static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }
        
        internal static string CreateKeyTitle {
            get {
                return ResourceManager.GetString("CreateKeyTitle", resourceCulture);
            }
        }
        
        internal static string CredentialAcccessRemovalWarning_1 {
            get {
                return ResourceManager.GetString("CredentialAcccessRemovalWarning_1", resourceCulture);
            }
        }
        
        internal static string CredentialAccessRemovalTitle {
            get {
                return ResourceManager.GetString("CredentialAccessRemovalTitle", resourceCulture);
            }
        }
        
        internal static string CredentialName_1 {
            get {
                return ResourceManager.GetString("CredentialName_1", resourceCulture);
            }
        }
        
        internal static string CredentialNamedXExists_1 {
            get {
                return ResourceManager.GetString("CredentialNamedXExists_1", resourceCulture);
            }
        }
        
        internal static string CredentialNamedXWillBeUsedInPlaceOf_1 {
            get {
                return ResourceManager.GetString("CredentialNamedXWillBeUsedInPlaceOf_1", resourceCulture);
            }
        }
        
        internal static string CredentialOwnerName_1 {
            get {
                return ResourceManager.GetString("CredentialOwnerName_1", resourceCulture);
            }
        }
        
        internal static string Credentials {
            get {
                return ResourceManager.GetString("Credentials", resourceCulture);
            }
        }
        
        internal static string CredentialsMustBeSupplied {
            get {
                return ResourceManager.GetString("CredentialsMustBeSupplied", resourceCulture);
            }
        }
        
        internal static string CredentialsRequired {
            get {
                return ResourceManager.GetString("CredentialsRequired", resourceCulture);
            }
        }
        
        internal static string CredentialUsagesLower {
            get {
                return ResourceManager.GetString("CredentialUsagesLower", resourceCulture);
            }
        }
        
        internal static string CredNeededForHostedVmDeployment {
            get {
                return ResourceManager.GetString("CredNeededForHostedVmDeployment", resourceCulture);
            }
        }
        
        internal static string Critical {
            get {
                return ResourceManager.GetString("Critical", resourceCulture);
            }
        }
        
        internal static string CsvFiles {
            get {
                return ResourceManager.GetString("CsvFiles", resourceCulture);
            }
        }
        
        internal static string CurrentCredential_1 {
            get {
                return ResourceManager.GetString("CurrentCredential_1", resourceCulture);
            }
        }
        
        internal static string CurrentCredentialNone {
            get {
                return ResourceManager.GetString("CurrentCredentialNone", resourceCulture);
            }
        }
        
        internal static string CurrentDsSelectionWillFailDeploy {
            get {
                return ResourceManager.GetString("CurrentDsSelectionWillFailDeploy", resourceCulture);
            }
        }
        
        internal static string CurrentlyAvailable {
            get {
                return ResourceManager.GetString("CurrentlyAvailable", resourceCulture);
            }
        }
        
        internal static string CurrentlyDeployable {
            get {
                return ResourceManager.GetString("CurrentlyDeployable", resourceCulture);
            }
        }
        
        internal static string CurrentSPVerbose {
            get {
                return ResourceManager.GetString("CurrentSPVerbose", resourceCulture);
            }
        }
        
        internal static string CustDepActionAll {
            get {
                return ResourceManager.GetString("CustDepActionAll", resourceCulture);
            }
        }
        
        internal static string CustDepActionSelectedPatch {
            get {
                return ResourceManager.GetString("CustDepActionSelectedPatch", resourceCulture);
            }
        }
        
        internal static string CustDepActionServicePack {
            get {
                return ResourceManager.GetString("CustDepActionServicePack", resourceCulture);
            }
        }
        
        internal static string CustomActions {
            get {
                return ResourceManager.GetString("CustomActions", resourceCulture);
            }
        }
        
        internal static string CustomActionSaveTemplateNow {
            get {
                return ResourceManager.GetString("CustomActionSaveTemplateNow", resourceCulture);
            }
        }
        
        internal static string CustomActionValidTemplateRequired {
            get {
                return ResourceManager.GetString("CustomActionValidTemplateRequired", resourceCulture);
            }
        }
        
        internal static string CustomDeployActionsDialogFilter {
            get {
                return ResourceManager.GetString("CustomDeployActionsDialogFilter", resourceCulture);
            }
        }
        
        internal static string CustomPatches {
            get {
                return ResourceManager.GetString("CustomPatches", resourceCulture);
            }
        }
        
        internal static string CustomPatchesChangesXY {
            get {
                return ResourceManager.GetString("CustomPatchesChangesXY", resourceCulture);
            }
        }
        
        internal static string DatabaseConnectionFailureSuggestion {
            get {
                return ResourceManager.GetString("DatabaseConnectionFailureSuggestion", resourceCulture);
            }
        }
        
        internal static string DatabaseMaintenance {
            get {
                return ResourceManager.GetString("DatabaseMaintenance", resourceCulture);
            }
        }
        
        internal static string DataFiles {
            get {
                return ResourceManager.GetString("DataFiles", resourceCulture);
            }
        }
        
        internal static string DataRollupImportWarning {
            get {
                return ResourceManager.GetString("DataRollupImportWarning", resourceCulture);
            }
        }
        
        internal static string DataVersions_1 {
            get {
                return ResourceManager.GetString("DataVersions_1", resourceCulture);
            }
        }
        
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        internal static string DefaultAssetScanTemplates {
            get {
                return ResourceManager.GetString("DefaultAssetScanTemplates", resourceCulture);
            }
        }
        
        internal static string DefaultMachineGroups {
            get {
                return ResourceManager.GetString("DefaultMachineGroups", resourceCulture);
            }
        }
        
        internal static string DefaultNixPatchDeploymentConfigurations {
            get {
                return ResourceManager.GetString("DefaultNixPatchDeploymentConfigurations", resourceCulture);
            }
        }
        
        internal static string DefaultNixPatchScanConfigurations {
            get {
                return ResourceManager.GetString("DefaultNixPatchScanConfigurations", resourceCulture);
            }
        }
        
        internal static string DefaultPatchDeploymentTemplates {
            get {
                return ResourceManager.GetString("DefaultPatchDeploymentTemplates", resourceCulture);
            }
        }
        
        internal static string DefaultPatchScanTemplates {
            get {
                return ResourceManager.GetString("DefaultPatchScanTemplates", resourceCulture);
            }
        }
        
        internal static string DefaultPowerStateTemplates {
            get {
                return ResourceManager.GetString("DefaultPowerStateTemplates", resourceCulture);
            }
        }
        
        internal static string DefaultUpdateText_1 {
            get {
                return ResourceManager.GetString("DefaultUpdateText_1", resourceCulture);
            }
        }
        
        internal static string DefaultXHint_1 {
            get {
                return ResourceManager.GetString("DefaultXHint_1", resourceCulture);
            }
        }
        
        internal static string DefineCredential {
            get {
                return ResourceManager.GetString("DefineCredential", resourceCulture);
            }
        }
        
        internal static string Definitions {
            get {
                return ResourceManager.GetString("Definitions", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string DeleteACPrompt_2 {
            get {
                return ResourceManager.GetString("DeleteACPrompt_2", resourceCulture);
            }
        }
        
        internal static string DeleteACVersionInUseMessage_2 {
            get {
                return ResourceManager.GetString("DeleteACVersionInUseMessage_2", resourceCulture);
            }
        }
        
        internal static string DeleteACVersionMessage_3 {
            get {
                return ResourceManager.GetString("DeleteACVersionMessage_3", resourceCulture);
            }
        }
        
        internal static string DeleteACVersionPrompt_1 {
            get {
                return ResourceManager.GetString("DeleteACVersionPrompt_1", resourceCulture);
            }
        }
        
        internal static string DeleteAgentComponentErrorTitle_1 {
            get {
                return ResourceManager.GetString("DeleteAgentComponentErrorTitle_1", resourceCulture);
            }
        }
        
        internal static string DeleteAgentComponentMessage_3 {
            get {
                return ResourceManager.GetString("DeleteAgentComponentMessage_3", resourceCulture);
            }
        }
        
        internal static string DeleteAgentKeys {
            get {
                return ResourceManager.GetString("DeleteAgentKeys", resourceCulture);
            }
        }
        
        internal static string DeleteAgentKeysPrompt_2 {
            get {
                return ResourceManager.GetString("DeleteAgentKeysPrompt_2", resourceCulture);
            }
        }
        
        internal static string DeleteAllAssetScans {
            get {
                return ResourceManager.GetString("DeleteAllAssetScans", resourceCulture);
            }
        }
        
        internal static string DeleteAllPatchDeployments {
            get {
                return ResourceManager.GetString("DeleteAllPatchDeployments", resourceCulture);
            }
        }
        
        internal static string DeleteAllPatchScans {
            get {
                return ResourceManager.GetString("DeleteAllPatchScans", resourceCulture);
            }
        }
        
        internal static string DeleteAllPowerStatusScans {
            get {
                return ResourceManager.GetString("DeleteAllPowerStatusScans", resourceCulture);
            }
        }
        
        internal static string DeleteAllScriptRuns {
            get {
                return ResourceManager.GetString("DeleteAllScriptRuns", resourceCulture);
            }
        }
        
        internal static string DeleteContact {
            get {
                return ResourceManager.GetString("DeleteContact", resourceCulture);
            }
        }
        
        internal static string DeleteContactPrompt {
            get {
                return ResourceManager.GetString("DeleteContactPrompt", resourceCulture);
            }
        }
        
        internal static string DeleteContactsPrompt {
            get {
                return ResourceManager.GetString("DeleteContactsPrompt", resourceCulture);
            }
        }
        
        internal static string DeleteCredential {
            get {
                return ResourceManager.GetString("DeleteCredential", resourceCulture);
            }
        }
        
        internal static string DeleteCredentialsWarning_1 {
            get {
                return ResourceManager.GetString("DeleteCredentialsWarning_1", resourceCulture);
            }
        }
        
        internal static string DeleteCredentialWarning {
            get {
                return ResourceManager.GetString("DeleteCredentialWarning", resourceCulture);
            }
        }
        
        internal static string DeleteDeploymentWarning {
            get {
                return ResourceManager.GetString("DeleteDeploymentWarning", resourceCulture);
            }
        }
        
        internal static string DeleteDirectoryServerPrompt {
            get {
                return ResourceManager.GetString("DeleteDirectoryServerPrompt", resourceCulture);
            }
        }
        
        internal static string DeleteDirectoryServerTitle {
            get {
                return ResourceManager.GetString("DeleteDirectoryServerTitle", resourceCulture);
            }
        }
        
        internal static string DeletedItem_2 {
            get {
                return ResourceManager.GetString("DeletedItem_2", resourceCulture);
            }
        }
        
        internal static string DeleteFile_1 {
            get {
                return ResourceManager.GetString("DeleteFile_1", resourceCulture);
            }
        }
        
        internal static string DeleteFilePrompt_1 {
            get {
                return ResourceManager.GetString("DeleteFilePrompt_1", resourceCulture);
            }
        }
        
        internal static string DeleteFileTitle {
            get {
                return ResourceManager.GetString("DeleteFileTitle", resourceCulture);
            }
        }
        
        internal static string DeleteIPRange {
            get {
                return ResourceManager.GetString("DeleteIPRange", resourceCulture);
            }
        }
        
        internal static string DeleteItemPrompt_2 {
            get {
                return ResourceManager.GetString("DeleteItemPrompt_2", resourceCulture);
            }
        }
        
        internal static string DeleteItems_1 {
            get {
                return ResourceManager.GetString("DeleteItems_1", resourceCulture);
            }
        }
        
        internal static string DeleteLogs {
            get {
                return ResourceManager.GetString("DeleteLogs", resourceCulture);
            }
        }
        
        internal static string DeleteMachineAgentWarning {
            get {
                return ResourceManager.GetString("DeleteMachineAgentWarning", resourceCulture);
            }
        }
        
        internal static string DeleteMachineGroupMembers {
            get {
                return ResourceManager.GetString("DeleteMachineGroupMembers", resourceCulture);
            }
        }
        
        internal static string DeleteMachinesTitle {
            get {
                return ResourceManager.GetString("DeleteMachinesTitle", resourceCulture);
            }
        }
        
        internal static string DeleteMachineWarning {
            get {
                return ResourceManager.GetString("DeleteMachineWarning", resourceCulture);
            }
        }
        
        internal static string DeleteNixPatchGroupComponentDeploymentConfigurationMessage_2 {
            get {
                return ResourceManager.GetString("DeleteNixPatchGroupComponentDeploymentConfigurationMessage_2", resourceCulture);
            }
        }
        
        internal static string DeleteNixPatchGroupComponentScanAndDeploymentConfigurationsMessage_3 {
            get {
                return ResourceManager.GetString("DeleteNixPatchGroupComponentScanAndDeploymentConfigurationsMessage_3", resourceCulture);
            }
        }
        
        internal static string DeleteNixPatchGroupComponentScanConfigurationMessage_2 {
            get {
                return ResourceManager.GetString("DeleteNixPatchGroupComponentScanConfigurationMessage_2", resourceCulture);
            }
        }
        
        internal static string DeletePatchGroupComponentMessage_2 {
            get {
                return ResourceManager.GetString("DeletePatchGroupComponentMessage_2", resourceCulture);
            }
        }
        
        internal static string DeleteQuestion {
            get {
                return ResourceManager.GetString("DeleteQuestion", resourceCulture);
            }
        }
        
        internal static string DeleteRunResults {
            get {
                return ResourceManager.GetString("DeleteRunResults", resourceCulture);
            }
        }
        
        internal static string DeleteScriptsCaption {
            get {
                return ResourceManager.GetString("DeleteScriptsCaption", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedAssetScans {
            get {
                return ResourceManager.GetString("DeleteSelectedAssetScans", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedFiles {
            get {
                return ResourceManager.GetString("DeleteSelectedFiles", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedMachinesQuestion {
            get {
                return ResourceManager.GetString("DeleteSelectedMachinesQuestion", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedPatchDeployments {
            get {
                return ResourceManager.GetString("DeleteSelectedPatchDeployments", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedPatchScans {
            get {
                return ResourceManager.GetString("DeleteSelectedPatchScans", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedPowerStatusScans {
            get {
                return ResourceManager.GetString("DeleteSelectedPowerStatusScans", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedScriptResults {
            get {
                return ResourceManager.GetString("DeleteSelectedScriptResults", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedServersFromMachineGroup {
            get {
                return ResourceManager.GetString("DeleteSelectedServersFromMachineGroup", resourceCulture);
            }
        }
        
        internal static string DeleteServerCaption {
            get {
                return ResourceManager.GetString("DeleteServerCaption", resourceCulture);
            }
        }
        
        internal static string DeleteSmartFilterPrompt_1 {
            get {
                return ResourceManager.GetString("DeleteSmartFilterPrompt_1", resourceCulture);
            }
        }
        
        internal static string DeleteSmartFilterTitle {
            get {
                return ResourceManager.GetString("DeleteSmartFilterTitle", resourceCulture);
            }
        }
        
        internal static string DeleteSnapshotsOldThanDays_1 {
            get {
                return ResourceManager.GetString("DeleteSnapshotsOldThanDays_1", resourceCulture);
            }
        }
        
        internal static string DeleteTask {
            get {
                return ResourceManager.GetString("DeleteTask", resourceCulture);
            }
        }
        
        internal static string DeleteVirtualServer {
            get {
                return ResourceManager.GetString("DeleteVirtualServer", resourceCulture);
            }
        }
        
        internal static string DeleteVirtualServerCaption {
            get {
                return ResourceManager.GetString("DeleteVirtualServerCaption", resourceCulture);
            }
        }
        
        internal static string DeleteVirtualServers {
            get {
                return ResourceManager.GetString("DeleteVirtualServers", resourceCulture);
            }
        }
        
        internal static string DeleteVirtualServersFromAllGroups {
            get {
                return ResourceManager.GetString("DeleteVirtualServersFromAllGroups", resourceCulture);
            }
        }
        
        internal static string DeleteVirtualServerWithGroups {
            get {
                return ResourceManager.GetString("DeleteVirtualServerWithGroups", resourceCulture);
            }
        }
        
        internal static string DeletingScriptsWillDeleteTemplates {
            get {
                return ResourceManager.GetString("DeletingScriptsWillDeleteTemplates", resourceCulture);
            }
        }
        
        internal static string DeletingTheLogs {
            get {
                return ResourceManager.GetString("DeletingTheLogs", resourceCulture);
            }
        }
        
        internal static string Deploy {
            get {
                return ResourceManager.GetString("Deploy", resourceCulture);
            }
        }
        
        internal static string DeployMachinesMayReboot {
            get {
                return ResourceManager.GetString("DeployMachinesMayReboot", resourceCulture);
            }
        }
        
        internal static string DeployMachinesWillReboot {
            get {
                return ResourceManager.GetString("DeployMachinesWillReboot", resourceCulture);
            }
        }
        
        internal static string Deployment {
            get {
                return ResourceManager.GetString("Deployment", resourceCulture);
            }
        }
        
        internal static string DeploymentCanceledByUser {
            get {
                return ResourceManager.GetString("DeploymentCanceledByUser", resourceCulture);
            }
        }
        
        internal static string DeploymentDefaultCredential {
            get {
                return ResourceManager.GetString("DeploymentDefaultCredential", resourceCulture);
            }
        }
        
        internal static string DeploymentFailed {
            get {
                return ResourceManager.GetString("DeploymentFailed", resourceCulture);
            }
        }
        
        internal static string DeploymentFailedPrimary {
            get {
                return ResourceManager.GetString("DeploymentFailedPrimary", resourceCulture);
            }
        }
        
        internal static string DeploymentFailedSecondary {
            get {
                return ResourceManager.GetString("DeploymentFailedSecondary", resourceCulture);
            }
        }
        
        internal static string DeploymentMachinesExcluded {
            get {
                return ResourceManager.GetString("DeploymentMachinesExcluded", resourceCulture);
            }
        }
        
        internal static string DeploymentNotification {
            get {
                return ResourceManager.GetString("DeploymentNotification", resourceCulture);
            }
        }
        
        internal static string DeploymentNotificationDescription {
            get {
                return ResourceManager.GetString("DeploymentNotificationDescription", resourceCulture);
            }
        }
        
        internal static string DeploymentReportsWillBeEmailed {
            get {
                return ResourceManager.GetString("DeploymentReportsWillBeEmailed", resourceCulture);
            }
        }
        
        internal static string DeploymentSeatsExceeded {
            get {
                return ResourceManager.GetString("DeploymentSeatsExceeded", resourceCulture);
            }
        }
        
        internal static string DeploymentTemplateTitle {
            get {
                return ResourceManager.GetString("DeploymentTemplateTitle", resourceCulture);
            }
        }
        
        internal static string DeploymentToXY {
            get {
                return ResourceManager.GetString("DeploymentToXY", resourceCulture);
            }
        }
        
        internal static string DeploymentUninstallAtReboot {
            get {
                return ResourceManager.GetString("DeploymentUninstallAtReboot", resourceCulture);
            }
        }
        
        internal static string DeploymentUninstallCopyOnly {
            get {
                return ResourceManager.GetString("DeploymentUninstallCopyOnly", resourceCulture);
            }
        }
        
        internal static string DeploymentUninstallImmediate {
            get {
                return ResourceManager.GetString("DeploymentUninstallImmediate", resourceCulture);
            }
        }
        
        internal static string DeploymentUninstallPatches {
            get {
                return ResourceManager.GetString("DeploymentUninstallPatches", resourceCulture);
            }
        }
        
        internal static string DeploymentUninstallSnippitInstall {
            get {
                return ResourceManager.GetString("DeploymentUninstallSnippitInstall", resourceCulture);
            }
        }
        
        internal static string DeploymentUninstallSnippitUninstall {
            get {
                return ResourceManager.GetString("DeploymentUninstallSnippitUninstall", resourceCulture);
            }
        }
        
        internal static string DeploySelectedPatchesTitle {
            get {
                return ResourceManager.GetString("DeploySelectedPatchesTitle", resourceCulture);
            }
        }
        
        internal static string DeployServicePack {
            get {
                return ResourceManager.GetString("DeployServicePack", resourceCulture);
            }
        }
        
        internal static string DeployStatusVerboseLog_1 {
            get {
                return ResourceManager.GetString("DeployStatusVerboseLog_1", resourceCulture);
            }
        }
        
        internal static string DirectoryServerExists_1 {
            get {
                return ResourceManager.GetString("DirectoryServerExists_1", resourceCulture);
            }
        }
        
        internal static string DirectoryServerLower {
            get {
                return ResourceManager.GetString("DirectoryServerLower", resourceCulture);
            }
        }
        
        internal static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        internal static string DisapprovingScriptsWillDeleteTemplates {
            get {
                return ResourceManager.GetString("DisapprovingScriptsWillDeleteTemplates", resourceCulture);
            }
        }
        
        internal static string DisconnectedFromWithRetry_2 {
            get {
                return ResourceManager.GetString("DisconnectedFromWithRetry_2", resourceCulture);
            }
        }
        
        internal static string DisconnectFromX {
            get {
                return ResourceManager.GetString("DisconnectFromX", resourceCulture);
            }
        }
        
        internal static string Discovered {
            get {
                return ResourceManager.GetString("Discovered", resourceCulture);
            }
        }
        
        internal static string DiscoveryFilterAlreadyExists {
            get {
                return ResourceManager.GetString("DiscoveryFilterAlreadyExists", resourceCulture);
            }
        }
        
        internal static string Disk {
            get {
                return ResourceManager.GetString("Disk", resourceCulture);
            }
        }
        
        internal static string DisplayMessageRebootOnLogOff {
            get {
                return ResourceManager.GetString("DisplayMessageRebootOnLogOff", resourceCulture);
            }
        }
        
        internal static string DisplayRebootTimerXSeconds {
            get {
                return ResourceManager.GetString("DisplayRebootTimerXSeconds", resourceCulture);
            }
        }
        
        internal static string DistinctProductListCapWarning_1 {
            get {
                return ResourceManager.GetString("DistinctProductListCapWarning_1", resourceCulture);
            }
        }
        
        internal static string DistributionServer {
            get {
                return ResourceManager.GetString("DistributionServer", resourceCulture);
            }
        }
        
        internal static string DistributionServerConfiguration {
            get {
                return ResourceManager.GetString("DistributionServerConfiguration", resourceCulture);
            }
        }
        
        internal static string DistributionServerDeletedByAnotherUser {
            get {
                return ResourceManager.GetString("DistributionServerDeletedByAnotherUser", resourceCulture);
            }
        }
        
        internal static string DistributionServerLowercase {
            get {
                return ResourceManager.GetString("DistributionServerLowercase", resourceCulture);
            }
        }
        
        internal static string DistributionServers {
            get {
                return ResourceManager.GetString("DistributionServers", resourceCulture);
            }
        }
        
        internal static string DistributionServersNotConfigurued {
            get {
                return ResourceManager.GetString("DistributionServersNotConfigurued", resourceCulture);
            }
        }
        
        internal static string DistributionServerSyncWillCompleteInTheBackground {
            get {
                return ResourceManager.GetString("DistributionServerSyncWillCompleteInTheBackground", resourceCulture);
            }
        }
        
        internal static string DistributionServerWasDeleted_1 {
            get {
                return ResourceManager.GetString("DistributionServerWasDeleted_1", resourceCulture);
            }
        }
        
        internal static string DistroServerXIsDefinitionSource_1 {
            get {
                return ResourceManager.GetString("DistroServerXIsDefinitionSource_1", resourceCulture);
            }
        }
        
        internal static string DistroServerXIsPatchSource_1 {
            get {
                return ResourceManager.GetString("DistroServerXIsPatchSource_1", resourceCulture);
            }
        }
        
        internal static string DistroServerXIsUsedByBothSources_1 {
            get {
                return ResourceManager.GetString("DistroServerXIsUsedByBothSources_1", resourceCulture);
            }
        }
        
        internal static string DomainController {
            get {
                return ResourceManager.GetString("DomainController", resourceCulture);
            }
        }
        
        internal static string DomainName {
            get {
                return ResourceManager.GetString("DomainName", resourceCulture);
            }
        }
        
        internal static string DomainNameInvalidCharacters_2 {
            get {
                return ResourceManager.GetString("DomainNameInvalidCharacters_2", resourceCulture);
            }
        }
        
        internal static string DomainNameLengthInvalid_2 {
            get {
                return ResourceManager.GetString("DomainNameLengthInvalid_2", resourceCulture);
            }
        }
        
        internal static string DomainNamesCannotHaveSpaces {
            get {
                return ResourceManager.GetString("DomainNamesCannotHaveSpaces", resourceCulture);
            }
        }
        
        internal static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        internal static string DoNotRebootAfterDeployment {
            get {
                return ResourceManager.GetString("DoNotRebootAfterDeployment", resourceCulture);
            }
        }
        
        internal static string DoNotRebootAfterExecution {
            get {
                return ResourceManager.GetString("DoNotRebootAfterExecution", resourceCulture);
            }
        }
        
        internal static string DoNotRebootBeforeDeployment {
            get {
                return ResourceManager.GetString("DoNotRebootBeforeDeployment", resourceCulture);
            }
        }
        
        internal static string DoNotRebootBeforeExecution {
            get {
                return ResourceManager.GetString("DoNotRebootBeforeExecution", resourceCulture);
            }
        }
        
        internal static string DoNotRemoveTempDeploymentFiles {
            get {
                return ResourceManager.GetString("DoNotRemoveTempDeploymentFiles", resourceCulture);
            }
        }
        
        internal static string DoNotSaveKeepVirtualServers {
            get {
                return ResourceManager.GetString("DoNotSaveKeepVirtualServers", resourceCulture);
            }
        }
        
        internal static string DoNotSendMessagesToTracker {
            get {
                return ResourceManager.GetString("DoNotSendMessagesToTracker", resourceCulture);
            }
        }
        
        internal static string DoNotShowRemoteDialog {
            get {
                return ResourceManager.GetString("DoNotShowRemoteDialog", resourceCulture);
            }
        }
        
        internal static string DoNotShutdownIisServer {
            get {
                return ResourceManager.GetString("DoNotShutdownIisServer", resourceCulture);
            }
        }
        
        internal static string DoNotShutdownSqlServer {
            get {
                return ResourceManager.GetString("DoNotShutdownSqlServer", resourceCulture);
            }
        }
        
        internal static string DontUpdateListeningAgents {
            get {
                return ResourceManager.GetString("DontUpdateListeningAgents", resourceCulture);
            }
        }
        
        internal static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        internal static string DownloadCultureNotice_2 {
            get {
                return ResourceManager.GetString("DownloadCultureNotice_2", resourceCulture);
            }
        }
        
        internal static string DownloadCultureOnePatchNotice_1 {
            get {
                return ResourceManager.GetString("DownloadCultureOnePatchNotice_1", resourceCulture);
            }
        }
        
        internal static string DownloadDiskSpacePrompt_3 {
            get {
                return ResourceManager.GetString("DownloadDiskSpacePrompt_3", resourceCulture);
            }
        }
        
        internal static string Downloaded {
            get {
                return ResourceManager.GetString("Downloaded", resourceCulture);
            }
        }
        
        internal static string DownloadFromCustomShareWarning {
            get {
                return ResourceManager.GetString("DownloadFromCustomShareWarning", resourceCulture);
            }
        }
        
        internal static string DownloadHelpChmInstructions_2 {
            get {
                return ResourceManager.GetString("DownloadHelpChmInstructions_2", resourceCulture);
            }
        }
        
        internal static string DownloadLocalHelpInstructionsTitle {
            get {
                return ResourceManager.GetString("DownloadLocalHelpInstructionsTitle", resourceCulture);
            }
        }
        
        internal static string DownloadPatches {
            get {
                return ResourceManager.GetString("DownloadPatches", resourceCulture);
            }
        }
        
        internal static string DownloadPathIsNotValid_1 {
            get {
                return ResourceManager.GetString("DownloadPathIsNotValid_1", resourceCulture);
            }
        }
        
        internal static string DownloadProgress_4 {
            get {
                return ResourceManager.GetString("DownloadProgress_4", resourceCulture);
            }
        }
        
        internal static string Downloads {
            get {
                return ResourceManager.GetString("Downloads", resourceCulture);
            }
        }
        
        internal static string DownloadSelectedFiles {
            get {
                return ResourceManager.GetString("DownloadSelectedFiles", resourceCulture);
            }
        }
        
        internal static string DownloadSelectedFilesPrompt_2 {
            get {
                return ResourceManager.GetString("DownloadSelectedFilesPrompt_2", resourceCulture);
            }
        }
        
        internal static string DownloadSelectedFilesPromptUnknownSpace_1 {
            get {
                return ResourceManager.GetString("DownloadSelectedFilesPromptUnknownSpace_1", resourceCulture);
            }
        }
        
        internal static string DownloadsWillComplete {
            get {
                return ResourceManager.GetString("DownloadsWillComplete", resourceCulture);
            }
        }
        
        internal static string DoYouWantToImportNow {
            get {
                return ResourceManager.GetString("DoYouWantToImportNow", resourceCulture);
            }
        }
        
        internal static string DuplicateAnAgentPolicy {
            get {
                return ResourceManager.GetString("DuplicateAnAgentPolicy", resourceCulture);
            }
        }
        
        internal static string DuplicateAnLabel {
            get {
                return ResourceManager.GetString("DuplicateAnLabel", resourceCulture);
            }
        }
        
        internal static string DuplicateContact {
            get {
                return ResourceManager.GetString("DuplicateContact", resourceCulture);
            }
        }
        
        internal static string DuplicateContactMessage {
            get {
                return ResourceManager.GetString("DuplicateContactMessage", resourceCulture);
            }
        }
        
        internal static string DuplicateLabel {
            get {
                return ResourceManager.GetString("DuplicateLabel", resourceCulture);
            }
        }
        
        internal static string DuplicateName_2 {
            get {
                return ResourceManager.GetString("DuplicateName_2", resourceCulture);
            }
        }
        
        internal static string DuplicateOf {
            get {
                return ResourceManager.GetString("DuplicateOf", resourceCulture);
            }
        }
        
        internal static string DuplicateServerName {
            get {
                return ResourceManager.GetString("DuplicateServerName", resourceCulture);
            }
        }
    }
}
