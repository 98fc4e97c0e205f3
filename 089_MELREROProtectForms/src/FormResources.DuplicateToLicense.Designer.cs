namespace MELRERO.Protect.Forms
{
  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  internal partial class FormResources {
    
    internal static string DuplicateTask {
      get {
        return ResourceManager.GetString("DuplicateTask", resourceCulture);
      }
    }
    
    internal static string DuringExecution {
      get {
        return ResourceManager.GetString("DuringExecution", resourceCulture);
      }
    }
    
    internal static string EditCommentForThisVersion {
      get {
        return ResourceManager.GetString("EditCommentForThisVersion", resourceCulture);
      }
    }
    
    internal static string EditCredential {
      get {
        return ResourceManager.GetString("EditCredential", resourceCulture);
      }
    }
    
    internal static string EditMachineGroup_1 {
      get {
        return ResourceManager.GetString("EditMachineGroup_1", resourceCulture);
      }
    }
    
    internal static string EditMachineGroupPath {
      get {
        return ResourceManager.GetString("EditMachineGroupPath", resourceCulture);
      }
    }
    
    internal static string EditNixPatchDeploymentConfigurationPath {
      get {
        return ResourceManager.GetString("EditNixPatchDeploymentConfigurationPath", resourceCulture);
      }
    }
    
    internal static string EditNixPatchGroupPath {
      get {
        return ResourceManager.GetString("EditNixPatchGroupPath", resourceCulture);
      }
    }
    
    internal static string EditNixPatchScanConfigurationPath {
      get {
        return ResourceManager.GetString("EditNixPatchScanConfigurationPath", resourceCulture);
      }
    }
    
    internal static string EditNote {
      get {
        return ResourceManager.GetString("EditNote", resourceCulture);
      }
    }
    
    internal static string EditPatchDeploymentTemplatePath {
      get {
        return ResourceManager.GetString("EditPatchDeploymentTemplatePath", resourceCulture);
      }
    }
    
    internal static string EditPatchGroup {
      get {
        return ResourceManager.GetString("EditPatchGroup", resourceCulture);
      }
    }
    
    internal static string EditPatchGroupPath {
      get {
        return ResourceManager.GetString("EditPatchGroupPath", resourceCulture);
      }
    }
    
    internal static string EditPatchScanTemplatePath {
      get {
        return ResourceManager.GetString("EditPatchScanTemplatePath", resourceCulture);
      }
    }
    
    internal static string EditScheduledSnapshotMaintenance_1 {
      get {
        return ResourceManager.GetString("EditScheduledSnapshotMaintenance_1", resourceCulture);
      }
    }
    
    internal static string EditSnapshotMaintenanceInstruction_1 {
      get {
        return ResourceManager.GetString("EditSnapshotMaintenanceInstruction_1", resourceCulture);
      }
    }
    
    internal static string EditSnapshotMaintenanceTasksInstruction_1 {
      get {
        return ResourceManager.GetString("EditSnapshotMaintenanceTasksInstruction_1", resourceCulture);
      }
    }
    
    internal static string EditThePathFor_1 {
      get {
        return ResourceManager.GetString("EditThePathFor_1", resourceCulture);
      }
    }
    
    internal static string EditVI {
      get {
        return ResourceManager.GetString("EditVI", resourceCulture);
      }
    }
    
    internal static string EffectivelyInstalled {
      get {
        return ResourceManager.GetString("EffectivelyInstalled", resourceCulture);
      }
    }
    
    internal static string Elipsis {
      get {
        return ResourceManager.GetString("Elipsis", resourceCulture);
      }
    }
    
    internal static string Email {
      get {
        return ResourceManager.GetString("Email", resourceCulture);
      }
    }
    
    internal static string EmailChangeGroupName {
      get {
        return ResourceManager.GetString("EmailChangeGroupName", resourceCulture);
      }
    }
    
    internal static string EMailError {
      get {
        return ResourceManager.GetString("EMailError", resourceCulture);
      }
    }
    
    internal static string EmailOptionsValidation {
      get {
        return ResourceManager.GetString("EmailOptionsValidation", resourceCulture);
      }
    }
    
    internal static string EmptyPasswordPrompt {
      get {
        return ResourceManager.GetString("EmptyPasswordPrompt", resourceCulture);
      }
    }
    
    internal static string EmptyUsername {
      get {
        return ResourceManager.GetString("EmptyUsername", resourceCulture);
      }
    }
    
    internal static string Enabled {
      get {
        return ResourceManager.GetString("Enabled", resourceCulture);
      }
    }
    
    internal static string EndOfLifeNotification_3 {
      get {
        return ResourceManager.GetString("EndOfLifeNotification_3", resourceCulture);
      }
    }
    
    internal static string EndOfLifePagesLowercase {
      get {
        return ResourceManager.GetString("EndOfLifePagesLowercase", resourceCulture);
      }
    }
    
    internal static string EndOfLifeReached_2 {
      get {
        return ResourceManager.GetString("EndOfLifeReached_2", resourceCulture);
      }
    }
    
    internal static string EndOfLifeSoon_3 {
      get {
        return ResourceManager.GetString("EndOfLifeSoon_3", resourceCulture);
      }
    }
    
    internal static string EnterCcommentForThisVersion {
      get {
        return ResourceManager.GetString("EnterCcommentForThisVersion", resourceCulture);
      }
    }
    
    internal static string EnterCommandToExecute {
      get {
        return ResourceManager.GetString("EnterCommandToExecute", resourceCulture);
      }
    }
    
    internal static string EnterFileToPush {
      get {
        return ResourceManager.GetString("EnterFileToPush", resourceCulture);
      }
    }
    
    internal static string EnterMachineGroupName {
      get {
        return ResourceManager.GetString("EnterMachineGroupName", resourceCulture);
      }
    }
    
    internal static string EnterPatchCommentPrompt {
      get {
        return ResourceManager.GetString("EnterPatchCommentPrompt", resourceCulture);
      }
    }
    
    internal static string EnterPolicyName {
      get {
        return ResourceManager.GetString("EnterPolicyName", resourceCulture);
      }
    }
    
    internal static string EnterUniqueName {
      get {
        return ResourceManager.GetString("EnterUniqueName", resourceCulture);
      }
    }
    
    internal static string EnterValidEmail {
      get {
        return ResourceManager.GetString("EnterValidEmail", resourceCulture);
      }
    }
    
    internal static string EnterValidUNCPath {
      get {
        return ResourceManager.GetString("EnterValidUNCPath", resourceCulture);
      }
    }
    
    internal static string EnterValidURL {
      get {
        return ResourceManager.GetString("EnterValidURL", resourceCulture);
      }
    }
    
    internal static string EntireNetwork {
      get {
        return ResourceManager.GetString("EntireNetwork", resourceCulture);
      }
    }
    
    internal static string EnvironmentSettingsMustBeBound {
      get {
        return ResourceManager.GetString("EnvironmentSettingsMustBeBound", resourceCulture);
      }
    }
    
    internal static string Error {
      get {
        return ResourceManager.GetString("Error", resourceCulture);
      }
    }
    
    internal static string ErrorInvalidIPAddress {
      get {
        return ResourceManager.GetString("ErrorInvalidIPAddress", resourceCulture);
      }
    }
    
    internal static string ErrorMissingSafeReboot {
      get {
        return ResourceManager.GetString("ErrorMissingSafeReboot", resourceCulture);
      }
    }
    
    internal static string ErrorOnMachine_2 {
      get {
        return ResourceManager.GetString("ErrorOnMachine_2", resourceCulture);
      }
    }
    
    internal static string ErrorPolicyTaskName {
      get {
        return ResourceManager.GetString("ErrorPolicyTaskName", resourceCulture);
      }
    }
    
    internal static string ErrorSavingUserRoleAssignments {
      get {
        return ResourceManager.GetString("ErrorSavingUserRoleAssignments", resourceCulture);
      }
    }
    
    internal static string ErrorWmiHardwareAssetScanIncomplete {
      get {
        return ResourceManager.GetString("ErrorWmiHardwareAssetScanIncomplete", resourceCulture);
      }
    }
    
    internal static string ESXiHypervisor {
      get {
        return ResourceManager.GetString("ESXiHypervisor", resourceCulture);
      }
    }
    
    internal static string EsxiHypervisors {
      get {
        return ResourceManager.GetString("EsxiHypervisors", resourceCulture);
      }
    }
    
    internal static string EventDetailsTitle {
      get {
        return ResourceManager.GetString("EventDetailsTitle", resourceCulture);
      }
    }
    
    internal static string EventHistory {
      get {
        return ResourceManager.GetString("EventHistory", resourceCulture);
      }
    }
    
    internal static string EventHistoryLowercase {
      get {
        return ResourceManager.GetString("EventHistoryLowercase", resourceCulture);
      }
    }
    
    internal static string EventHistoryViewCapWarning_1 {
      get {
        return ResourceManager.GetString("EventHistoryViewCapWarning_1", resourceCulture);
      }
    }
    
    internal static string EventHistoryViewCommunicationWarning {
      get {
        return ResourceManager.GetString("EventHistoryViewCommunicationWarning", resourceCulture);
      }
    }
    
    internal static string ExceededDeploymentSeats {
      get {
        return ResourceManager.GetString("ExceededDeploymentSeats", resourceCulture);
      }
    }
    
    internal static string Exclude {
      get {
        return ResourceManager.GetString("Exclude", resourceCulture);
      }
    }
    
    internal static string ExcludeAll {
      get {
        return ResourceManager.GetString("ExcludeAll", resourceCulture);
      }
    }
    
    internal static string ExcludeSPVerbose {
      get {
        return ResourceManager.GetString("ExcludeSPVerbose", resourceCulture);
      }
    }
    
    internal static string ExecutionLowercase {
      get {
        return ResourceManager.GetString("ExecutionLowercase", resourceCulture);
      }
    }
    
    internal static string ExistingMachineGroup {
      get {
        return ResourceManager.GetString("ExistingMachineGroup", resourceCulture);
      }
    }
    
    internal static string ExitPrompt {
      get {
        return ResourceManager.GetString("ExitPrompt", resourceCulture);
      }
    }
    
    internal static string ExpandThisTask {
      get {
        return ResourceManager.GetString("ExpandThisTask", resourceCulture);
      }
    }
    
    internal static string ExpectedNixPatchDefinitions_1 {
      get {
        return ResourceManager.GetString("ExpectedNixPatchDefinitions_1", resourceCulture);
      }
    }
    
    internal static string ExpectedWindowsPatchDefinitions {
      get {
        return ResourceManager.GetString("ExpectedWindowsPatchDefinitions", resourceCulture);
      }
    }
    
    internal static string Expired {
      get {
        return ResourceManager.GetString("Expired", resourceCulture);
      }
    }
    
    internal static string Export {
      get {
        return ResourceManager.GetString("Export", resourceCulture);
      }
    }
    
    internal static string ExportErrorCaption {
      get {
        return ResourceManager.GetString("ExportErrorCaption", resourceCulture);
      }
    }
    
    internal static string ExportErrorCreatingFile {
      get {
        return ResourceManager.GetString("ExportErrorCreatingFile", resourceCulture);
      }
    }
    
    internal static string ExportErrorWritingFile {
      get {
        return ResourceManager.GetString("ExportErrorWritingFile", resourceCulture);
      }
    }
    
    internal static string ExportGroupItemsAs {
      get {
        return ResourceManager.GetString("ExportGroupItemsAs", resourceCulture);
      }
    }
    
    internal static string ExportWarningCaption {
      get {
        return ResourceManager.GetString("ExportWarningCaption", resourceCulture);
      }
    }
    
    internal static string ExportWarningNestedMachineGroupExists_1 {
      get {
        return ResourceManager.GetString("ExportWarningNestedMachineGroupExists_1", resourceCulture);
      }
    }
    
    internal static string FailedCoreFilesProxyActivate {
      get {
        return ResourceManager.GetString("FailedCoreFilesProxyActivate", resourceCulture);
      }
    }
    
    internal static string FailedCoreFilesRecovery_2 {
      get {
        return ResourceManager.GetString("FailedCoreFilesRecovery_2", resourceCulture);
      }
    }
    
    internal static string FailedToAddServer {
      get {
        return ResourceManager.GetString("FailedToAddServer", resourceCulture);
      }
    }
    
    internal static string FailedToAssignPolicyFormatted_3 {
      get {
        return ResourceManager.GetString("FailedToAssignPolicyFormatted_3", resourceCulture);
      }
    }
    
    internal static string FailedToEnumerate_2 {
      get {
        return ResourceManager.GetString("FailedToEnumerate_2", resourceCulture);
      }
    }
    
    internal static string FailedToSaveOptions {
      get {
        return ResourceManager.GetString("FailedToSaveOptions", resourceCulture);
      }
    }
    
    internal static string FailedToSaveSettings {
      get {
        return ResourceManager.GetString("FailedToSaveSettings", resourceCulture);
      }
    }
    
    internal static string Favorite {
      get {
        return ResourceManager.GetString("Favorite", resourceCulture);
      }
    }
    
    internal static string Favorites {
      get {
        return ResourceManager.GetString("Favorites", resourceCulture);
      }
    }
    
    internal static string FavoritesHeader {
      get {
        return ResourceManager.GetString("FavoritesHeader", resourceCulture);
      }
    }
    
    internal static string file {
      get {
        return ResourceManager.GetString("file", resourceCulture);
      }
    }
    
    internal static string FileRecovery {
      get {
        return ResourceManager.GetString("FileRecovery", resourceCulture);
      }
    }
    
    internal static string files {
      get {
        return ResourceManager.GetString("files", resourceCulture);
      }
    }
    
    internal static string FileSkipKBs {
      get {
        return ResourceManager.GetString("FileSkipKBs", resourceCulture);
      }
    }
    
    internal static string FilterNameSaveNameConflict {
      get {
        return ResourceManager.GetString("FilterNameSaveNameConflict", resourceCulture);
      }
    }
    
    internal static string FilterNameSavePromptMessage {
      get {
        return ResourceManager.GetString("FilterNameSavePromptMessage", resourceCulture);
      }
    }
    
    internal static string FilterNameSaveReadOnly {
      get {
        return ResourceManager.GetString("FilterNameSaveReadOnly", resourceCulture);
      }
    }
    
    internal static string FilterPickerMustBeInitialized {
      get {
        return ResourceManager.GetString("FilterPickerMustBeInitialized", resourceCulture);
      }
    }
    
    internal static string FilterPickerMustHaveGrandparent {
      get {
        return ResourceManager.GetString("FilterPickerMustHaveGrandparent", resourceCulture);
      }
    }
    
    internal static string FilterPowerShellScriptsAndAllFiles {
      get {
        return ResourceManager.GetString("FilterPowerShellScriptsAndAllFiles", resourceCulture);
      }
    }
    
    internal static string FilterTextAndAllFiles {
      get {
        return ResourceManager.GetString("FilterTextAndAllFiles", resourceCulture);
      }
    }
    
    internal static string FindingPatchesToDownload {
      get {
        return ResourceManager.GetString("FindingPatchesToDownload", resourceCulture);
      }
    }
    
    internal static string First {
      get {
        return ResourceManager.GetString("First", resourceCulture);
      }
    }
    
    internal static string FirstPatchScanResult {
      get {
        return ResourceManager.GetString("FirstPatchScanResult", resourceCulture);
      }
    }
    
    internal static string ForcedTimeShouldBeAfterRebootTime {
      get {
        return ResourceManager.GetString("ForcedTimeShouldBeAfterRebootTime", resourceCulture);
      }
    }
    
    internal static string ForceRebootBy {
      get {
        return ResourceManager.GetString("ForceRebootBy", resourceCulture);
      }
    }
    
    internal static string ForceRebootInXMinutes {
      get {
        return ResourceManager.GetString("ForceRebootInXMinutes", resourceCulture);
      }
    }
    
    internal static string Found {
      get {
        return ResourceManager.GetString("Found", resourceCulture);
      }
    }
    
    internal static string Fourth {
      get {
        return ResourceManager.GetString("Fourth", resourceCulture);
      }
    }
    
    internal static string Fqdn {
      get {
        return ResourceManager.GetString("Fqdn", resourceCulture);
      }
    }
    
    internal static string Friday {
      get {
        return ResourceManager.GetString("Friday", resourceCulture);
      }
    }
    
    internal static string FullUpdateRequested {
      get {
        return ResourceManager.GetString("FullUpdateRequested", resourceCulture);
      }
    }
    
    internal static string FullyQualifiedDomainName {
      get {
        return ResourceManager.GetString("FullyQualifiedDomainName", resourceCulture);
      }
    }
    
    internal static string GenerateCreatingPowerShellFileError {
      get {
        return ResourceManager.GetString("GenerateCreatingPowerShellFileError", resourceCulture);
      }
    }
    
    internal static string GenerateExecutiveSummaryReport {
      get {
        return ResourceManager.GetString("GenerateExecutiveSummaryReport", resourceCulture);
      }
    }
    
    internal static string GenerateImportIssuingCertificateScriptOnClipboard {
      get {
        return ResourceManager.GetString("GenerateImportIssuingCertificateScriptOnClipboard", resourceCulture);
      }
    }
    
    internal static string GenerateInstallAgentScriptOnClipboard {
      get {
        return ResourceManager.GetString("GenerateInstallAgentScriptOnClipboard", resourceCulture);
      }
    }
    
    internal static string GenerateReportTitle {
      get {
        return ResourceManager.GetString("GenerateReportTitle", resourceCulture);
      }
    }
    
    internal static string GenerateWritingPowerShellFileError {
      get {
        return ResourceManager.GetString("GenerateWritingPowerShellFileError", resourceCulture);
      }
    }
    
    internal static string GetMoreDeploymentSeats {
      get {
        return ResourceManager.GetString("GetMoreDeploymentSeats", resourceCulture);
      }
    }
    
    internal static string GlobalThreadsChangeWarning {
      get {
        return ResourceManager.GetString("GlobalThreadsChangeWarning", resourceCulture);
      }
    }
    
    internal static string HibernateThenTrySleep {
      get {
        return ResourceManager.GetString("HibernateThenTrySleep", resourceCulture);
      }
    }
    
    internal static string HideEndOfLife_2 {
      get {
        return ResourceManager.GetString("HideEndOfLife_2", resourceCulture);
      }
    }
    
    internal static string High {
      get {
        return ResourceManager.GetString("High", resourceCulture);
      }
    }
    
    internal static string Home {
      get {
        return ResourceManager.GetString("Home", resourceCulture);
      }
    }
    
    internal static string HypervisorNotOnline_1 {
      get {
        return ResourceManager.GetString("HypervisorNotOnline_1", resourceCulture);
      }
    }
    
    internal static string HypervisorRemoved_1 {
      get {
        return ResourceManager.GetString("HypervisorRemoved_1", resourceCulture);
      }
    }
    
    internal static string HyphenatedTitle_2 {
      get {
        return ResourceManager.GetString("HyphenatedTitle_2", resourceCulture);
      }
    }
    
    internal static string IavaReportX {
      get {
        return ResourceManager.GetString("IavaReportX", resourceCulture);
      }
    }
    
    internal static string Ignore {
      get {
        return ResourceManager.GetString("Ignore", resourceCulture);
      }
    }
    
    internal static string ImportACConfigError {
      get {
        return ResourceManager.GetString("ImportACConfigError", resourceCulture);
      }
    }
    
    internal static string Important {
      get {
        return ResourceManager.GetString("Important", resourceCulture);
      }
    }
    
    internal static string ImportCvesFromAFile {
      get {
        return ResourceManager.GetString("ImportCvesFromAFile", resourceCulture);
      }
    }
    
    internal static string ImportedACConfigWarning {
      get {
        return ResourceManager.GetString("ImportedACConfigWarning", resourceCulture);
      }
    }
    
    internal static string ImportedCVEs {
      get {
        return ResourceManager.GetString("ImportedCVEs", resourceCulture);
      }
    }
    
    internal static string ImportedFromFile_1 {
      get {
        return ResourceManager.GetString("ImportedFromFile_1", resourceCulture);
      }
    }
    
    internal static string ImportErrorCaption {
      get {
        return ResourceManager.GetString("ImportErrorCaption", resourceCulture);
      }
    }
    
    internal static string ImportErrorDecryptingFile {
      get {
        return ResourceManager.GetString("ImportErrorDecryptingFile", resourceCulture);
      }
    }
    
    internal static string ImportErrorReadingFile {
      get {
        return ResourceManager.GetString("ImportErrorReadingFile", resourceCulture);
      }
    }
    
    internal static string ImportGroupItemsFrom {
      get {
        return ResourceManager.GetString("ImportGroupItemsFrom", resourceCulture);
      }
    }
    
    internal static string Importing {
      get {
        return ResourceManager.GetString("Importing", resourceCulture);
      }
    }
    
    internal static string ImportCalmeRios {
      get {
        return ResourceManager.GetString("ImportCalmeRios", resourceCulture);
      }
    }
    
    internal static string ImportMachineGroupMerge {
      get {
        return ResourceManager.GetString("ImportMachineGroupMerge", resourceCulture);
      }
    }
    
    internal static string ImportMachineGroupMerge2 {
      get {
        return ResourceManager.GetString("ImportMachineGroupMerge2", resourceCulture);
      }
    }
    
    internal static string ImportMachineGroupTitle {
      get {
        return ResourceManager.GetString("ImportMachineGroupTitle", resourceCulture);
      }
    }
    
    internal static string ImportPatchDefinitions {
      get {
        return ResourceManager.GetString("ImportPatchDefinitions", resourceCulture);
      }
    }
    
    internal static string ImportSelectDomains {
      get {
        return ResourceManager.GetString("ImportSelectDomains", resourceCulture);
      }
    }
    
    internal static string ImportSelectIPAddresses {
      get {
        return ResourceManager.GetString("ImportSelectIPAddresses", resourceCulture);
      }
    }
    
    internal static string ImportSelectIPRanges {
      get {
        return ResourceManager.GetString("ImportSelectIPRanges", resourceCulture);
      }
    }
    
    internal static string ImportSelectMachines {
      get {
        return ResourceManager.GetString("ImportSelectMachines", resourceCulture);
      }
    }
    
    internal static string ImportSelectOfflineDirectories {
      get {
        return ResourceManager.GetString("ImportSelectOfflineDirectories", resourceCulture);
      }
    }
    
    internal static string ImportSelectOfflineImages {
      get {
        return ResourceManager.GetString("ImportSelectOfflineImages", resourceCulture);
      }
    }
    
    internal static string ImportSelectOUs {
      get {
        return ResourceManager.GetString("ImportSelectOUs", resourceCulture);
      }
    }
    
    internal static string ImportUnderNewMachineGroupName {
      get {
        return ResourceManager.GetString("ImportUnderNewMachineGroupName", resourceCulture);
      }
    }
    
    internal static string ImportUserScripts {
      get {
        return ResourceManager.GetString("ImportUserScripts", resourceCulture);
      }
    }
    
    internal static string ImportWarningCaption {
      get {
        return ResourceManager.GetString("ImportWarningCaption", resourceCulture);
      }
    }
    
    internal static string ImportWarningNestedMachineGroupMissing_3 {
      get {
        return ResourceManager.GetString("ImportWarningNestedMachineGroupMissing_3", resourceCulture);
      }
    }
    
    internal static string IncompleteResults {
      get {
        return ResourceManager.GetString("IncompleteResults", resourceCulture);
      }
    }
    
    internal static string IndentPrimary_1 {
      get {
        return ResourceManager.GetString("IndentPrimary_1", resourceCulture);
      }
    }
    
    internal static string IndentRange_1 {
      get {
        return ResourceManager.GetString("IndentRange_1", resourceCulture);
      }
    }
    
    internal static string IndentSecondary_1 {
      get {
        return ResourceManager.GetString("IndentSecondary_1", resourceCulture);
      }
    }
    
    internal static string Informational {
      get {
        return ResourceManager.GetString("Informational", resourceCulture);
      }
    }
    
    internal static string InitialVersion {
      get {
        return ResourceManager.GetString("InitialVersion", resourceCulture);
      }
    }
    
    internal static string Installed {
      get {
        return ResourceManager.GetString("Installed", resourceCulture);
      }
    }
    
    internal static string InstallingAgentOnTargetMachine {
      get {
        return ResourceManager.GetString("InstallingAgentOnTargetMachine", resourceCulture);
      }
    }
    
    internal static string InstallingAgentsMachinesFound_1 {
      get {
        return ResourceManager.GetString("InstallingAgentsMachinesFound_1", resourceCulture);
      }
    }
    
    internal static string InsufficientScanRights {
      get {
        return ResourceManager.GetString("InsufficientScanRights", resourceCulture);
      }
    }
    
    internal static string IntallAgentScriptInstructions_1 {
      get {
        return ResourceManager.GetString("IntallAgentScriptInstructions_1", resourceCulture);
      }
    }
    
    internal static string InvalidCharacters {
      get {
        return ResourceManager.GetString("InvalidCharacters", resourceCulture);
      }
    }
    
    internal static string InvalidConfiguration {
      get {
        return ResourceManager.GetString("InvalidConfiguration", resourceCulture);
      }
    }
    
    internal static string InvalidCustomDefinitionsUri {
      get {
        return ResourceManager.GetString("InvalidCustomDefinitionsUri", resourceCulture);
      }
    }
    
    internal static string InvalidDataRollupUri {
      get {
        return ResourceManager.GetString("InvalidDataRollupUri", resourceCulture);
      }
    }
    
    internal static string InvalidDeploymentTemplateTask {
      get {
        return ResourceManager.GetString("InvalidDeploymentTemplateTask", resourceCulture);
      }
    }
    
    internal static string InvalidDeploymentTemplateTaskCaption {
      get {
        return ResourceManager.GetString("InvalidDeploymentTemplateTaskCaption", resourceCulture);
      }
    }
    
    internal static string InvalidDirectoryTitle {
      get {
        return ResourceManager.GetString("InvalidDirectoryTitle", resourceCulture);
      }
    }
    
    internal static string InvalidEntry {
      get {
        return ResourceManager.GetString("InvalidEntry", resourceCulture);
      }
    }
    
    internal static string InvalidFilterType {
      get {
        return ResourceManager.GetString("InvalidFilterType", resourceCulture);
      }
    }
    
    internal static string InvalidHistoryType {
      get {
        return ResourceManager.GetString("InvalidHistoryType", resourceCulture);
      }
    }
    
    internal static string InvalidInput {
      get {
        return ResourceManager.GetString("InvalidInput", resourceCulture);
      }
    }
    
    internal static string InvalidIPSpecified {
      get {
        return ResourceManager.GetString("InvalidIPSpecified", resourceCulture);
      }
    }
    
    internal static string InvalidLocalCredentials {
      get {
        return ResourceManager.GetString("InvalidLocalCredentials", resourceCulture);
      }
    }
    
    internal static string InvalidMachineNamePrompt {
      get {
        return ResourceManager.GetString("InvalidMachineNamePrompt", resourceCulture);
      }
    }
    
    internal static string InvalidName_1 {
      get {
        return ResourceManager.GetString("InvalidName_1", resourceCulture);
      }
    }
    
    internal static string InvalidPatchGroupTask {
      get {
        return ResourceManager.GetString("InvalidPatchGroupTask", resourceCulture);
      }
    }
    
    internal static string InvalidPatchGroupTaskCaption {
      get {
        return ResourceManager.GetString("InvalidPatchGroupTaskCaption", resourceCulture);
      }
    }
    
    internal static string InvalidRecurringMonthlySchedule {
      get {
        return ResourceManager.GetString("InvalidRecurringMonthlySchedule", resourceCulture);
      }
    }
    
    internal static string InvalidScheduleOptions {
      get {
        return ResourceManager.GetString("InvalidScheduleOptions", resourceCulture);
      }
    }
    
    internal static string InvalidScheduleType {
      get {
        return ResourceManager.GetString("InvalidScheduleType", resourceCulture);
      }
    }
    
    internal static string InvalidSelection {
      get {
        return ResourceManager.GetString("InvalidSelection", resourceCulture);
      }
    }
    
    internal static string InvalidServicePackGroupTask {
      get {
        return ResourceManager.GetString("InvalidServicePackGroupTask", resourceCulture);
      }
    }
    
    internal static string InvalidServicePackGroupTaskCaption {
      get {
        return ResourceManager.GetString("InvalidServicePackGroupTaskCaption", resourceCulture);
      }
    }
    
    internal static string InvalidSmtpServer {
      get {
        return ResourceManager.GetString("InvalidSmtpServer", resourceCulture);
      }
    }
    
    internal static string IpAddress {
      get {
        return ResourceManager.GetString("IpAddress", resourceCulture);
      }
    }
    
    internal static string IPAddressEncodingWarning_2 {
      get {
        return ResourceManager.GetString("IPAddressEncodingWarning_2", resourceCulture);
      }
    }
    
    internal static string IPAddressRange {
      get {
        return ResourceManager.GetString("IPAddressRange", resourceCulture);
      }
    }
    
    internal static string IPRange {
      get {
        return ResourceManager.GetString("IPRange", resourceCulture);
      }
    }
    
    internal static string IPRangeDistributionServerExplanation {
      get {
        return ResourceManager.GetString("IPRangeDistributionServerExplanation", resourceCulture);
      }
    }
    
    internal static string IPRangeInvalidAddresses {
      get {
        return ResourceManager.GetString("IPRangeInvalidAddresses", resourceCulture);
      }
    }
    
    internal static string IPRangeInvalidSwapped {
      get {
        return ResourceManager.GetString("IPRangeInvalidSwapped", resourceCulture);
      }
    }
    
    internal static string IPRangeMustExist {
      get {
        return ResourceManager.GetString("IPRangeMustExist", resourceCulture);
      }
    }
    
    internal static string IsNotAValidIPAddress_1 {
      get {
        return ResourceManager.GetString("IsNotAValidIPAddress_1", resourceCulture);
      }
    }
    
    internal static string IsNotImplemented_1 {
      get {
        return ResourceManager.GetString("IsNotImplemented_1", resourceCulture);
      }
    }
    
    internal static string IsUnsupported_1 {
      get {
        return ResourceManager.GetString("IsUnsupported_1", resourceCulture);
      }
    }
    
    internal static string ItemIsReferencedPrompt {
      get {
        return ResourceManager.GetString("ItemIsReferencedPrompt", resourceCulture);
      }
    }
    
    internal static string CalmeRioDots {
      get {
        return ResourceManager.GetString("CalmeRioDots", resourceCulture);
      }
    }
    
    internal static string CalmeRioResults {
      get {
        return ResourceManager.GetString("CalmeRioResults", resourceCulture);
      }
    }
    
    internal static string CalmeRioResultsLower {
      get {
        return ResourceManager.GetString("CalmeRioResultsLower", resourceCulture);
      }
    }
    
    internal static string CalmeRios {
      get {
        return ResourceManager.GetString("CalmeRios", resourceCulture);
      }
    }
    
    internal static string CalmeRiosTemplateTitle {
      get {
        return ResourceManager.GetString("CalmeRiosTemplateTitle", resourceCulture);
      }
    }
    
    internal static string CalmeRioTemplateDots {
      get {
        return ResourceManager.GetString("CalmeRioTemplateDots", resourceCulture);
      }
    }
    
    internal static string KBFileInstruction {
      get {
        return ResourceManager.GetString("KBFileInstruction", resourceCulture);
      }
    }
    
    internal static string KBsFileToScan {
      get {
        return ResourceManager.GetString("KBsFileToScan", resourceCulture);
      }
    }
    
    internal static string KBsFileToSkip {
      get {
        return ResourceManager.GetString("KBsFileToSkip", resourceCulture);
      }
    }
    
    internal static string KeepFile {
      get {
        return ResourceManager.GetString("KeepFile", resourceCulture);
      }
    }
    
    internal static string KeepVirtualServer {
      get {
        return ResourceManager.GetString("KeepVirtualServer", resourceCulture);
      }
    }
    
    internal static string KeyDetails {
      get {
        return ResourceManager.GetString("KeyDetails", resourceCulture);
      }
    }
    
    internal static string Last {
      get {
        return ResourceManager.GetString("Last", resourceCulture);
      }
    }
    
    internal static string LastChancePowerStateTemplate {
      get {
        return ResourceManager.GetString("LastChancePowerStateTemplate", resourceCulture);
      }
    }
    
    internal static string Latest {
      get {
        return ResourceManager.GetString("Latest", resourceCulture);
      }
    }
    
    internal static string LatestSPVerbose {
      get {
        return ResourceManager.GetString("LatestSPVerbose", resourceCulture);
      }
    }
    
    internal static string LaunchDBConfigUtility {
      get {
        return ResourceManager.GetString("LaunchDBConfigUtility", resourceCulture);
      }
    }
    
    internal static string LengthMustBeGreaterThanZero {
      get {
        return ResourceManager.GetString("LengthMustBeGreaterThanZero", resourceCulture);
      }
    }
    
    internal static string LicenseBadDialogText {
      get {
        return ResourceManager.GetString("LicenseBadDialogText", resourceCulture);
      }
    }
    
    internal static string LicenseDoesNotAllowReport {
      get {
        return ResourceManager.GetString("LicenseDoesNotAllowReport", resourceCulture);
      }
    }
  }
}
