namespace MELRERO.Protect.Forms {
    using System;
    
    
    internal partial class FormResources {

        internal static string LinkOfflineDirectory {
            get {
                return ResourceManager.GetString("LinkOfflineDirectory", resourceCulture);
            }
        }

        internal static string LinkOfflineImageFile {
            get {
                return ResourceManager.GetString("LinkOfflineImageFile", resourceCulture);
            }
        }

        internal static string LinkSelectDomain {
            get {
                return ResourceManager.GetString("LinkSelectDomain", resourceCulture);
            }
        }

        internal static string LinkSelectIPAddresses {
            get {
                return ResourceManager.GetString("LinkSelectIPAddresses", resourceCulture);
            }
        }
        
        internal static string LinkSelectIPRanges {
            get {
                return ResourceManager.GetString("LinkSelectIPRanges", resourceCulture);
            }
        }
        
        internal static string LinkSelectMachines {
            get {
                return ResourceManager.GetString("LinkSelectMachines", resourceCulture);
            }
        }
        
        internal static string Linux {
            get {
                return ResourceManager.GetString("Linux", resourceCulture);
            }
        }
        
        internal static string LinuxDeploymentHistory_1 {
            get {
                return ResourceManager.GetString("LinuxDeploymentHistory_1", resourceCulture);
            }
        }
        
        internal static string LinuxPatch {
            get {
                return ResourceManager.GetString("LinuxPatch", resourceCulture);
            }
        }
        
        internal static string LinuxPatches_1 {
            get {
                return ResourceManager.GetString("LinuxPatches_1", resourceCulture);
            }
        }
        
        internal static string LinuxPatchTask {
            get {
                return ResourceManager.GetString("LinuxPatchTask", resourceCulture);
            }
        }
        
        internal static string LinuxScripts {
            get {
                return ResourceManager.GetString("LinuxScripts", resourceCulture);
            }
        }
        
        internal static string LinuxScriptsOnDisk {
            get {
                return ResourceManager.GetString("LinuxScriptsOnDisk", resourceCulture);
            }
        }
        
        internal static string ListeningPortRange {
            get {
                return ResourceManager.GetString("ListeningPortRange", resourceCulture);
            }
        }
        
        internal static string ListOfMachinesNotAvailable {
            get {
                return ResourceManager.GetString("ListOfMachinesNotAvailable", resourceCulture);
            }
        }
        
        internal static string LoadingDots {
            get {
                return ResourceManager.GetString("LoadingDots", resourceCulture);
            }
        }
        
        internal static string LoadingProductsAndServicePacks {
            get {
                return ResourceManager.GetString("LoadingProductsAndServicePacks", resourceCulture);
            }
        }
        
        internal static string LocalCertWarningSecondary {
            get {
                return ResourceManager.GetString("LocalCertWarningSecondary", resourceCulture);
            }
        }
        
        internal static string LocalHelpViewer {
            get {
                return ResourceManager.GetString("LocalHelpViewer", resourceCulture);
            }
        }
        
        internal static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        internal static string Machine {
            get {
                return ResourceManager.GetString("Machine", resourceCulture);
            }
        }
        
        internal static string MachineAdministrator {
            get {
                return ResourceManager.GetString("MachineAdministrator", resourceCulture);
            }
        }
        
        internal static string MachineCouldNotBeResolved {
            get {
                return ResourceManager.GetString("MachineCouldNotBeResolved", resourceCulture);
            }
        }
        
        internal static string MachineCredentials {
            get {
                return ResourceManager.GetString("MachineCredentials", resourceCulture);
            }
        }
        
        internal static string MachineGroup {
            get {
                return ResourceManager.GetString("MachineGroup", resourceCulture);
            }
        }
        
        internal static string MachineGroupEmpty_1 {
            get {
                return ResourceManager.GetString("MachineGroupEmpty_1", resourceCulture);
            }
        }
        
        internal static string MachineGroupExportPassphraseInstruction {
            get {
                return ResourceManager.GetString("MachineGroupExportPassphraseInstruction", resourceCulture);
            }
        }
        
        internal static string MachineGroupFile {
            get {
                return ResourceManager.GetString("MachineGroupFile", resourceCulture);
            }
        }
        
        internal static string MachineGroupImportPassphraseInstruction {
            get {
                return ResourceManager.GetString("MachineGroupImportPassphraseInstruction", resourceCulture);
            }
        }
        
        internal static string MachineLower {
            get {
                return ResourceManager.GetString("MachineLower", resourceCulture);
            }
        }
        
        internal static string MachineMustBeOnlineForScheduledTasks_1 {
            get {
                return ResourceManager.GetString("MachineMustBeOnlineForScheduledTasks_1", resourceCulture);
            }
        }
        
        internal static string MachineName {
            get {
                return ResourceManager.GetString("MachineName", resourceCulture);
            }
        }

        internal static string MachineNameInvalidCharacters_2 {
            get {
                return ResourceManager.GetString("MachineNameInvalidCharacters_2", resourceCulture);
            }
        }
        
        internal static string MachineNameLengthInvalid {
            get {
                return ResourceManager.GetString("MachineNameLengthInvalid", resourceCulture);
            }
        }
        
        internal static string MachineNoLongerExists_2 {
            get {
                return ResourceManager.GetString("MachineNoLongerExists_2", resourceCulture);
            }
        }
        
        internal static string MachineNotOnline_1 {
            get {
                return ResourceManager.GetString("MachineNotOnline_1", resourceCulture);
            }
        }
        
        internal static string MachineOwner {
            get {
                return ResourceManager.GetString("MachineOwner", resourceCulture);
            }
        }
        
        internal static string Machines {
            get {
                return ResourceManager.GetString("Machines", resourceCulture);
            }
        }
        
        internal static string MachinesAssignedAC_1 {
            get {
                return ResourceManager.GetString("MachinesAssignedAC_1", resourceCulture);
            }
        }

        internal static string MachinesFound_1 {
            get {
                return ResourceManager.GetString("MachinesFound_1", resourceCulture);
            }
        }
        
        internal static string MachinesFoundTitle {
            get {
                return ResourceManager.GetString("MachinesFoundTitle", resourceCulture);
            }
        }
        
        internal static string MachinesLower {
            get {
                return ResourceManager.GetString("MachinesLower", resourceCulture);
            }
        }
        
        internal static string MachinesNotScanned_1 {
            get {
                return ResourceManager.GetString("MachinesNotScanned_1", resourceCulture);
            }
        }

        internal static string MachinesScannedX {
            get {
                return ResourceManager.GetString("MachinesScannedX", resourceCulture);
            }
        }
        
        internal static string MaintenanceTasksInformational {
            get {
                return ResourceManager.GetString("MaintenanceTasksInformational", resourceCulture);
            }
        }
        
        internal static string ManagedServerWarning {
            get {
                return ResourceManager.GetString("ManagedServerWarning", resourceCulture);
            }
        }
        
        internal static string ManualDownloadWarning {
            get {
                return ResourceManager.GetString("ManualDownloadWarning", resourceCulture);
            }
        }
        
        internal static string MatchingLinuxPatches_1 {
            get {
                return ResourceManager.GetString("MatchingLinuxPatches_1", resourceCulture);
            }
        }
        
        internal static string MatchingWindowsPatches_1 {
            get {
                return ResourceManager.GetString("MatchingWindowsPatches_1", resourceCulture);
            }
        }
        
        internal static string MaxSnapshotsXWillManage_1 {
            get {
                return ResourceManager.GetString("MaxSnapshotsXWillManage_1", resourceCulture);
            }
        }
        
        internal static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        internal static string Memory {
            get {
                return ResourceManager.GetString("Memory", resourceCulture);
            }
        }
        
        internal static string Merge {
            get {
                return ResourceManager.GetString("Merge", resourceCulture);
            }
        }
        
        internal static string MicrosoftExcelWorksheetXls {
            get {
                return ResourceManager.GetString("MicrosoftExcelWorksheetXls", resourceCulture);
            }
        }
        
        internal static string Missing {
            get {
                return ResourceManager.GetString("Missing", resourceCulture);
            }
        }
        
        internal static string MissingNameInCert {
            get {
                return ResourceManager.GetString("MissingNameInCert", resourceCulture);
            }
        }
        
        internal static string MissingNameInCertThirdParty {
            get {
                return ResourceManager.GetString("MissingNameInCertThirdParty", resourceCulture);
            }
        }
        
        internal static string MissingPatches {
            get {
                return ResourceManager.GetString("MissingPatches", resourceCulture);
            }
        }
        
        internal static string MissingPatchesByAgeGroup {
            get {
                return ResourceManager.GetString("MissingPatchesByAgeGroup", resourceCulture);
            }
        }
        
        internal static string MissingProductLevels {
            get {
                return ResourceManager.GetString("MissingProductLevels", resourceCulture);
            }
        }
        
        internal static string Moderate {
            get {
                return ResourceManager.GetString("Moderate", resourceCulture);
            }
        }

        internal static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }

        internal static string Motherboard {
            get {
                return ResourceManager.GetString("Motherboard", resourceCulture);
            }
        }

        internal static string MultiplePatchesUninstallWarning {
            get {
                return ResourceManager.GetString("MultiplePatchesUninstallWarning", resourceCulture);
            }
        }

        internal static string MultipleTasks {
            get {
                return ResourceManager.GetString("MultipleTasks", resourceCulture);
            }
        }

        internal static string MustBeAValidUncPath {
            get {
                return ResourceManager.GetString("MustBeAValidUncPath", resourceCulture);
            }
        }

        internal static string MustBeBetween0and1 {
            get {
                return ResourceManager.GetString("MustBeBetween0and1", resourceCulture);
            }
        }

        internal static string MustBeRestarted_1 {
            get {
                return ResourceManager.GetString("MustBeRestarted_1", resourceCulture);
            }
        }

        internal static string MustNameTemplate {
            get {
                return ResourceManager.GetString("MustNameTemplate", resourceCulture);
            }
        }

        internal static string MustProvideGroupName {
            get {
                return ResourceManager.GetString("MustProvideGroupName", resourceCulture);
            }
        }

        internal static string MustProvideServerName {
            get {
                return ResourceManager.GetString("MustProvideServerName", resourceCulture);
            }
        }

        internal static string MustProvideSingleFormatSpecifier {
            get {
                return ResourceManager.GetString("MustProvideSingleFormatSpecifier", resourceCulture);
            }
        }

        internal static string MustReconfigureTheseSources {
            get {
                return ResourceManager.GetString("MustReconfigureTheseSources", resourceCulture);
            }
        }

        internal static string MustReconfigureThisSource {
            get {
                return ResourceManager.GetString("MustReconfigureThisSource", resourceCulture);
            }
        }

        internal static string MustSelectAScript {
            get {
                return ResourceManager.GetString("MustSelectAScript", resourceCulture);
            }
        }

        internal static string MustSelectDeploymentTemplate {
            get {
                return ResourceManager.GetString("MustSelectDeploymentTemplate", resourceCulture);
            }
        }

        internal static string MustSelectPrimaryDS {
            get {
                return ResourceManager.GetString("MustSelectPrimaryDS", resourceCulture);
            }
        }

        internal static string MyAssetScanTemplates {
            get {
                return ResourceManager.GetString("MyAssetScanTemplates", resourceCulture);
            }
        }
        
        internal static string MyDeploymentTemplates {
            get {
                return ResourceManager.GetString("MyDeploymentTemplates", resourceCulture);
            }
        }
        
        internal static string MyDomain {
            get {
                return ResourceManager.GetString("MyDomain", resourceCulture);
            }
        }
        
        internal static string MyCalmeRiosTemplates {
            get {
                return ResourceManager.GetString("MyCalmeRiosTemplates", resourceCulture);
            }
        }
        
        internal static string MyMachineGroups {
            get {
                return ResourceManager.GetString("MyMachineGroups", resourceCulture);
            }
        }
        
        internal static string MyNixPatchDeploymentConfigurations {
            get {
                return ResourceManager.GetString("MyNixPatchDeploymentConfigurations", resourceCulture);
            }
        }
        
        internal static string MyNixPatchScanConfigurations {
            get {
                return ResourceManager.GetString("MyNixPatchScanConfigurations", resourceCulture);
            }
        }
        
        internal static string MyPatchScanTemplates {
            get {
                return ResourceManager.GetString("MyPatchScanTemplates", resourceCulture);
            }
        }
        
        internal static string MyPowerStateTemplates {
            get {
                return ResourceManager.GetString("MyPowerStateTemplates", resourceCulture);
            }
        }

        internal static string N_NewScanResultsAreAvailable {
            get {
                return ResourceManager.GetString("N_NewScanResultsAreAvailable", resourceCulture);
            }
        }
        
        internal static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }
        
        internal static string NameMustBeNonEmptyAndNotBlank {
            get {
                return ResourceManager.GetString("NameMustBeNonEmptyAndNotBlank", resourceCulture);
            }
        }
        
        internal static string NameTooLong {
            get {
                return ResourceManager.GetString("NameTooLong", resourceCulture);
            }
        }
        
        internal static string NeedToApproveCalmeRios {
            get {
                return ResourceManager.GetString("NeedToApproveCalmeRios", resourceCulture);
            }
        }
        
        internal static string Network {
            get {
                return ResourceManager.GetString("Network", resourceCulture);
            }
        }

        internal static string NeverReboot {
            get {
                return ResourceManager.GetString("NeverReboot", resourceCulture);
            }
        }

        internal static string NeverShowTag {
            get {
                return ResourceManager.GetString("NeverShowTag", resourceCulture);
            }
        }

        internal static string NeverShowThisAgain {
            get {
                return ResourceManager.GetString("NeverShowThisAgain", resourceCulture);
            }
        }
        
        internal static string NewCredentialWillBeUsedInPlaceOf {
            get {
                return ResourceManager.GetString("NewCredentialWillBeUsedInPlaceOf", resourceCulture);
            }
        }
        
        internal static string NewPatchGroup {
            get {
                return ResourceManager.GetString("NewPatchGroup", resourceCulture);
            }
        }
        
        internal static string NewScanResults {
            get {
                return ResourceManager.GetString("NewScanResults", resourceCulture);
            }
        }
        
        internal static string NewScheduledSnapshotMaintenance {
            get {
                return ResourceManager.GetString("NewScheduledSnapshotMaintenance", resourceCulture);
            }
        }
        
        internal static string NewsfeedViewerTitle {
            get {
                return ResourceManager.GetString("NewsfeedViewerTitle", resourceCulture);
            }
        }
        
        internal static string NixNoItemsPatches {
            get {
                return ResourceManager.GetString("NixNoItemsPatches", resourceCulture);
            }
        }
        
        internal static string NixNoPatchsBeingScannedFor {
            get {
                return ResourceManager.GetString("NixNoPatchsBeingScannedFor", resourceCulture);
            }
        }
        
        internal static string NixPatchDefinitionsOnDisk_1 {
            get {
                return ResourceManager.GetString("NixPatchDefinitionsOnDisk_1", resourceCulture);
            }
        }
        
        internal static string NixPatchDeploymentConfiguration {
            get {
                return ResourceManager.GetString("NixPatchDeploymentConfiguration", resourceCulture);
            }
        }
        
        internal static string NixPatchDeploymentConfigurationTitle {
            get {
                return ResourceManager.GetString("NixPatchDeploymentConfigurationTitle", resourceCulture);
            }
        }
        
        internal static string NixPatchGroup {
            get {
                return ResourceManager.GetString("NixPatchGroup", resourceCulture);
            }
        }
        
        internal static string NixPatchGroups {
            get {
                return ResourceManager.GetString("NixPatchGroups", resourceCulture);
            }
        }
        
        internal static string NixPatchGroupTitle {
            get {
                return ResourceManager.GetString("NixPatchGroupTitle", resourceCulture);
            }
        }
        
        internal static string NixPatchScanConfiguration {
            get {
                return ResourceManager.GetString("NixPatchScanConfiguration", resourceCulture);
            }
        }
        
        internal static string NixPatchScanConfigurations {
            get {
                return ResourceManager.GetString("NixPatchScanConfigurations", resourceCulture);
            }
        }
        
        internal static string NixPatchScanConfigurationTitle {
            get {
                return ResourceManager.GetString("NixPatchScanConfigurationTitle", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NoAccessGranted {
            get {
                return ResourceManager.GetString("NoAccessGranted", resourceCulture);
            }
        }
        
        internal static string NoAdditionalStatus {
            get {
                return ResourceManager.GetString("NoAdditionalStatus", resourceCulture);
            }
        }
        
        internal static string NoAgentCommandResults {
            get {
                return ResourceManager.GetString("NoAgentCommandResults", resourceCulture);
            }
        }
        
        internal static string NoAgentInstallations {
            get {
                return ResourceManager.GetString("NoAgentInstallations", resourceCulture);
            }
        }
        
        internal static string NoBulletinPages {
            get {
                return ResourceManager.GetString("NoBulletinPages", resourceCulture);
            }
        }
        
        internal static string NoCancellableMachinesForDeployment {
            get {
                return ResourceManager.GetString("NoCancellableMachinesForDeployment", resourceCulture);
            }
        }
        
        internal static string NoConsoleCertWarning {
            get {
                return ResourceManager.GetString("NoConsoleCertWarning", resourceCulture);
            }
        }
        
        internal static string NoCredentialIsAssociatedWithX {
            get {
                return ResourceManager.GetString("NoCredentialIsAssociatedWithX", resourceCulture);
            }
        }
        
        internal static string NoCvesFound {
            get {
                return ResourceManager.GetString("NoCvesFound", resourceCulture);
            }
        }
        
        internal static string NoDaysSelectedForWeeklyScan {
            get {
                return ResourceManager.GetString("NoDaysSelectedForWeeklyScan", resourceCulture);
            }
        }
        
        internal static string NoDbAccess {
            get {
                return ResourceManager.GetString("NoDbAccess", resourceCulture);
            }
        }
        
        internal static string NoDefaultEmailClient {
            get {
                return ResourceManager.GetString("NoDefaultEmailClient", resourceCulture);
            }
        }
        
        internal static string NoDownloadsRequired {
            get {
                return ResourceManager.GetString("NoDownloadsRequired", resourceCulture);
            }
        }
        
        internal static string NoEmailAddressEntered {
            get {
                return ResourceManager.GetString("NoEmailAddressEntered", resourceCulture);
            }
        }
        
        internal static string NoEndOfLifePages {
            get {
                return ResourceManager.GetString("NoEndOfLifePages", resourceCulture);
            }
        }
        
        internal static string NoFilesToDelete {
            get {
                return ResourceManager.GetString("NoFilesToDelete", resourceCulture);
            }
        }
        
        internal static string NoIP {
            get {
                return ResourceManager.GetString("NoIP", resourceCulture);
            }
        }
        
        internal static string NoIPAddressAvailable {
            get {
                return ResourceManager.GetString("NoIPAddressAvailable", resourceCulture);
            }
        }
        
        internal static string NoItem {
            get {
                return ResourceManager.GetString("NoItem", resourceCulture);
            }
        }
        
        internal static string NoItemsMachines {
            get {
                return ResourceManager.GetString("NoItemsMachines", resourceCulture);
            }
        }
        
        internal static string NoItemsPatches {
            get {
                return ResourceManager.GetString("NoItemsPatches", resourceCulture);
            }
        }

        internal static string NoItemsToShow {
            get {
                return ResourceManager.GetString("NoItemsToShow", resourceCulture);
            }
        }

        internal static string NoMachinesCurrentlyAvailable {
            get {
                return ResourceManager.GetString("NoMachinesCurrentlyAvailable", resourceCulture);
            }
        }

        internal static string NoMachinesFound {
            get {
                return ResourceManager.GetString("NoMachinesFound", resourceCulture);
            }
        }
        
        internal static string NoMachinesFoundInScan {
            get {
                return ResourceManager.GetString("NoMachinesFoundInScan", resourceCulture);
            }
        }
        
        internal static string NoMachinesHaveMissingServicePacks {
            get {
                return ResourceManager.GetString("NoMachinesHaveMissingServicePacks", resourceCulture);
            }
        }
        
        internal static string NoMachinesHaveUninstallablePatches {
            get {
                return ResourceManager.GetString("NoMachinesHaveUninstallablePatches", resourceCulture);
            }
        }
        
        internal static string NoMissingPatchesHypervisorPatchDeploy {
            get {
                return ResourceManager.GetString("NoMissingPatchesHypervisorPatchDeploy", resourceCulture);
            }
        }
        
        internal static string NoMorePendingCommands {
            get {
                return ResourceManager.GetString("NoMorePendingCommands", resourceCulture);
            }
        }
        
        internal static string NonDeployablePatchesIgnored {
            get {
                return ResourceManager.GetString("NonDeployablePatchesIgnored", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string NoNetConnection {
            get {
                return ResourceManager.GetString("NoNetConnection", resourceCulture);
            }
        }
        
        internal static string NoNetConnectionTitle {
            get {
                return ResourceManager.GetString("NoNetConnectionTitle", resourceCulture);
            }
        }
        
        internal static string NoNixPatchGroupWhiteListProvided {
            get {
                return ResourceManager.GetString("NoNixPatchGroupWhiteListProvided", resourceCulture);
            }
        }
        
        internal static string NoNixPatchTypeSelected {
            get {
                return ResourceManager.GetString("NoNixPatchTypeSelected", resourceCulture);
            }
        }
        
        internal static string NonLocalCertExpired_1 {
            get {
                return ResourceManager.GetString("NonLocalCertExpired_1", resourceCulture);
            }
        }
        
        internal static string NonLocalCertExpiring_1 {
            get {
                return ResourceManager.GetString("NonLocalCertExpiring_1", resourceCulture);
            }
        }
        
        internal static string NonSecurityPatches {
            get {
                return ResourceManager.GetString("NonSecurityPatches", resourceCulture);
            }
        }
        
        internal static string NoPatchDownloads {
            get {
                return ResourceManager.GetString("NoPatchDownloads", resourceCulture);
            }
        }
        
        internal static string NoPatchesAreDownloadable {
            get {
                return ResourceManager.GetString("NoPatchesAreDownloadable", resourceCulture);
            }
        }
        
        internal static string NoPatchesAvailableForDownload {
            get {
                return ResourceManager.GetString("NoPatchesAvailableForDownload", resourceCulture);
            }
        }
        
        internal static string NoPatchesAvailableFromDownloadSource {
            get {
                return ResourceManager.GetString("NoPatchesAvailableFromDownloadSource", resourceCulture);
            }
        }
        
        internal static string NoPatchesToDeploy {
            get {
                return ResourceManager.GetString("NoPatchesToDeploy", resourceCulture);
            }
        }
        
        internal static string NoPatchGroupItemsForExport {
            get {
                return ResourceManager.GetString("NoPatchGroupItemsForExport", resourceCulture);
            }
        }
        
        internal static string NoPatchScansForThisMachine {
            get {
                return ResourceManager.GetString("NoPatchScansForThisMachine", resourceCulture);
            }
        }

        internal static string NoPowerStateTasks {
            get {
                return ResourceManager.GetString("NoPowerStateTasks", resourceCulture);
            }
        }

        internal static string NoReportsEmailed {
            get {
                return ResourceManager.GetString("NoReportsEmailed", resourceCulture);
            }
        }

        internal static string NoReportsEmailedRollup {
            get {
                return ResourceManager.GetString("NoReportsEmailedRollup", resourceCulture);
            }
        }

        internal static string NoResponseFromTarget_2 {
            get {
                return ResourceManager.GetString("NoResponseFromTarget_2", resourceCulture);
            }
        }
        
        internal static string NoScan {
            get {
                return ResourceManager.GetString("NoScan", resourceCulture);
            }
        }
        
        internal static string NoScanHypervisorPatchDeploy {
            get {
                return ResourceManager.GetString("NoScanHypervisorPatchDeploy", resourceCulture);
            }
        }
        
        internal static string NoScans {
            get {
                return ResourceManager.GetString("NoScans", resourceCulture);
            }
        }
        
        internal static string NoSharedCredentials {
            get {
                return ResourceManager.GetString("NoSharedCredentials", resourceCulture);
            }
        }
        
        internal static string NoStepsForEvent {
            get {
                return ResourceManager.GetString("NoStepsForEvent", resourceCulture);
            }
        }
        
        internal static string NotActivatedPrompt {
            get {
                return ResourceManager.GetString("NotActivatedPrompt", resourceCulture);
            }
        }
        
        internal static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }
        
        internal static string NoTasksAvailable {
            get {
                return ResourceManager.GetString("NoTasksAvailable", resourceCulture);
            }
        }
        
        internal static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        
        internal static string NotDownloaded {
            get {
                return ResourceManager.GetString("NotDownloaded", resourceCulture);
            }
        }

        internal static string NoTimeoutUserNotifiedPatchesInstalled {
            get {
                return ResourceManager.GetString("NoTimeoutUserNotifiedPatchesInstalled", resourceCulture);
            }
        }

        internal static string NotLicensedToDeploy {
            get {
                return ResourceManager.GetString("NotLicensedToDeploy", resourceCulture);
            }
        }

        internal static string NotLicensedToPrintReport {
            get {
                return ResourceManager.GetString("NotLicensedToPrintReport", resourceCulture);
            }
        }

        internal static string NotScanned_2 {
            get {
                return ResourceManager.GetString("NotScanned_2", resourceCulture);
            }
        }
        
        internal static string NotSet {
            get {
                return ResourceManager.GetString("NotSet", resourceCulture);
            }
        }
        
        internal static string NotSupported {
            get {
                return ResourceManager.GetString("NotSupported", resourceCulture);
            }
        }
        
        internal static string NoUpdatesAvailable {
            get {
                return ResourceManager.GetString("NoUpdatesAvailable", resourceCulture);
            }
        }
        
        internal static string NoValidKBsForImport_1 {
            get {
                return ResourceManager.GetString("NoValidKBsForImport_1", resourceCulture);
            }
        }
        
        internal static string OfflineDirectoryLengthInvalid {
            get {
                return ResourceManager.GetString("OfflineDirectoryLengthInvalid", resourceCulture);
            }
        }
        
        internal static string OfflineDirectoryPath {
            get {
                return ResourceManager.GetString("OfflineDirectoryPath", resourceCulture);
            }
        }
        
        internal static string OfflineImageNameLengthInvalid {
            get {
                return ResourceManager.GetString("OfflineImageNameLengthInvalid", resourceCulture);
            }
        }
        
        internal static string OfflineImagePath {
            get {
                return ResourceManager.GetString("OfflineImagePath", resourceCulture);
            }
        }
        
        internal static string OfflineVMInstructionDeploymentTemplate_1 {
            get {
                return ResourceManager.GetString("OfflineVMInstructionDeploymentTemplate_1", resourceCulture);
            }
        }
        
        internal static string Once {
            get {
                return ResourceManager.GetString("Once", resourceCulture);
            }
        }
        
        internal static string OneMachine {
            get {
                return ResourceManager.GetString("OneMachine", resourceCulture);
            }
        }
        
        internal static string OneMachineGroup {
            get {
                return ResourceManager.GetString("OneMachineGroup", resourceCulture);
            }
        }
        
        internal static string OnlyIPv4AddressRangesSupported_2 {
            get {
                return ResourceManager.GetString("OnlyIPv4AddressRangesSupported_2", resourceCulture);
            }
        }
        
        internal static string OnlyOneServicePackPerScan {
            get {
                return ResourceManager.GetString("OnlyOneServicePackPerScan", resourceCulture);
            }
        }
        
        internal static string OnlyUserScriptsCanBeDeleted {
            get {
                return ResourceManager.GetString("OnlyUserScriptsCanBeDeleted", resourceCulture);
            }
        }
        
        internal static string OnTheWeb {
            get {
                return ResourceManager.GetString("OnTheWeb", resourceCulture);
            }
        }
        
        internal static string OpenBulletins {
            get {
                return ResourceManager.GetString("OpenBulletins", resourceCulture);
            }
        }
        
        internal static string OpenDirectoryErrorCaption {
            get {
                return ResourceManager.GetString("OpenDirectoryErrorCaption", resourceCulture);
            }
        }
        
        internal static string OpenEndOfLifeInformation {
            get {
                return ResourceManager.GetString("OpenEndOfLifeInformation", resourceCulture);
            }
        }
        
        internal static string OpenFileTitle {
            get {
                return ResourceManager.GetString("OpenFileTitle", resourceCulture);
            }
        }
        
        internal static string OpenMachineOutputFolder {
            get {
                return ResourceManager.GetString("OpenMachineOutputFolder", resourceCulture);
            }
        }
        
        internal static string OpenPrompt_2 {
            get {
                return ResourceManager.GetString("OpenPrompt_2", resourceCulture);
            }
        }
        
        internal static string OpenRenewalsSite {
            get {
                return ResourceManager.GetString("OpenRenewalsSite", resourceCulture);
            }
        }
        
        internal static string OpenRunOutputFolder {
            get {
                return ResourceManager.GetString("OpenRunOutputFolder", resourceCulture);
            }
        }
        
        internal static string OpenSourceFileMissingX {
            get {
                return ResourceManager.GetString("OpenSourceFileMissingX", resourceCulture);
            }
        }
        
        internal static string OpenSourceLicense {
            get {
                return ResourceManager.GetString("OpenSourceLicense", resourceCulture);
            }
        }
        
        internal static string OperatingSystem {
            get {
                return ResourceManager.GetString("OperatingSystem", resourceCulture);
            }
        }

        internal static string OperationMayTakeAWhile {
            get {
                return ResourceManager.GetString("OperationMayTakeAWhile", resourceCulture);
            }
        }

        internal static string OperationsMonitor {
            get {
                return ResourceManager.GetString("OperationsMonitor", resourceCulture);
            }
        }

        internal static string OptionalDistroServPrompt {
            get {
                return ResourceManager.GetString("OptionalDistroServPrompt", resourceCulture);
            }
        }

        internal static string OptionsAffectedSelectedMultipleListeningAgents_1 {
            get {
                return ResourceManager.GetString("OptionsAffectedSelectedMultipleListeningAgents_1", resourceCulture);
            }
        }
        
        internal static string OptionsAffectedSelectedSingularListeningAgent {
            get {
                return ResourceManager.GetString("OptionsAffectedSelectedSingularListeningAgent", resourceCulture);
            }
        }

        internal static string OptionsAffectingSelectedMultipleAgents_1 {
            get {
                return ResourceManager.GetString("OptionsAffectingSelectedMultipleAgents_1", resourceCulture);
            }
        }

        internal static string OptionsAffectingSelectedSingularAgent {
            get {
                return ResourceManager.GetString("OptionsAffectingSelectedSingularAgent", resourceCulture);
            }
        }

        internal static string OrganizationalUnit {
            get {
                return ResourceManager.GetString("OrganizationalUnit", resourceCulture);
            }
        }

        internal static string OtherwiseWillRunAtX {
            get {
                return ResourceManager.GetString("OtherwiseWillRunAtX", resourceCulture);
            }
        }

        internal static string OverwriteCredentialAssignments {
            get {
                return ResourceManager.GetString("OverwriteCredentialAssignments", resourceCulture);
            }
        }

        internal static string OverwriteExistingGroupX {
            get {
                return ResourceManager.GetString("OverwriteExistingGroupX", resourceCulture);
            }
        }

        internal static string PartCannotBeNull {
            get {
                return ResourceManager.GetString("PartCannotBeNull", resourceCulture);
            }
        }

        internal static string PasswordsDoNotMatch {
            get {
                return ResourceManager.GetString("PasswordsDoNotMatch", resourceCulture);
            }
        }

        internal static string PatchAllPlatforms {
            get {
                return ResourceManager.GetString("PatchAllPlatforms", resourceCulture);
            }
        }
        
        internal static string PatchContentUpdated_1 {
            get {
                return ResourceManager.GetString("PatchContentUpdated_1", resourceCulture);
            }
        }
        
        internal static string PatchDeployment {
            get {
                return ResourceManager.GetString("PatchDeployment", resourceCulture);
            }
        }
    }
}
