namespace MELRERO.AC.EventViewer.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ST.AC.EventViewer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à Activity Monitor Event Viewer.
        /// </summary>
        internal static string AcEventViewerTitle {
            get {
                return ResourceManager.GetString("AcEventViewerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à All Event Types.
        /// </summary>
        internal static string AllEventTypes {
            get {
                return ResourceManager.GetString("AllEventTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Allowed Event Types.
        /// </summary>
        internal static string AllowedEventTypes {
            get {
                return ResourceManager.GetString("AllowedEventTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No.
        /// </summary>
        internal static string AuditOnlyModeNo {
            get {
                return ResourceManager.GetString("AuditOnlyModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Yes.
        /// </summary>
        internal static string AuditOnlyModeYes {
            get {
                return ResourceManager.GetString("AuditOnlyModeYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Browser Control.
        /// </summary>
        internal static string BrowserControlEventTypes {
            get {
                return ResourceManager.GetString("BrowserControlEventTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cancel.
        /// </summary>
        internal static string CancelButtonText {
            get {
                return ResourceManager.GetString("CancelButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change Custom Period....
        /// </summary>
        internal static string ChangeCustomPeriod {
            get {
                return ResourceManager.GetString("ChangeCustomPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom ({0} to {1}).
        /// </summary>
        internal static string CustomTimePeriodFullName_2 {
            get {
                return ResourceManager.GetString("CustomTimePeriodFullName_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Denied Event Types.
        /// </summary>
        internal static string DeniedEventTypes {
            get {
                return ResourceManager.GetString("DeniedEventTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The name “{0}” already exists among your personal views. Choose a unique name..
        /// </summary>
        internal static string DuplicateName_2 {
            get {
                return ResourceManager.GetString("DuplicateName_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please select at least one event to query..
        /// </summary>
        internal static string ErrorSelectAtLeastOneEvent {
            get {
                return ResourceManager.GetString("ErrorSelectAtLeastOneEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à At Least One Event Selection Required.
        /// </summary>
        internal static string ErrorSelectAtLeastOneEventCaption {
            get {
                return ResourceManager.GetString("ErrorSelectAtLeastOneEventCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Action Taken.
        /// </summary>
        internal static string EventColumnCaptionActionTaken {
            get {
                return ResourceManager.GetString("EventColumnCaptionActionTaken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Audit Only.
        /// </summary>
        internal static string EventColumnCaptionAuditOnly {
            get {
                return ResourceManager.GetString("EventColumnCaptionAuditOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client Name.
        /// </summary>
        internal static string EventColumnCaptionClientName {
            get {
                return ResourceManager.GetString("EventColumnCaptionClientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Event ID.
        /// </summary>
        internal static string EventColumnCaptionEventId {
            get {
                return ResourceManager.GetString("EventColumnCaptionEventId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File Company Name.
        /// </summary>
        internal static string EventColumnCaptionFileCompanyName {
            get {
                return ResourceManager.GetString("EventColumnCaptionFileCompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File Description.
        /// </summary>
        internal static string EventColumnCaptionFileDescription {
            get {
                return ResourceManager.GetString("EventColumnCaptionFileDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File Hash.
        /// </summary>
        internal static string EventColumnCaptionFileHash {
            get {
                return ResourceManager.GetString("EventColumnCaptionFileHash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File Owner.
        /// </summary>
        internal static string EventColumnCaptionFileOwner {
            get {
                return ResourceManager.GetString("EventColumnCaptionFileOwner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File Size.
        /// </summary>
        internal static string EventColumnCaptionFileSize {
            get {
                return ResourceManager.GetString("EventColumnCaptionFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File Vendor.
        /// </summary>
        internal static string EventColumnCaptionFileVendor {
            get {
                return ResourceManager.GetString("EventColumnCaptionFileVendor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File Version.
        /// </summary>
        internal static string EventColumnCaptionFileVersion {
            get {
                return ResourceManager.GetString("EventColumnCaptionFileVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string EventColumnCaptionInformation {
            get {
                return ResourceManager.GetString("EventColumnCaptionInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Known Folder ID Path.
        /// </summary>
        internal static string EventColumnCaptionKnownFolderIdPath {
            get {
                return ResourceManager.GetString("EventColumnCaptionKnownFolderIdPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Line.
        /// </summary>
        internal static string EventColumnCaptionLine {
            get {
                return ResourceManager.GetString("EventColumnCaptionLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Machine Name.
        /// </summary>
        internal static string EventColumnCaptionMachineName {
            get {
                return ResourceManager.GetString("EventColumnCaptionMachineName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Normalized Path.
        /// </summary>
        internal static string EventColumnCaptionNormalizedPath {
            get {
                return ResourceManager.GetString("EventColumnCaptionNormalizedPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Process.
        /// </summary>
        internal static string EventColumnCaptionParentProcess {
            get {
                return ResourceManager.GetString("EventColumnCaptionParentProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Path.
        /// </summary>
        internal static string EventColumnCaptionPath {
            get {
                return ResourceManager.GetString("EventColumnCaptionPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position.
        /// </summary>
        internal static string EventColumnCaptionPosition {
            get {
                return ResourceManager.GetString("EventColumnCaptionPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Privilege User Name.
        /// </summary>
        internal static string EventColumnCaptionPrivilegeUserName {
            get {
                return ResourceManager.GetString("EventColumnCaptionPrivilegeUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Process ID.
        /// </summary>
        internal static string EventColumnCaptionProcessId {
            get {
                return ResourceManager.GetString("EventColumnCaptionProcessId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Product Name.
        /// </summary>
        internal static string EventColumnCaptionProductName {
            get {
                return ResourceManager.GetString("EventColumnCaptionProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Product Version.
        /// </summary>
        internal static string EventColumnCaptionProductVersion {
            get {
                return ResourceManager.GetString("EventColumnCaptionProductVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prohibited Resource.
        /// </summary>
        internal static string EventColumnCaptionProhibitedResource {
            get {
                return ResourceManager.GetString("EventColumnCaptionProhibitedResource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Redirected Resource.
        /// </summary>
        internal static string EventColumnCaptionRedirectedResource {
            get {
                return ResourceManager.GetString("EventColumnCaptionRedirectedResource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rule Name.
        /// </summary>
        internal static string EventColumnCaptionRuleName {
            get {
                return ResourceManager.GetString("EventColumnCaptionRuleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service Name.
        /// </summary>
        internal static string EventColumnCaptionServiceName {
            get {
                return ResourceManager.GetString("EventColumnCaptionServiceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Session ID.
        /// </summary>
        internal static string EventColumnCaptionSessionId {
            get {
                return ResourceManager.GetString("EventColumnCaptionSessionId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source.
        /// </summary>
        internal static string EventColumnCaptionSource {
            get {
                return ResourceManager.GetString("EventColumnCaptionSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Timeout Period.
        /// </summary>
        internal static string EventColumnCaptionTimeoutPeriod {
            get {
                return ResourceManager.GetString("EventColumnCaptionTimeoutPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time Raised.
        /// </summary>
        internal static string EventColumnCaptionTimeRaised {
            get {
                return ResourceManager.GetString("EventColumnCaptionTimeRaised", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total.
        /// </summary>
        internal static string EventColumnCaptionTotal {
            get {
                return ResourceManager.GetString("EventColumnCaptionTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à User Count.
        /// </summary>
        internal static string EventColumnCaptionUserCount {
            get {
                return ResourceManager.GetString("EventColumnCaptionUserCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à User Name.
        /// </summary>
        internal static string EventColumnCaptionUserName {
            get {
                return ResourceManager.GetString("EventColumnCaptionUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Windows Installer File.
        /// </summary>
        internal static string EventColumnCaptionWindowsInstallerFile {
            get {
                return ResourceManager.GetString("EventColumnCaptionWindowsInstallerFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Windows Installer Vendor.
        /// </summary>
        internal static string EventColumnCaptionWindowsInstallerVendor {
            get {
                return ResourceManager.GetString("EventColumnCaptionWindowsInstallerVendor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last 10 Minutes.
        /// </summary>
        internal static string FixTimePeriodFullNameLast10Minutes {
            get {
                return ResourceManager.GetString("FixTimePeriodFullNameLast10Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last 24 Hours.
        /// </summary>
        internal static string FixTimePeriodFullNameLast24Hours {
            get {
                return ResourceManager.GetString("FixTimePeriodFullNameLast24Hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last 6 Hours.
        /// </summary>
        internal static string FixTimePeriodFullNameLast6Hours {
            get {
                return ResourceManager.GetString("FixTimePeriodFullNameLast6Hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last Hour.
        /// </summary>
        internal static string FixTimePeriodFullNameLastHour {
            get {
                return ResourceManager.GetString("FixTimePeriodFullNameLastHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last Month.
        /// </summary>
        internal static string FixTimePeriodFullNameLastMonth {
            get {
                return ResourceManager.GetString("FixTimePeriodFullNameLastMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last Week.
        /// </summary>
        internal static string FixTimePeriodFullNameLastWeek {
            get {
                return ResourceManager.GetString("FixTimePeriodFullNameLastWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à There was a problem performing your last operation. Try performing the operation again. If the problem persists, save the log file. Contact your system administrator if the problem persists..
        /// </summary>
        internal static string GeneralError_1 {
            get {
                return ResourceManager.GetString("GeneralError_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Operation Failed.
        /// </summary>
        internal static string GeneralErrorTitle_1 {
            get {
                return ResourceManager.GetString("GeneralErrorTitle_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Privilege Discovery Event Types.
        /// </summary>
        internal static string PrivilegeDiscoveryEventTypes {
            get {
                return ResourceManager.GetString("PrivilegeDiscoveryEventTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Privilege Management Event Types.
        /// </summary>
        internal static string PrivilegeManagementEventTypes {
            get {
                return ResourceManager.GetString("PrivilegeManagementEventTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieving Events.
        /// </summary>
        internal static string QueryEventsWaitFormCaption {
            get {
                return ResourceManager.GetString("QueryEventsWaitFormCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please wait while events are retrieved from the database. This may take several minutes, depending on the events selected and the size of the database..
        /// </summary>
        internal static string QueryEventsWaitFormDescription {
            get {
                return ResourceManager.GetString("QueryEventsWaitFormDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Query Time Period Error.
        /// </summary>
        internal static string QueryTimePeriodSelectorErrorCaption {
            get {
                return ResourceManager.GetString("QueryTimePeriodSelectorErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rename Failed.
        /// </summary>
        internal static string RenameFailed {
            get {
                return ResourceManager.GetString("RenameFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Save Failed.
        /// </summary>
        internal static string SaveFailed {
            get {
                return ResourceManager.GetString("SaveFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comma Separated Values Files.
        /// </summary>
        internal static string SaveFileDialogFilterCsvFiles {
            get {
                return ResourceManager.GetString("SaveFileDialogFilterCsvFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Self-Authorization Event Types.
        /// </summary>
        internal static string SelfAuthorizationEventTypes {
            get {
                return ResourceManager.GetString("SelfAuthorizationEventTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Self-Elevation Event Types.
        /// </summary>
        internal static string SelfElevationEventTypes {
            get {
                return ResourceManager.GetString("SelfElevationEventTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify Custom Period....
        /// </summary>
        internal static string SpecifyCustomPeriod {
            get {
                return ResourceManager.GetString("SpecifyCustomPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The selected view has been modified by another session and cannot be saved until it its refreshed. Please reselect your view and re-apply your modifications..
        /// </summary>
        internal static string StaleVersion_2 {
            get {
                return ResourceManager.GetString("StaleVersion_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Text exceeds maximum {0} character length..
        /// </summary>
        internal static string TextMustBeXCharactersOrLess_1 {
            get {
                return ResourceManager.GetString("TextMustBeXCharactersOrLess_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The End Date/Time cannot occur before the Begin Date/Time.
        /// </summary>
        internal static string TimeRangeEndBeforeBeginErrorText {
            get {
                return ResourceManager.GetString("TimeRangeEndBeforeBeginErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à View.
        /// </summary>
        internal static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure you want to remove the view “{0}”?.
        /// </summary>
        internal static string ViewDeletePrompt_1 {
            get {
                return ResourceManager.GetString("ViewDeletePrompt_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delete Personal View.
        /// </summary>
        internal static string ViewDeleteTitle {
            get {
                return ResourceManager.GetString("ViewDeleteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enter View Name.
        /// </summary>
        internal static string ViewEnterNameCaption {
            get {
                return ResourceManager.GetString("ViewEnterNameCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enter the name you want to use for this view..
        /// </summary>
        internal static string ViewEnterNamePrompt {
            get {
                return ResourceManager.GetString("ViewEnterNamePrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The name “{0}” already exists among your personal views.  Choose a unique name..
        /// </summary>
        internal static string ViewNameAlreadyExistsErrorPrompt {
            get {
                return ResourceManager.GetString("ViewNameAlreadyExistsErrorPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changing the name of the system view will create a new personal view. The name “{0}” already exists. Specify a unique name..
        /// </summary>
        internal static string ViewRenameAlreadyExistsErrorPrompt {
            get {
                return ResourceManager.GetString("ViewRenameAlreadyExistsErrorPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changing Name of System View.
        /// </summary>
        internal static string ViewRenameCaption {
            get {
                return ResourceManager.GetString("ViewRenameCaption", resourceCulture);
            }
        }
    }
}
