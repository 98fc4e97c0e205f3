namespace MELRERO.Protect.Forms {
    /// <summary>
    ///   Een sterk getypete resourceklasse voor het opzoeken van gelokaliseerde tekenreeksen, enz.
    /// </summary>
    // Deze klasse is automatisch gegenereerd door de klasse StronglyTypedResourceBuilder
    // met behulp van een hulpprogramma zoals ResGen of Visual Studio.
    // Als u een lid wilt toevoegen of verwijderen, bewerkt u het .ResX-bestand en voert u ResGen
    // opnieuw uit met de optie /str, of hersluit u uw VS-project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class FormResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal FormResources() {
        }
        /// <summary>
        ///   Retourneert de in deze klasse opgeslagen, in de cache opgenomen ResourceManager-exemplaar.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ST.Protect.Forms.FormResources", typeof(FormResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Overschrijft de CurrentUICulture-eigenschap van de huidige thread voor alle
        ///   resourcezoekopdrachten waarbij deze sterk getypeerde resourceklasse wordt gebruikt.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ABCommaCD_4.
        /// </summary>
        internal static string ABCommaCD_4 {
            get {
                return ResourceManager.GetString("ABCommaCD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam About_1.
        /// </summary>
        internal static string About_1 {
            get {
                return ResourceManager.GetString("About_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutApplicationControl_1.
        /// </summary>
        internal static string AboutApplicationControl_1 {
            get {
                return ResourceManager.GetString("AboutApplicationControl_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutAssetManagement_1.
        /// </summary>
        internal static string AboutAssetManagement_1 {
            get {
                return ResourceManager.GetString("AboutAssetManagement_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutCloudSync_1.
        /// </summary>
        internal static string AboutCloudSync_1 {
            get {
                return ResourceManager.GetString("AboutCloudSync_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutDeployAndAgentLicenseCount_1.
        /// </summary>
        internal static string AboutDeployAndAgentLicenseCount_1 {
            get {
                return ResourceManager.GetString("AboutDeployAndAgentLicenseCount_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutDeployLicensesUsed_1.
        /// </summary>
        internal static string AboutDeployLicensesUsed_1 {
            get {
                return ResourceManager.GetString("AboutDeployLicensesUsed_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutHypervisorPatching_1.
        /// </summary>
        internal static string AboutHypervisorPatching_1 {
            get {
                return ResourceManager.GetString("AboutHypervisorPatching_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutCalmeRios_1.
        /// </summary>
        internal static string AboutCalmeRios_1 {
            get {
                return ResourceManager.GetString("AboutCalmeRios_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutKeyExpired_3.
        /// </summary>
        internal static string AboutKeyExpired_3 {
            get {
                return ResourceManager.GetString("AboutKeyExpired_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutKeyFormat_4.
        /// </summary>
        internal static string AboutKeyFormat_4 {
            get {
                return ResourceManager.GetString("AboutKeyFormat_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutLicense.
        /// </summary>
        internal static string AboutLicense {
            get {
                return ResourceManager.GetString("AboutLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutLicenseCapabilitiesAreLimited.
        /// </summary>
        internal static string AboutLicenseCapabilitiesAreLimited {
            get {
                return ResourceManager.GetString("AboutLicenseCapabilitiesAreLimited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutLicensedCapabilities.
        /// </summary>
        internal static string AboutLicensedCapabilities {
            get {
                return ResourceManager.GetString("AboutLicensedCapabilities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutLicenseKey.
        /// </summary>
        internal static string AboutLicenseKey {
            get {
                return ResourceManager.GetString("AboutLicenseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutMaintenanceExpires_1.
        /// </summary>
        internal static string AboutMaintenanceExpires_1 {
            get {
                return ResourceManager.GetString("AboutMaintenanceExpires_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutPowerManagement_1.
        /// </summary>
        internal static string AboutPowerManagement_1 {
            get {
                return ResourceManager.GetString("AboutPowerManagement_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutScanLicenseCount_1.
        /// </summary>
        internal static string AboutScanLicenseCount_1 {
            get {
                return ResourceManager.GetString("AboutScanLicenseCount_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AboutScanServerLicenseCount.
        /// </summary>
        internal static string AboutScanServerLicenseCount {
            get {
                return ResourceManager.GetString("AboutScanServerLicenseCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACAssigned.
        /// </summary>
        internal static string ACAssigned {
            get {
                return ResourceManager.GetString("ACAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfiguration.
        /// </summary>
        internal static string ACConfiguration {
            get {
                return ResourceManager.GetString("ACConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationComparerNotUnique.
        /// </summary>
        internal static string ACConfigurationComparerNotUnique {
            get {
                return ResourceManager.GetString("ACConfigurationComparerNotUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationDuplicateConfiguration.
        /// </summary>
        internal static string ACConfigurationDuplicateConfiguration {
            get {
                return ResourceManager.GetString("ACConfigurationDuplicateConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationEnterName.
        /// </summary>
        internal static string ACConfigurationEnterName {
            get {
                return ResourceManager.GetString("ACConfigurationEnterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationEnterNameCaption.
        /// </summary>
        internal static string ACConfigurationEnterNameCaption {
            get {
                return ResourceManager.GetString("ACConfigurationEnterNameCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationExportSelectFileCaption.
        /// </summary>
        internal static string ACConfigurationExportSelectFileCaption {
            get {
                return ResourceManager.GetString("ACConfigurationExportSelectFileCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationFiles.
        /// </summary>
        internal static string ACConfigurationFiles {
            get {
                return ResourceManager.GetString("ACConfigurationFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationImportNameCaption.
        /// </summary>
        internal static string ACConfigurationImportNameCaption {
            get {
                return ResourceManager.GetString("ACConfigurationImportNameCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationImportSelectFile.
        /// </summary>
        internal static string ACConfigurationImportSelectFile {
            get {
                return ResourceManager.GetString("ACConfigurationImportSelectFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationImportSelectFileInvalid_1.
        /// </summary>
        internal static string ACConfigurationImportSelectFileInvalid_1 {
            get {
                return ResourceManager.GetString("ACConfigurationImportSelectFileInvalid_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationNameAlreadyExists.
        /// </summary>
        internal static string ACConfigurationNameAlreadyExists {
            get {
                return ResourceManager.GetString("ACConfigurationNameAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationRenameConfiguration.
        /// </summary>
        internal static string ACConfigurationRenameConfiguration {
            get {
                return ResourceManager.GetString("ACConfigurationRenameConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACConfigurationRenameNotUnique.
        /// </summary>
        internal static string ACConfigurationRenameNotUnique {
            get {
                return ResourceManager.GetString("ACConfigurationRenameNotUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AccountIsNotValidOnMachine_1.
        /// </summary>
        internal static string AccountIsNotValidOnMachine_1 {
            get {
                return ResourceManager.GetString("AccountIsNotValidOnMachine_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACEditorTitleFormat_2.
        /// </summary>
        internal static string ACEditorTitleFormat_2 {
            get {
                return ResourceManager.GetString("ACEditorTitleFormat_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Acknowledge.
        /// </summary>
        internal static string Acknowledge {
            get {
                return ResourceManager.GetString("Acknowledge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AcknowledgeEvents.
        /// </summary>
        internal static string AcknowledgeEvents {
            get {
                return ResourceManager.GetString("AcknowledgeEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACMustCreateNewConfiguration.
        /// </summary>
        internal static string ACMustCreateNewConfiguration {
            get {
                return ResourceManager.GetString("ACMustCreateNewConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACNotAssigned.
        /// </summary>
        internal static string ACNotAssigned {
            get {
                return ResourceManager.GetString("ACNotAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACPreSaveErrorInViewText.
        /// </summary>
        internal static string ACPreSaveErrorInViewText {
            get {
                return ResourceManager.GetString("ACPreSaveErrorInViewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACRenameFailedDialogTitle.
        /// </summary>
        internal static string ACRenameFailedDialogTitle {
            get {
                return ResourceManager.GetString("ACRenameFailedDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Activate.
        /// </summary>
        internal static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ActivationKeyPrefix_1.
        /// </summary>
        internal static string ActivationKeyPrefix_1 {
            get {
                return ResourceManager.GetString("ActivationKeyPrefix_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ACWarningRemovingAC.
        /// </summary>
        internal static string ACWarningRemovingAC {
            get {
                return ResourceManager.GetString("ACWarningRemovingAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Add.
        /// </summary>
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AddBlankPriortoClickingAddButton_1.
        /// </summary>
        internal static string AddBlankPriortoClickingAddButton_1 {
            get {
                return ResourceManager.GetString("AddBlankPriortoClickingAddButton_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AddEditCommentTitle.
        /// </summary>
        internal static string AddEditCommentTitle {
            get {
                return ResourceManager.GetString("AddEditCommentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AddNewCredential.
        /// </summary>
        internal static string AddNewCredential {
            get {
                return ResourceManager.GetString("AddNewCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AddRoleNameFormatError.
        /// </summary>
        internal static string AddRoleNameFormatError {
            get {
                return ResourceManager.GetString("AddRoleNameFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AddServer.
        /// </summary>
        internal static string AddServer {
            get {
                return ResourceManager.GetString("AddServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AddUser.
        /// </summary>
        internal static string AddUser {
            get {
                return ResourceManager.GetString("AddUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AddVi.
        /// </summary>
        internal static string AddVi {
            get {
                return ResourceManager.GetString("AddVi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AdministerRolesCaption.
        /// </summary>
        internal static string AdministerRolesCaption {
            get {
                return ResourceManager.GetString("AdministerRolesCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AfterAllPatches.
        /// </summary>
        internal static string AfterAllPatches {
            get {
                return ResourceManager.GetString("AfterAllPatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AfterEachPatch.
        /// </summary>
        internal static string AfterEachPatch {
            get {
                return ResourceManager.GetString("AfterEachPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AfterExecution.
        /// </summary>
        internal static string AfterExecution {
            get {
                return ResourceManager.GetString("AfterExecution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AfterReboot.
        /// </summary>
        internal static string AfterReboot {
            get {
                return ResourceManager.GetString("AfterReboot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AfterSelectedServicePack.
        /// </summary>
        internal static string AfterSelectedServicePack {
            get {
                return ResourceManager.GetString("AfterSelectedServicePack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AfterTheSelectedPatch.
        /// </summary>
        internal static string AfterTheSelectedPatch {
            get {
                return ResourceManager.GetString("AfterTheSelectedPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Agent.
        /// </summary>
        internal static string Agent {
            get {
                return ResourceManager.GetString("Agent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentCheckInFailed.
        /// </summary>
        internal static string AgentCheckInFailed {
            get {
                return ResourceManager.GetString("AgentCheckInFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentCheckingConfiguration.
        /// </summary>
        internal static string AgentCheckingConfiguration {
            get {
                return ResourceManager.GetString("AgentCheckingConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentCopyingFilesToTarget.
        /// </summary>
        internal static string AgentCopyingFilesToTarget {
            get {
                return ResourceManager.GetString("AgentCopyingFilesToTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentDeploymentErrorDetailsTitle.
        /// </summary>
        internal static string AgentDeploymentErrorDetailsTitle {
            get {
                return ResourceManager.GetString("AgentDeploymentErrorDetailsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentDidNotRespond.
        /// </summary>
        internal static string AgentDidNotRespond {
            get {
                return ResourceManager.GetString("AgentDidNotRespond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentDidNotRespondButUpToDate.
        /// </summary>
        internal static string AgentDidNotRespondButUpToDate {
            get {
                return ResourceManager.GetString("AgentDidNotRespondButUpToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentHasntRespondedStoppingChecks.
        /// </summary>
        internal static string AgentHasntRespondedStoppingChecks {
            get {
                return ResourceManager.GetString("AgentHasntRespondedStoppingChecks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentInstallServiceNotRunning.
        /// </summary>
        internal static string AgentInstallServiceNotRunning {
            get {
                return ResourceManager.GetString("AgentInstallServiceNotRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Agentless.
        /// </summary>
        internal static string Agentless {
            get {
                return ResourceManager.GetString("Agentless", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentPassphraseEmpty.
        /// </summary>
        internal static string AgentPassphraseEmpty {
            get {
                return ResourceManager.GetString("AgentPassphraseEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentPassphrasesDontMatch.
        /// </summary>
        internal static string AgentPassphrasesDontMatch {
            get {
                return ResourceManager.GetString("AgentPassphrasesDontMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentPolicies.
        /// </summary>
        internal static string AgentPolicies {
            get {
                return ResourceManager.GetString("AgentPolicies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentPoliciesWillBeUpdated_4.
        /// </summary>
        internal static string AgentPoliciesWillBeUpdated_4 {
            get {
                return ResourceManager.GetString("AgentPoliciesWillBeUpdated_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentPolicy.
        /// </summary>
        internal static string AgentPolicy {
            get {
                return ResourceManager.GetString("AgentPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentPolicyCloudSynchronization.
        /// </summary>
        internal static string AgentPolicyCloudSynchronization {
            get {
                return ResourceManager.GetString("AgentPolicyCloudSynchronization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentPolicyEditor.
        /// </summary>
        internal static string AgentPolicyEditor {
            get {
                return ResourceManager.GetString("AgentPolicyEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentRegistrationFailed.
        /// </summary>
        internal static string AgentRegistrationFailed {
            get {
                return ResourceManager.GetString("AgentRegistrationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentWaitingForCheckIn.
        /// </summary>
        internal static string AgentWaitingForCheckIn {
            get {
                return ResourceManager.GetString("AgentWaitingForCheckIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentWaitingForRegister.
        /// </summary>
        internal static string AgentWaitingForRegister {
            get {
                return ResourceManager.GetString("AgentWaitingForRegister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AgentWillUninstall.
        /// </summary>
        internal static string AgentWillUninstall {
            get {
                return ResourceManager.GetString("AgentWillUninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam All.
        /// </summary>
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllConsolesSubheader.
        /// </summary>
        internal static string AllConsolesSubheader {
            get {
                return ResourceManager.GetString("AllConsolesSubheader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllCredentialsMustBeNamed.
        /// </summary>
        internal static string AllCredentialsMustBeNamed {
            get {
                return ResourceManager.GetString("AllCredentialsMustBeNamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllDataHasBeenRemoved.
        /// </summary>
        internal static string AllDataHasBeenRemoved {
            get {
                return ResourceManager.GetString("AllDataHasBeenRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllFilesPreviouslyDownloaded.
        /// </summary>
        internal static string AllFilesPreviouslyDownloaded {
            get {
                return ResourceManager.GetString("AllFilesPreviouslyDownloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllLanguagesWillBeDeleted.
        /// </summary>
        internal static string AllLanguagesWillBeDeleted {
            get {
                return ResourceManager.GetString("AllLanguagesWillBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllLower.
        /// </summary>
        internal static string AllLower {
            get {
                return ResourceManager.GetString("AllLower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllOthersImported.
        /// </summary>
        internal static string AllOthersImported {
            get {
                return ResourceManager.GetString("AllOthersImported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllowRebootExtendByXMinutes.
        /// </summary>
        internal static string AllowRebootExtendByXMinutes {
            get {
                return ResourceManager.GetString("AllowRebootExtendByXMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllowUserToCancelTimeout.
        /// </summary>
        internal static string AllowUserToCancelTimeout {
            get {
                return ResourceManager.GetString("AllowUserToCancelTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllowUserToCancelTimeoutRebootAfterLogOff.
        /// </summary>
        internal static string AllowUserToCancelTimeoutRebootAfterLogOff {
            get {
                return ResourceManager.GetString("AllowUserToCancelTimeoutRebootAfterLogOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AllPlatforms.
        /// </summary>
        internal static string AllPlatforms {
            get {
                return ResourceManager.GetString("AllPlatforms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AlreadyHasUsageDetailPrompt.
        /// </summary>
        internal static string AlreadyHasUsageDetailPrompt {
            get {
                return ResourceManager.GetString("AlreadyHasUsageDetailPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Always.
        /// </summary>
        internal static string Always {
            get {
                return ResourceManager.GetString("Always", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AMachineGroupMustBeSelected.
        /// </summary>
        internal static string AMachineGroupMustBeSelected {
            get {
                return ResourceManager.GetString("AMachineGroupMustBeSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AmbiguousMachineName.
        /// </summary>
        internal static string AmbiguousMachineName {
            get {
                return ResourceManager.GetString("AmbiguousMachineName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ANameMustBeEntered.
        /// </summary>
        internal static string ANameMustBeEntered {
            get {
                return ResourceManager.GetString("ANameMustBeEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AndXMore_1.
        /// </summary>
        internal static string AndXMore_1 {
            get {
                return ResourceManager.GetString("AndXMore_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam any.
        /// </summary>
        internal static string any {
            get {
                return ResourceManager.GetString("any", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ApplicationControlConfiguration.
        /// </summary>
        internal static string ApplicationControlConfiguration {
            get {
                return ResourceManager.GetString("ApplicationControlConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ApplicationControlDialogTitle.
        /// </summary>
        internal static string ApplicationControlDialogTitle {
            get {
                return ResourceManager.GetString("ApplicationControlDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AppliesToAgents.
        /// </summary>
        internal static string AppliesToAgents {
            get {
                return ResourceManager.GetString("AppliesToAgents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ApplyLatestPatches.
        /// </summary>
        internal static string ApplyLatestPatches {
            get {
                return ResourceManager.GetString("ApplyLatestPatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ApprovedPatchDeployWarning.
        /// </summary>
        internal static string ApprovedPatchDeployWarning {
            get {
                return ResourceManager.GetString("ApprovedPatchDeployWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Asset.
        /// </summary>
        internal static string Asset {
            get {
                return ResourceManager.GetString("Asset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AssetManagementDisk.
        /// </summary>
        internal static string AssetManagementDisk {
            get {
                return ResourceManager.GetString("AssetManagementDisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AssetManagementExpected.
        /// </summary>
        internal static string AssetManagementExpected {
            get {
                return ResourceManager.GetString("AssetManagementExpected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AssetScanTemplate.
        /// </summary>
        internal static string AssetScanTemplate {
            get {
                return ResourceManager.GetString("AssetScanTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AssetTask.
        /// </summary>
        internal static string AssetTask {
            get {
                return ResourceManager.GetString("AssetTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AssetWindowsOnly.
        /// </summary>
        internal static string AssetWindowsOnly {
            get {
                return ResourceManager.GetString("AssetWindowsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AssignedPolicy_1.
        /// </summary>
        internal static string AssignedPolicy_1 {
            get {
                return ResourceManager.GetString("AssignedPolicy_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ATemplateMustBeSelected.
        /// </summary>
        internal static string ATemplateMustBeSelected {
            get {
                return ResourceManager.GetString("ATemplateMustBeSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AtLeastOneAdminReqd.
        /// </summary>
        internal static string AtLeastOneAdminReqd {
            get {
                return ResourceManager.GetString("AtLeastOneAdminReqd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AtLeastOneRecipientRequired.
        /// </summary>
        internal static string AtLeastOneRecipientRequired {
            get {
                return ResourceManager.GetString("AtLeastOneRecipientRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Automatic.
        /// </summary>
        internal static string Automatic {
            get {
                return ResourceManager.GetString("Automatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BackgroundOperationSettingsChanged.
        /// </summary>
        internal static string BackgroundOperationSettingsChanged {
            get {
                return ResourceManager.GetString("BackgroundOperationSettingsChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BackgroundServices.
        /// </summary>
        internal static string BackgroundServices {
            get {
                return ResourceManager.GetString("BackgroundServices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BackgroundTasksInProgress.
        /// </summary>
        internal static string BackgroundTasksInProgress {
            get {
                return ResourceManager.GetString("BackgroundTasksInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BaselineNoPatches.
        /// </summary>
        internal static string BaselineNoPatches {
            get {
                return ResourceManager.GetString("BaselineNoPatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Basic.
        /// </summary>
        internal static string Basic {
            get {
                return ResourceManager.GetString("Basic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BeforeAnyPatches.
        /// </summary>
        internal static string BeforeAnyPatches {
            get {
                return ResourceManager.GetString("BeforeAnyPatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BeforeEachPatch.
        /// </summary>
        internal static string BeforeEachPatch {
            get {
                return ResourceManager.GetString("BeforeEachPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BeforeExecution.
        /// </summary>
        internal static string BeforeExecution {
            get {
                return ResourceManager.GetString("BeforeExecution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BeforeSelectedServicePack.
        /// </summary>
        internal static string BeforeSelectedServicePack {
            get {
                return ResourceManager.GetString("BeforeSelectedServicePack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BeforeTheSelectedPatch.
        /// </summary>
        internal static string BeforeTheSelectedPatch {
            get {
                return ResourceManager.GetString("BeforeTheSelectedPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Binaries.
        /// </summary>
        internal static string Binaries {
            get {
                return ResourceManager.GetString("Binaries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BIOS.
        /// </summary>
        internal static string BIOS {
            get {
                return ResourceManager.GetString("BIOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BracketsAllProducts.
        /// </summary>
        internal static string BracketsAllProducts {
            get {
                return ResourceManager.GetString("BracketsAllProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BracketsAllServicePacks.
        /// </summary>
        internal static string BracketsAllServicePacks {
            get {
                return ResourceManager.GetString("BracketsAllServicePacks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BrowseActiveDirectoryCredential.
        /// </summary>
        internal static string BrowseActiveDirectoryCredential {
            get {
                return ResourceManager.GetString("BrowseActiveDirectoryCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BrowseDirectorySQLDatabaseBackups.
        /// </summary>
        internal static string BrowseDirectorySQLDatabaseBackups {
            get {
                return ResourceManager.GetString("BrowseDirectorySQLDatabaseBackups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BrowseForDirectoryContainingVirtualSystemImages.
        /// </summary>
        internal static string BrowseForDirectoryContainingVirtualSystemImages {
            get {
                return ResourceManager.GetString("BrowseForDirectoryContainingVirtualSystemImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BrowseNetwork.
        /// </summary>
        internal static string BrowseNetwork {
            get {
                return ResourceManager.GetString("BrowseNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BrowsingTimedOut.
        /// </summary>
        internal static string BrowsingTimedOut {
            get {
                return ResourceManager.GetString("BrowsingTimedOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam BulletinsLowercase.
        /// </summary>
        internal static string BulletinsLowercase {
            get {
                return ResourceManager.GetString("BulletinsLowercase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Busy.
        /// </summary>
        internal static string Busy {
            get {
                return ResourceManager.GetString("Busy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ByAgentIPRange.
        /// </summary>
        internal static string ByAgentIPRange {
            get {
                return ResourceManager.GetString("ByAgentIPRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ByAgentIPRangeRequiresIPRange.
        /// </summary>
        internal static string ByAgentIPRangeRequiresIPRange {
            get {
                return ResourceManager.GetString("ByAgentIPRangeRequiresIPRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Cancel.
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CancelDeploymentTitle.
        /// </summary>
        internal static string CancelDeploymentTitle {
            get {
                return ResourceManager.GetString("CancelDeploymentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CancelDeploymentWarning.
        /// </summary>
        internal static string CancelDeploymentWarning {
            get {
                return ResourceManager.GetString("CancelDeploymentWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Canceled.
        /// </summary>
        internal static string Canceled {
            get {
                return ResourceManager.GetString("Canceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CanceledBackgroundOperationsWarning.
        /// </summary>
        internal static string CanceledBackgroundOperationsWarning {
            get {
                return ResourceManager.GetString("CanceledBackgroundOperationsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CancelingDots.
        /// </summary>
        internal static string CancelingDots {
            get {
                return ResourceManager.GetString("CancelingDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CancelingProcess.
        /// </summary>
        internal static string CancelingProcess {
            get {
                return ResourceManager.GetString("CancelingProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CanConnectToInternet_1.
        /// </summary>
        internal static string CanConnectToInternet_1 {
            get {
                return ResourceManager.GetString("CanConnectToInternet_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CannotBeAllWhitespace_1.
        /// </summary>
        internal static string CannotBeAllWhitespace_1 {
            get {
                return ResourceManager.GetString("CannotBeAllWhitespace_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CannotConnectToInternet_1.
        /// </summary>
        internal static string CannotConnectToInternet_1 {
            get {
                return ResourceManager.GetString("CannotConnectToInternet_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CannotOpenUrl_1.
        /// </summary>
        internal static string CannotOpenUrl_1 {
            get {
                return ResourceManager.GetString("CannotOpenUrl_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CannotSaveMachineGroup_1.
        /// </summary>
        internal static string CannotSaveMachineGroup_1 {
            get {
                return ResourceManager.GetString("CannotSaveMachineGroup_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CannotSaveTemplate.
        /// </summary>
        internal static string CannotSaveTemplate {
            get {
                return ResourceManager.GetString("CannotSaveTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Caption.
        /// </summary>
        internal static string Caption {
            get {
                return ResourceManager.GetString("Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CertDetails_3.
        /// </summary>
        internal static string CertDetails_3 {
            get {
                return ResourceManager.GetString("CertDetails_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChangeGroupPaths.
        /// </summary>
        internal static string ChangeGroupPaths {
            get {
                return ResourceManager.GetString("ChangeGroupPaths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChangesNotSaved.
        /// </summary>
        internal static string ChangesNotSaved {
            get {
                return ResourceManager.GetString("ChangesNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChangeXLanguage.
        /// </summary>
        internal static string ChangeXLanguage {
            get {
                return ResourceManager.GetString("ChangeXLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChartAgentVsAgentless.
        /// </summary>
        internal static string ChartAgentVsAgentless {
            get {
                return ResourceManager.GetString("ChartAgentVsAgentless", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChartMissingPatchesBySeverity.
        /// </summary>
        internal static string ChartMissingPatchesBySeverity {
            get {
                return ResourceManager.GetString("ChartMissingPatchesBySeverity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChartOSDistribution.
        /// </summary>
        internal static string ChartOSDistribution {
            get {
                return ResourceManager.GetString("ChartOSDistribution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChartPatchTrend_1.
        /// </summary>
        internal static string ChartPatchTrend_1 {
            get {
                return ResourceManager.GetString("ChartPatchTrend_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Charts.
        /// </summary>
        internal static string Charts {
            get {
                return ResourceManager.GetString("Charts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChartTop10MissingPatches.
        /// </summary>
        internal static string ChartTop10MissingPatches {
            get {
                return ResourceManager.GetString("ChartTop10MissingPatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChartTop10VulnerableMachines.
        /// </summary>
        internal static string ChartTop10VulnerableMachines {
            get {
                return ResourceManager.GetString("ChartTop10VulnerableMachines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CheckIn.
        /// </summary>
        internal static string CheckIn {
            get {
                return ResourceManager.GetString("CheckIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CheckingForUpdates_1.
        /// </summary>
        internal static string CheckingForUpdates_1 {
            get {
                return ResourceManager.GetString("CheckingForUpdates_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CheckOnlyOUandMachines.
        /// </summary>
        internal static string CheckOnlyOUandMachines {
            get {
                return ResourceManager.GetString("CheckOnlyOUandMachines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ChooseNewConsoleSchedulerCredential.
        /// </summary>
        internal static string ChooseNewConsoleSchedulerCredential {
            get {
                return ResourceManager.GetString("ChooseNewConsoleSchedulerCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ClearLogs.
        /// </summary>
        internal static string ClearLogs {
            get {
                return ResourceManager.GetString("ClearLogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Close.
        /// </summary>
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CloseDeploymentComplete.
        /// </summary>
        internal static string CloseDeploymentComplete {
            get {
                return ResourceManager.GetString("CloseDeploymentComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CloseRunComplete.
        /// </summary>
        internal static string CloseRunComplete {
            get {
                return ResourceManager.GetString("CloseRunComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CloudUnregistrationFailed.
        /// </summary>
        internal static string CloudUnregistrationFailed {
            get {
                return ResourceManager.GetString("CloudUnregistrationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CollapseThisTask.
        /// </summary>
        internal static string CollapseThisTask {
            get {
                return ResourceManager.GetString("CollapseThisTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CollectEvents.
        /// </summary>
        internal static string CollectEvents {
            get {
                return ResourceManager.GetString("CollectEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CollectEventsNotConfigured.
        /// </summary>
        internal static string CollectEventsNotConfigured {
            get {
                return ResourceManager.GetString("CollectEventsNotConfigured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CommandAssetTask.
        /// </summary>
        internal static string CommandAssetTask {
            get {
                return ResourceManager.GetString("CommandAssetTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CommandClearRetryCounts.
        /// </summary>
        internal static string CommandClearRetryCounts {
            get {
                return ResourceManager.GetString("CommandClearRetryCounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CommandPatchTask.
        /// </summary>
        internal static string CommandPatchTask {
            get {
                return ResourceManager.GetString("CommandPatchTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CommandPowerTask.
        /// </summary>
        internal static string CommandPowerTask {
            get {
                return ResourceManager.GetString("CommandPowerTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CommaSeparatedValuesCsv.
        /// </summary>
        internal static string CommaSeparatedValuesCsv {
            get {
                return ResourceManager.GetString("CommaSeparatedValuesCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Complete.
        /// </summary>
        internal static string Complete {
            get {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CompleteCopyrightLine_2.
        /// </summary>
        internal static string CompleteCopyrightLine_2 {
            get {
                return ResourceManager.GetString("CompleteCopyrightLine_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Completed.
        /// </summary>
        internal static string Completed {
            get {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CompletedAssetTask.
        /// </summary>
        internal static string CompletedAssetTask {
            get {
                return ResourceManager.GetString("CompletedAssetTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CompletedLower.
        /// </summary>
        internal static string CompletedLower {
            get {
                return ResourceManager.GetString("CompletedLower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam CompletedPatchTask.
        /// </summary>
        internal static string CompletedPatchTask {
            get {
                return ResourceManager.GetString("CompletedPatchTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConcurrencyError_1.
        /// </summary>
        internal static string ConcurrencyError_1 {
            get {
                return ResourceManager.GetString("ConcurrencyError_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConcurrencyError_2.
        /// </summary>
        internal static string ConcurrencyError_2 {
            get {
                return ResourceManager.GetString("ConcurrencyError_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConcurrencyErrorSavingOptions.
        /// </summary>
        internal static string ConcurrencyErrorSavingOptions {
            get {
                return ResourceManager.GetString("ConcurrencyErrorSavingOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Configuration.
        /// </summary>
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConfirmDeleteScripts.
        /// </summary>
        internal static string ConfirmDeleteScripts {
            get {
                return ResourceManager.GetString("ConfirmDeleteScripts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConfirmSubmitTitle.
        /// </summary>
        internal static string ConfirmSubmitTitle {
            get {
                return ResourceManager.GetString("ConfirmSubmitTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConfirmUseOfSoftwareDistributionPatch.
        /// </summary>
        internal static string ConfirmUseOfSoftwareDistributionPatch {
            get {
                return ResourceManager.GetString("ConfirmUseOfSoftwareDistributionPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConflictingCredentialAssignmentsExist.
        /// </summary>
        internal static string ConflictingCredentialAssignmentsExist {
            get {
                return ResourceManager.GetString("ConflictingCredentialAssignmentsExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConnectBy.
        /// </summary>
        internal static string ConnectBy {
            get {
                return ResourceManager.GetString("ConnectBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConnectBy_1.
        /// </summary>
        internal static string ConnectBy_1 {
            get {
                return ResourceManager.GetString("ConnectBy_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Connected.
        /// </summary>
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConnectingToXDots.
        /// </summary>
        internal static string ConnectingToXDots {
            get {
                return ResourceManager.GetString("ConnectingToXDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConnectionSucceeded.
        /// </summary>
        internal static string ConnectionSucceeded {
            get {
                return ResourceManager.GetString("ConnectionSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleAliasChangeWarning.
        /// </summary>
        internal static string ConsoleAliasChangeWarning {
            get {
                return ResourceManager.GetString("ConsoleAliasChangeWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleAliasEditor.
        /// </summary>
        internal static string ConsoleAliasEditor {
            get {
                return ResourceManager.GetString("ConsoleAliasEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleCertWentGreaterThan88Mph.
        /// </summary>
        internal static string ConsoleCertWentGreaterThan88Mph {
            get {
                return ResourceManager.GetString("ConsoleCertWentGreaterThan88Mph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleDescription.
        /// </summary>
        internal static string ConsoleDescription {
            get {
                return ResourceManager.GetString("ConsoleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleNotLicensedToScan.
        /// </summary>
        internal static string ConsoleNotLicensedToScan {
            get {
                return ResourceManager.GetString("ConsoleNotLicensedToScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleRegisteredToAnotherUser.
        /// </summary>
        internal static string ConsoleRegisteredToAnotherUser {
            get {
                return ResourceManager.GetString("ConsoleRegisteredToAnotherUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleSchedulerCredential.
        /// </summary>
        internal static string ConsoleSchedulerCredential {
            get {
                return ResourceManager.GetString("ConsoleSchedulerCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleSchedulerCredentialMustBeValid.
        /// </summary>
        internal static string ConsoleSchedulerCredentialMustBeValid {
            get {
                return ResourceManager.GetString("ConsoleSchedulerCredentialMustBeValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleSchedulerCredentialsFailedLogOn.
        /// </summary>
        internal static string ConsoleSchedulerCredentialsFailedLogOn {
            get {
                return ResourceManager.GetString("ConsoleSchedulerCredentialsFailedLogOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleSchedulerCredentialsMustBeValidWindowsAccount.
        /// </summary>
        internal static string ConsoleSchedulerCredentialsMustBeValidWindowsAccount {
            get {
                return ResourceManager.GetString("ConsoleSchedulerCredentialsMustBeValidWindowsAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleSchedulerCredentialUpdateWarning.
        /// </summary>
        internal static string ConsoleSchedulerCredentialUpdateWarning {
            get {
                return ResourceManager.GetString("ConsoleSchedulerCredentialUpdateWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ConsoleSchedulerCredRequirement.
        /// </summary>
        internal static string ConsoleSchedulerCredRequirement {
            get {
                return ResourceManager.GetString("ConsoleSchedulerCredRequirement", resourceCulture);
            }
        }
    }
}
