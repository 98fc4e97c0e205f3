namespace MELRERO.Protect.Forms {
    using System;
    
    
    internal partial class FormResources {

        /// <summary>
        ///   Looks up a localized string similar to Save current Hardware Asset view.
        /// </summary>
        internal static string SaveHardwareAssetView {
            get {
                return ResourceManager.GetString("SaveHardwareAssetView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Import Issuer Certificate Script As.
        /// </summary>
        internal static string SaveImportIssuerCertificateScriptAsTitle {
            get {
                return ResourceManager.GetString("SaveImportIssuerCertificateScriptAsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Install Agent Script As.
        /// </summary>
        internal static string SaveInstallAgentScriptAsTitle {
            get {
                return ResourceManager.GetString("SaveInstallAgentScriptAsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save current Machine view.
        /// </summary>
        internal static string SaveMachineView {
            get {
                return ResourceManager.GetString("SaveMachineView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation Logs.
        /// </summary>
        internal static string SaveOperationLogs {
            get {
                return ResourceManager.GetString("SaveOperationLogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Patch view.
        /// </summary>
        internal static string SavePatchView {
            get {
                return ResourceManager.GetString("SavePatchView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save current Power Status Scan view.
        /// </summary>
        internal static string SavePowerStatusScanView {
            get {
                return ResourceManager.GetString("SavePowerStatusScanView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Scan Result and Status Message tables.
        /// </summary>
        internal static string SaveResultView {
            get {
                return ResourceManager.GetString("SaveResultView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to save the scheduled Hardware Inventory, Software Inventory, Power Status Scan and Snapshot Maintenance Operations?.
        /// </summary>
        internal static string SaveScheduledConsoleTasks {
            get {
                return ResourceManager.GetString("SaveScheduledConsoleTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Scheduled Report.
        /// </summary>
        internal static string SaveScheduledReportTitle {
            get {
                return ResourceManager.GetString("SaveScheduledReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Script Results.
        /// </summary>
        internal static string SaveScriptResults {
            get {
                return ResourceManager.GetString("SaveScriptResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save current Software Asset view.
        /// </summary>
        internal static string SaveSoftwareAssetView {
            get {
                return ResourceManager.GetString("SaveSoftwareAssetView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save changes to the current view?.
        /// </summary>
        internal static string SaveTheCurrentView {
            get {
                return ResourceManager.GetString("SaveTheCurrentView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Unscanned Machine view.
        /// </summary>
        internal static string SaveUnscannedMachineView {
            get {
                return ResourceManager.GetString("SaveUnscannedMachineView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Searching for users timed out.  You may start a search with the Search button..
        /// </summary>
        internal static string SavingTimeOutTryAgain {
            get {
                return ResourceManager.GetString("SavingTimeOutTryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Complete and Close.
        /// </summary>
        internal static string ScanCompleteAndClose {
            get {
                return ResourceManager.GetString("ScanCompleteAndClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Completed.
        /// </summary>
        internal static string ScanCompleted {
            get {
                return ResourceManager.GetString("ScanCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BaseScanId must be determined prior to testing for changed patches.
        /// </summary>
        internal static string ScanIdMustBeDetermined {
            get {
                return ResourceManager.GetString("ScanIdMustBeDetermined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanned by {0} {1}.
        /// </summary>
        internal static string ScannedByAgents_1 {
            get {
                return ResourceManager.GetString("ScannedByAgents_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are pressing the [ENTER] key to operate this nonstandard input field, this may inadvertently activate a button when the field loses focus.  Consider right clicking the field and changing its behavior to &quot;Accept changes, but do not save&quot; or &quot;Discard changes, and do not save&quot; if static behavior is not needed..
        /// </summary>
        internal static string ScannerInputWarning {
            get {
                return ResourceManager.GetString("ScannerInputWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan was cancelled and partial results are not available. The Default Metabase may now be inconsistent.  Run a scan without cancelling this operation..
        /// </summary>
        internal static string ScanNoPartialResults {
            get {
                return ResourceManager.GetString("ScanNoPartialResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Patch Types are selected in Scan Settings..
        /// </summary>
        internal static string ScanNoPatchTypesSelected {
            get {
                return ResourceManager.GetString("ScanNoPatchTypesSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The results for this scan are not currently available..
        /// </summary>
        internal static string ScanResultsNotAvailable {
            get {
                return ResourceManager.GetString("ScanResultsNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Scheduled.
        /// </summary>
        internal static string ScanScheduled {
            get {
                return ResourceManager.GetString("ScanScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule &apos;{0}&apos; Scan.
        /// </summary>
        internal static string ScanScheduledTitle {
            get {
                return ResourceManager.GetString("ScanScheduledTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Summary.
        /// </summary>
        internal static string ScanSummary {
            get {
                return ResourceManager.GetString("ScanSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Template.
        /// </summary>
        internal static string ScanTemplate {
            get {
                return ResourceManager.GetString("ScanTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Templates.
        /// </summary>
        internal static string ScanTemplates {
            get {
                return ResourceManager.GetString("ScanTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule.
        /// </summary>
        internal static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you have scheduled an Active Directory machine resolution task, be advised that the task will run at the scheduled time, rather than *{0}* (the time the task was scheduled)..
        /// </summary>
        internal static string ScheduleAXWarningPast_1 {
            get {
                return ResourceManager.GetString("ScheduleAXWarningPast_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When saved, scheduled Console Scans will use these credentials on a one-time basis to deploy their service components..
        /// </summary>
        internal static string ScheduledConsoleScansOperationsCredential {
            get {
                return ResourceManager.GetString("ScheduledConsoleScansOperationsCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The configuration has changed since this Console Scan was last saved..
        /// </summary>
        internal static string ScheduledConsoleTasksMayNeedUpdating {
            get {
                return ResourceManager.GetString("ScheduledConsoleTasksMayNeedUpdating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When configuring a scheduled deployment, a start date and time are required..
        /// </summary>
        internal static string ScheduledDeploymentNeedsDateTime {
            get {
                return ResourceManager.GetString("ScheduledDeploymentNeedsDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When configuring a scheduled operation, a start date and time are required..
        /// </summary>
        internal static string ScheduledOperationNeedsDateTime {
            get {
                return ResourceManager.GetString("ScheduledOperationNeedsDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A scheduled Operation that has no repeat schedule and should only run one time must run at least five minutes in the future..
        /// </summary>
        internal static string ScheduledOperationWithinFiveMinutes {
            get {
                return ResourceManager.GetString("ScheduledOperationWithinFiveMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduled Report.
        /// </summary>
        internal static string ScheduledReport {
            get {
                return ResourceManager.GetString("ScheduledReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to While Snapshot Maintenance does not require credentials, this option makes it possible to share them with other operations..
        /// </summary>
        internal static string ScheduledSnapshotMaintenanceNeedsCredential {
            get {
                return ResourceManager.GetString("ScheduledSnapshotMaintenanceNeedsCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecting Execute or Reboot options automatically selects and enables Stage..
        /// </summary>
        internal static string ScheduledStageAndExecuteAreClose {
            get {
                return ResourceManager.GetString("ScheduledStageAndExecuteAreClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When configuring a scheduled staging operation, stage credentials are required..
        /// </summary>
        internal static string ScheduledStageNeedsCredential {
            get {
                return ResourceManager.GetString("ScheduledStageNeedsCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When configuring a scheduled staging operation, a start date and time are required..
        /// </summary>
        internal static string ScheduledStagingNeedsDateTime {
            get {
                return ResourceManager.GetString("ScheduledStagingNeedsDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduled Tasks on {0}.
        /// </summary>
        internal static string ScheduledTasksFor_1 {
            get {
                return ResourceManager.GetString("ScheduledTasksFor_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is a future date.  Is that date correct?.
        /// </summary>
        internal static string ScheduledXFutureContinue {
            get {
                return ResourceManager.GetString("ScheduledXFutureContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is in the past.  Is that date correct?.
        /// </summary>
        internal static string ScheduledXPastContinue {
            get {
                return ResourceManager.GetString("ScheduledXPastContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave running.
        /// </summary>
        internal static string SchedulerLifetimeLeaveRunning {
            get {
                return ResourceManager.GetString("SchedulerLifetimeLeaveRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop and leave installed.
        /// </summary>
        internal static string SchedulerLifetimeStopLeaveInstalled {
            get {
                return ResourceManager.GetString("SchedulerLifetimeStopLeaveInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop and remove.
        /// </summary>
        internal static string SchedulerLifetimeStopRemove {
            get {
                return ResourceManager.GetString("SchedulerLifetimeStopRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Log.
        /// </summary>
        internal static string SchedulerLog_1 {
            get {
                return ResourceManager.GetString("SchedulerLog_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Port.
        /// </summary>
        internal static string SchedulerPort_1 {
            get {
                return ResourceManager.GetString("SchedulerPort_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Scheduled Tasks folder.
        /// </summary>
        internal static string SchedulerTasks_1 {
            get {
                return ResourceManager.GetString("SchedulerTasks_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to read {0} scheduled tasks..
        /// </summary>
        internal static string SchedulerTasksUnreadable_1 {
            get {
                return ResourceManager.GetString("SchedulerTasksUnreadable_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduling Error.
        /// </summary>
        internal static string SchedulingError {
            get {
                return ResourceManager.GetString("SchedulingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduling Errors.
        /// </summary>
        internal static string SchedulingErrors {
            get {
                return ResourceManager.GetString("SchedulingErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script Importer.
        /// </summary>
        internal static string ScriptImporter {
            get {
                return ResourceManager.GetString("ScriptImporter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem importing the file:
        ///{0}.
        /// </summary>
        internal static string ScriptImportFailure {
            get {
                return ResourceManager.GetString("ScriptImportFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script &quot;{0}&quot; parameter &quot;{1}&quot; {2}.
        /// </summary>
        internal static string ScriptParameterError {
            get {
                return ResourceManager.GetString("ScriptParameterError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script:.
        /// </summary>
        internal static string ScriptPrefix {
            get {
                return ResourceManager.GetString("ScriptPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The script run or runs for the selected *{0}* machines could not be found..
        /// </summary>
        internal static string ScriptRunsNotFound {
            get {
                return ResourceManager.GetString("ScriptRunsNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search did not match &quot;{0}&quot; but will attempt resolution..
        /// </summary>
        internal static string SearchDidNotMatch_1 {
            get {
                return ResourceManager.GetString("SearchDidNotMatch_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Searching.
        /// </summary>
        internal static string Searching {
            get {
                return ResourceManager.GetString("Searching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Searching for domains....
        /// </summary>
        internal static string SearchingForDomainsDots {
            get {
                return ResourceManager.GetString("SearchingForDomainsDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Searching for users....
        /// </summary>
        internal static string SearchingForUsersDots {
            get {
                return ResourceManager.GetString("SearchingForUsersDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second.
        /// </summary>
        internal static string Second {
            get {
                return ResourceManager.GetString("Second", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Patches.
        /// </summary>
        internal static string SecurityPatches {
            get {
                return ResourceManager.GetString("SecurityPatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Tools.
        /// </summary>
        internal static string SecurityTools {
            get {
                return ResourceManager.GetString("SecurityTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Active Directory browse credential.
        /// </summary>
        internal static string SelectActiveDirectoryBrowseCredential {
            get {
                return ResourceManager.GetString("SelectActiveDirectoryBrowseCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a report.
        /// </summary>
        internal static string SelectAReport {
            get {
                return ResourceManager.GetString("SelectAReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select at least one machine..
        /// </summary>
        internal static string SelectAtLeastOneMachine {
            get {
                return ResourceManager.GetString("SelectAtLeastOneMachine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select an email recipient.
        /// </summary>
        internal static string SelectEmailRecipient {
            get {
                return ResourceManager.GetString("SelectEmailRecipient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select KBs File.
        /// </summary>
        internal static string SelectKBsFile {
            get {
                return ResourceManager.GetString("SelectKBsFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select machines before sending a Wake on LAN request.
        /// </summary>
        internal static string SelectMachinesBeforeSendingWakeOnLanRequest {
            get {
                return ResourceManager.GetString("SelectMachinesBeforeSendingWakeOnLanRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select or Create Patch Group.
        /// </summary>
        internal static string SelectOrCreatePatchGroupTitle {
            get {
                return ResourceManager.GetString("SelectOrCreatePatchGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Patch Download Directory.
        /// </summary>
        internal static string SelectPatchDownloadDirectory {
            get {
                return ResourceManager.GetString("SelectPatchDownloadDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Policy to Apply.
        /// </summary>
        internal static string SelectPolicyToApply {
            get {
                return ResourceManager.GetString("SelectPolicyToApply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Target Type.
        /// </summary>
        internal static string SelectTargetType {
            get {
                return ResourceManager.GetString("SelectTargetType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Virtual System Image File.
        /// </summary>
        internal static string SelectVirtualSystemImageFile {
            get {
                return ResourceManager.GetString("SelectVirtualSystemImageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send a Test Email.
        /// </summary>
        internal static string SendATestEmail {
            get {
                return ResourceManager.GetString("SendATestEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Email.
        /// </summary>
        internal static string SendEmail {
            get {
                return ResourceManager.GetString("SendEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Email Details.
        /// </summary>
        internal static string SendEmailTitle {
            get {
                return ResourceManager.GetString("SendEmailTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Executive Summary Report.
        /// </summary>
        internal static string SendExecutiveSummaryReport {
            get {
                return ResourceManager.GetString("SendExecutiveSummaryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Messages to Tracker.
        /// </summary>
        internal static string SendMessagesToTracker {
            get {
                return ResourceManager.GetString("SendMessagesToTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent requested power state action to &apos;{0}&apos;..
        /// </summary>
        internal static string SentRequestedPowerStateAction {
            get {
                return ResourceManager.GetString("SentRequestedPowerStateAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All applicable IP ranges.
        /// </summary>
        internal static string SequenceAllApplicableIPRanges_1 {
            get {
                return ResourceManager.GetString("SequenceAllApplicableIPRanges_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No IP ranges.
        /// </summary>
        internal static string SequenceNoIPRanges_1 {
            get {
                return ResourceManager.GetString("SequenceNoIPRanges_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific {0}, distribution server.
        /// </summary>
        internal static string SequenceSpecificDistroServer_1 {
            get {
                return ResourceManager.GetString("SequenceSpecificDistroServer_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor {0}.
        /// </summary>
        internal static string SequenceVendor_1 {
            get {
                return ResourceManager.GetString("SequenceVendor_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server.
        /// </summary>
        internal static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server entered ({0}) cannot be resolved..
        /// </summary>
        internal static string ServerXCannotBeResolved {
            get {
                return ResourceManager.GetString("ServerXCannotBeResolved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service cannot be contacted. If the server is not running, start the service if possible using the links below to enter the Services manager or use the Windows start button. If the server is shutdown, ask an administrator to start the service if necessary, and the service should start with the server in the future..
        /// </summary>
        internal static string ServiceErrorConsoleInstructions_2 {
            get {
                return ResourceManager.GetString("ServiceErrorConsoleInstructions_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} service is not running..
        /// </summary>
        internal static string ServiceIsntRunning {
            get {
                return ResourceManager.GetString("ServiceIsntRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Services.
        /// </summary>
        internal static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service Stopped.
        /// </summary>
        internal static string ServiceStopped {
            get {
                return ResourceManager.GetString("ServiceStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service has stopped running.  Re-authentication is required..
        /// </summary>
        internal static string ServiceStoppedAdvice {
            get {
                return ResourceManager.GetString("ServiceStoppedAdvice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share credentials with &apos;{0}&apos;.
        /// </summary>
        internal static string ShareCredentialsTitle_1 {
            get {
                return ResourceManager.GetString("ShareCredentialsTitle_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This operation will replace the current credentials in this task.
        ///Press &apos;No&apos; to leave settings unchanged.
        /// </summary>
        internal static string SharedCredentialOverwriteWarning {
            get {
                return ResourceManager.GetString("SharedCredentialOverwriteWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Remote Dialog.
        /// </summary>
        internal static string ShowRemoteDialog {
            get {
                return ResourceManager.GetString("ShowRemoteDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut down.
        /// </summary>
        internal static string ShutDown {
            get {
                return ResourceManager.GetString("ShutDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut down and do not restart.
        /// </summary>
        internal static string ShutDownButDoNotRestart {
            get {
                return ResourceManager.GetString("ShutDownButDoNotRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut down IIS Server (will reboot as needed).
        /// </summary>
        internal static string ShutDownIisServer {
            get {
                return ResourceManager.GetString("ShutDownIisServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut down only (no restart, operation will not reboot).
        /// </summary>
        internal static string ShutDownOnlyNoRestart {
            get {
                return ResourceManager.GetString("ShutDownOnlyNoRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut down SQL Server (will reboot as needed).
        /// </summary>
        internal static string ShutDownSqlServer {
            get {
                return ResourceManager.GetString("ShutDownSqlServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut down target machines after patching.
        /// </summary>
        internal static string ShutDownTargetMachinesAfterPatching {
            get {
                return ResourceManager.GetString("ShutDownTargetMachinesAfterPatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///.
        /// </summary>
        internal static string SingleSpace {
            get {
                return ResourceManager.GetString("SingleSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sleep, if possible.
        /// </summary>
        internal static string SleepIfPossible {
            get {
                return ResourceManager.GetString("SleepIfPossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMART filter.
        /// </summary>
        internal static string SmartFilter {
            get {
                return ResourceManager.GetString("SmartFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snapshot Maintenance.
        /// </summary>
        internal static string SnapshotMaintenance {
            get {
                return ResourceManager.GetString("SnapshotMaintenance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snapshot Maintenance will complete in the background..
        /// </summary>
        internal static string SnaptshotMaintenanceWillCompleteInBackground {
            get {
                return ResourceManager.GetString("SnaptshotMaintenanceWillCompleteInBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Distribution.
        /// </summary>
        internal static string SoftwareDistribution {
            get {
                return ResourceManager.GetString("SoftwareDistribution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full Content software distributions which include the patches that have been deployed or staged will create a cache folder on the server and may need to be cleaned up by the server administrator..
        /// </summary>
        internal static string SoftwareDistributionDeployWarning {
            get {
                return ResourceManager.GetString("SoftwareDistributionDeployWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deploy Software.
        /// </summary>
        internal static string SoftwareDistributionPatch {
            get {
                return ResourceManager.GetString("SoftwareDistributionPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Full Content software distributions that are in-sync with the server will have the included content downloaded into their software distribution locations, which can result in high disk utilization.
        ///
        ///This option is not required if a scan with Download Missing Content has been run with this distribution server selected..
        /// </summary>
        internal static string SoftwareDistributionScanWarning {
            get {
                return ResourceManager.GetString("SoftwareDistributionScanWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path specified must be an absolute path including the drive name (which may be a hard drive letter or a UNC style path from the SQL Server on this machine)..
        /// </summary>
        internal static string SQLBackupPathMustBeAbsolute {
            get {
                return ResourceManager.GetString("SQLBackupPathMustBeAbsolute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL Server.
        /// </summary>
        internal static string SQLServer {
            get {
                return ResourceManager.GetString("SQLServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save has been cancelled because another user has changed the {0} {1}.  The {0} {1} has been refreshed with the most recent data..
        /// </summary>
        internal static string StaleVersion_2 {
            get {
                return ResourceManager.GetString("StaleVersion_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save has been cancelled because another user has changed the {0} named &apos;{1}&apos;.  The {0} named &apos;{1}&apos; has been refreshed with the most recent data..
        /// </summary>
        internal static string StaleVersionSaveFailed_1 {
            get {
                return ResourceManager.GetString("StaleVersionSaveFailed_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Power.
        /// </summary>
        internal static string StandardPower {
            get {
                return ResourceManager.GetString("StandardPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *.mg.
        /// </summary>
        internal static string StarDotMg {
            get {
                return ResourceManager.GetString("StarDotMg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting Agent Installation.
        /// </summary>
        internal static string StartingAgentInstallation {
            get {
                return ResourceManager.GetString("StartingAgentInstallation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting Database Maintenance Tasks.
        /// </summary>
        internal static string StartingDbMaintenanceTasks {
            get {
                return ResourceManager.GetString("StartingDbMaintenanceTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting....
        /// </summary>
        internal static string StartingDots {
            get {
                return ResourceManager.GetString("StartingDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Reboot Timer with {0} minutes remaining.
        /// </summary>
        internal static string StartRebootTimerWithXMinutes {
            get {
                return ResourceManager.GetString("StartRebootTimerWithXMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ran into a refresh timeout. Last status update will remain while the remote machine may have updated its status.  Tune the settings in File -&gt; Console Settings, &apos;Machines re-scan after &apos;{0}&apos; seconds of inactivity.&apos;  Re-running a Power Status Scan (or leaving the view for a few seconds and returning) may show updated statuses for this timeout..
        /// </summary>
        internal static string StatusRefreshInactivityTimeout {
            get {
                return ResourceManager.GetString("StatusRefreshInactivityTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}.
        /// </summary>
        internal static string Step1RunX {
            get {
                return ResourceManager.GetString("Step1RunX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run the following command:.
        /// </summary>
        internal static string Step4SpecifyCommand {
            get {
                return ResourceManager.GetString("Step4SpecifyCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export the data to the following file:.
        /// </summary>
        internal static string Step4SpecifyFile {
            get {
                return ResourceManager.GetString("Step4SpecifyFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopped.
        /// </summary>
        internal static string Stopped {
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopped Checking for Updates.
        /// </summary>
        internal static string StoppedCheckingForUpdates {
            get {
                return ResourceManager.GetString("StoppedCheckingForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully checked in from {0} machines..
        /// </summary>
        internal static string SuccessfullyCheckedIn {
            get {
                return ResourceManager.GetString("SuccessfullyCheckedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully installed Agent on &apos;{0}&apos;.
        /// </summary>
        internal static string SuccessfullyInstalledAgent {
            get {
                return ResourceManager.GetString("SuccessfullyInstalledAgent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully sent request to &apos;{0}&apos;..
        /// </summary>
        internal static string SuccessfullySentRequest {
            get {
                return ResourceManager.GetString("SuccessfullySentRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully updated Agent binaries on {0} machines..
        /// </summary>
        internal static string SuccessfullyUpdatedAgentBinaries {
            get {
                return ResourceManager.GetString("SuccessfullyUpdatedAgentBinaries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully updated Patch data on {0} machines..
        /// </summary>
        internal static string SuccessfullyUpdatedPatchData {
            get {
                return ResourceManager.GetString("SuccessfullyUpdatedPatchData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        internal static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronize Distribution Servers.
        /// </summary>
        internal static string SynchronizeDistributionServers {
            get {
                return ResourceManager.GetString("SynchronizeDistributionServers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Administrator.
        /// </summary>
        internal static string SystemAdministrator {
            get {
                return ResourceManager.GetString("SystemAdministrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab-Separated Values (TSV).
        /// </summary>
        internal static string TabSeparatedValuesTsv {
            get {
                return ResourceManager.GetString("TabSeparatedValuesTsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take ownership.
        /// </summary>
        internal static string TakeOwnership {
            get {
                return ResourceManager.GetString("TakeOwnership", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Ownership.
        /// </summary>
        internal static string TakeOwnershipTitle {
            get {
                return ResourceManager.GetString("TakeOwnershipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to take ownership of this scheduled task so it may be edited on this console?.
        /// </summary>
        internal static string TakeScheduledTaskOwnershipPrompt {
            get {
                return ResourceManager.GetString("TakeScheduledTaskOwnershipPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Console has not been registered on the selected hypervisors and will be registered by an Operation when apply changes is selected..
        /// </summary>
        internal static string TargetConsoleIsNotRegistered {
            get {
                return ResourceManager.GetString("TargetConsoleIsNotRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Console is registered on {0} hypervisor(s)..
        /// </summary>
        internal static string TargetConsoleIsRegistered_1 {
            get {
                return ResourceManager.GetString("TargetConsoleIsRegistered_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Console will be registered on the selected {0} hypervisor(s) once you save this Hypervisor List..
        /// </summary>
        internal static string TargetConsoleWillBeRegisteredOnSave_1 {
            get {
                return ResourceManager.GetString("TargetConsoleWillBeRegisteredOnSave_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Console will be unregistered on the selected listed hypervisors once you save..
        /// </summary>
        internal static string TargetConsoleWillBeUnregisteredOnSave {
            get {
                return ResourceManager.GetString("TargetConsoleWillBeUnregisteredOnSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target time ({0}).
        /// </summary>
        internal static string TargetTime_1 {
            get {
                return ResourceManager.GetString("TargetTime_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        internal static string TaskCopySuffix {
            get {
                return ResourceManager.GetString("TaskCopySuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hypervisor Patch Deploy.
        /// </summary>
        internal static string TaskHypervisorPatchDeploy {
            get {
                return ResourceManager.GetString("TaskHypervisorPatchDeploy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Name Error.
        /// </summary>
        internal static string TaskNameError {
            get {
                return ResourceManager.GetString("TaskNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete the task &quot;{0}&quot;?.
        /// </summary>
        internal static string TaskPromptForDelete_1 {
            get {
                return ResourceManager.GetString("TaskPromptForDelete_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must select 1 or more days of the week to scan for tasks on a weekly basis..
        /// </summary>
        internal static string TaskScheduleErrorDays {
            get {
                return ResourceManager.GetString("TaskScheduleErrorDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must enter an integer between 1 and 999 as the frequency for scanning for tasks if scanning more than once a day..
        /// </summary>
        internal static string TaskScheduleErrorEveryN {
            get {
                return ResourceManager.GetString("TaskScheduleErrorEveryN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template:.
        /// </summary>
        internal static string TemplatePrefix {
            get {
                return ResourceManager.GetString("TemplatePrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Settings.
        /// </summary>
        internal static string TemplateSettings {
            get {
                return ResourceManager.GetString("TemplateSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Connection.
        /// </summary>
        internal static string TestConnection {
            get {
                return ResourceManager.GetString("TestConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Email was sent to &apos;{0}&apos;.
        /// </summary>
        internal static string TestEmailSentToX {
            get {
                return ResourceManager.GetString("TestEmailSentToX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is a test email from the VALTEMEX(R) PATCH MANAGER(TM) CONSOLE..
        /// </summary>
        internal static string TestEmailText {
            get {
                return ResourceManager.GetString("TestEmailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SendMail Test.
        /// </summary>
        internal static string TestEmailTitle {
            get {
                return ResourceManager.GetString("TestEmailTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Credentials.
        /// </summary>
        internal static string TestExistenceCredentials {
            get {
                return ResourceManager.GetString("TestExistenceCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Selection.
        /// </summary>
        internal static string TestExistenceInvalidSelectionDescription {
            get {
                return ResourceManager.GetString("TestExistenceInvalidSelectionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Files (*.txt)|*.txt.
        /// </summary>
        internal static string TextFilesCvesFileFilter {
            get {
                return ResourceManager.GetString("TextFilesCvesFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text must be {0} characters or less..
        /// </summary>
        internal static string TextMustBeXCharactersOrLess_1 {
            get {
                return ResourceManager.GetString("TextMustBeXCharactersOrLess_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file &apos;{0}&apos; does not exist on this computer{1}.
        /// </summary>
        internal static string TheFileXDoesNotExistOnThisComputerY {
            get {
                return ResourceManager.GetString("TheFileXDoesNotExistOnThisComputerY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The machine &apos;{0}&apos; cannot be resolved..
        /// </summary>
        internal static string TheMachineCannotBeResolved_1 {
            get {
                return ResourceManager.GetString("TheMachineCannotBeResolved_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to these patches.
        /// </summary>
        internal static string ThesePatches {
            get {
                return ResourceManager.GetString("ThesePatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third.
        /// </summary>
        internal static string Third {
            get {
                return ResourceManager.GetString("Third", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This console is registered on the following IAS servers..
        /// </summary>
        internal static string ThisConsoleIsRegistered {
            get {
                return ResourceManager.GetString("ThisConsoleIsRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This console is registered for vulnerability management on %d integration server(s) in ValteMex IAS.
        ///If you type new credentials here they will be updated across all displayed IAS servers.
        ///If you leave this blank, this console will be unregistered for vulnerability management on all displayed IAS server(s)..
        /// </summary>
        internal static string ThisConsoleIsRegisteredNeedsCredential {
            get {
                return ResourceManager.GetString("ThisConsoleIsRegisteredNeedsCredential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is your last chance to cancel this operation safely. Should you cancel now, the changes will not be sent to the remote machine..
        /// </summary>
        internal static string ThisIsTheLastChanceToCancel {
            get {
                return ResourceManager.GetString("ThisIsTheLastChanceToCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This may take a few minutes depending on the number of tables in the databases..
        /// </summary>
        internal static string ThisMayTakeAFewMinutes {
            get {
                return ResourceManager.GetString("ThisMayTakeAFewMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This may take a few seconds depending on the number of tables in the database..
        /// </summary>
        internal static string ThisMayTakeAFewSeconds {
            get {
                return ResourceManager.GetString("ThisMayTakeAFewSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This patch.
        /// </summary>
        internal static string ThisPatch {
            get {
                return ResourceManager.GetString("ThisPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking for updates using {0} threads: {1} completed of {2} tested so far..
        /// </summary>
        internal static string ThreadPoolSummary_3 {
            get {
                return ResourceManager.GetString("ThreadPoolSummary_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        internal static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agent Policies.
        /// </summary>
        internal static string TitleAgentPolicies {
            get {
                return ResourceManager.GetString("TitleAgentPolicies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application Control Configurations.
        /// </summary>
        internal static string TitleAppControlConfigs {
            get {
                return ResourceManager.GetString("TitleAppControlConfigs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favorites.
        /// </summary>
        internal static string TitleFavorites {
            get {
                return ResourceManager.GetString("TitleFavorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine Groups.
        /// </summary>
        internal static string TitleMachineGroups {
            get {
                return ResourceManager.GetString("TitleMachineGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nix Patch Configs and Groups.
        /// </summary>
        internal static string TitleNixPatchConfigurationsAndGroups {
            get {
                return ResourceManager.GetString("TitleNixPatchConfigurationsAndGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patch Templates and Groups.
        /// </summary>
        internal static string TitlePatchTemplatesAndGroups {
            get {
                return ResourceManager.GetString("TitlePatchTemplatesAndGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        internal static string TitleResults {
            get {
                return ResourceManager.GetString("TitleResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Templates.
        /// </summary>
        internal static string TitleTemplates {
            get {
                return ResourceManager.GetString("TitleTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Virtual Inventory.
        /// </summary>
        internal static string TitleVirtualInventory {
            get {
                return ResourceManager.GetString("TitleVirtualInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Tracker Application.
        /// </summary>
        internal static string TrackerApplicationName_1 {
            get {
                return ResourceManager.GetString("TrackerApplicationName_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        internal static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to connect.
        /// </summary>
        internal static string UnableToConnect {
            get {
                return ResourceManager.GetString("UnableToConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to delete App Control Configuration.
        /// </summary>
        internal static string UnableToDeleteACConfiguration {
            get {
                return ResourceManager.GetString("UnableToDeleteACConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Delete Distribution Server.
        /// </summary>
        internal static string UnableToDeleteDistributionServer {
            get {
                return ResourceManager.GetString("UnableToDeleteDistributionServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve hypervisor configuration from the server ({0}). Please contact ValteMex Customer Support..
        /// </summary>
        internal static string UnableToRetrieveHypervisorConfigurationFromTheServer_1 {
            get {
                return ResourceManager.GetString("UnableToRetrieveHypervisorConfigurationFromTheServer_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to validate username.
        /// </summary>
        internal static string UnableToValidateUsername {
            get {
                return ResourceManager.GetString("UnableToValidateUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unassigned.
        /// </summary>
        internal static string Unassigned {
            get {
                return ResourceManager.GetString("Unassigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected product count:  Found {0} products to be patched, but expected {1} to match the selected KBs.
        ///No changes were made..
        /// </summary>
        internal static string UnexpectedProductCount_2 {
            get {
                return ResourceManager.GetString("UnexpectedProductCount_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstall.
        /// </summary>
        internal static string Uninstall {
            get {
                return ResourceManager.GetString("Uninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstall Agent.
        /// </summary>
        internal static string UninstallAgent {
            get {
                return ResourceManager.GetString("UninstallAgent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All target machines will reboot after {0} is removed..
        /// </summary>
        internal static string UninstallMachinesWillReboot {
            get {
                return ResourceManager.GetString("UninstallMachinesWillReboot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When this Uninstall Patch process is complete, if a patch must reboot an endpoint to complete uninstallation, that endpoint will reboot.
        ///
        ///All endpoints that reboot due to this uninstallation process will first be granted a five minute grace period to cancel the reboot, should that be deemed necessary..
        /// </summary>
        internal static string UninstallMachinesMayReboot {
            get {
                return ResourceManager.GetString("UninstallMachinesMayReboot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstall Patch.
        /// </summary>
        internal static string UninstallPatch {
            get {
                return ResourceManager.GetString("UninstallPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstall Patches.
        /// </summary>
        internal static string UninstallPatches {
            get {
                return ResourceManager.GetString("UninstallPatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstalled scheduler.
        /// </summary>
        internal static string UninstallScheduler {
            get {
                return ResourceManager.GetString("UninstallScheduler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstall Scheduler.
        /// </summary>
        internal static string UninstallScheduler_1 {
            get {
                return ResourceManager.GetString("UninstallScheduler_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to uninstall your scheduler to machine &apos;{0}&apos;?.
        /// </summary>
        internal static string UninstallSchedulerPrompt {
            get {
                return ResourceManager.GetString("UninstallSchedulerPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstall Schedulers.
        /// </summary>
        internal static string UninstallSchedulersTitle {
            get {
                return ResourceManager.GetString("UninstallSchedulersTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string UnknownDistroServer {
            get {
                return ResourceManager.GetString("UnknownDistroServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown Patch.
        /// </summary>
        internal static string UnknownPatch {
            get {
                return ResourceManager.GetString("UnknownPatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unmanaged.
        /// </summary>
        internal static string Unmanaged {
            get {
                return ResourceManager.GetString("Unmanaged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unregister and Delete all Data.
        /// </summary>
        internal static string UnregisterAndDeleteAllData {
            get {
                return ResourceManager.GetString("UnregisterAndDeleteAllData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unregister and Delete all My Data.
        /// </summary>
        internal static string UnregisterAndDeleteAllMyDataTitle {
            get {
                return ResourceManager.GetString("UnregisterAndDeleteAllMyDataTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This console is registered on the Secure Enterprise Manager &apos;{0}&apos; and must remain loaded until untregistration completes in the background..
        /// </summary>
        internal static string UnregisterCloudConsolesWarning_2 {
            get {
                return ResourceManager.GetString("UnregisterCloudConsolesWarning_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a credential in Cloud Credentials to authenticate the following operation:.
        /// </summary>
        internal static string UnregisterCloudNoCredentialSelected {
            get {
                return ResourceManager.GetString("UnregisterCloudNoCredentialSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This will permanently delete this console registration and the local database.  You will not be able to load this console without establishing a new connection to the cloud..
        /// </summary>
        internal static string UnregisterCloudSyncWarning {
            get {
                return ResourceManager.GetString("UnregisterCloudSyncWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unregister Consoles.
        /// </summary>
        internal static string UnregisterConsoles {
            get {
                return ResourceManager.GetString("UnregisterConsoles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hypervisor {0} Version {1} is not a supported version..
        /// </summary>
        internal static string UnsupportedHypervisorXVersionY {
            get {
                return ResourceManager.GetString("UnsupportedHypervisorXVersionY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Agent Binaries.
        /// </summary>
        internal static string UpdateAgentBinaries {
            get {
                return ResourceManager.GetString("UpdateAgentBinaries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ran into an update interval that is unexpectedly high.  Check your proxy and firewall settings and &apos;Update source Url&apos; under the &apos;Patch Locations Settings.&apos; There is no integrity risk, but setting it back to a proper value is recommended..
        /// </summary>
        internal static string UpdateIntervalHigh {
            get {
                return ResourceManager.GetString("UpdateIntervalHigh", resourceCulture);
            }
        }
    }
}
