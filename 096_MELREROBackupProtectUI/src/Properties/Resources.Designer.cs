namespace MELRERO.Backup.Protect.UI.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MELRERO.Backup.Protect.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static string ActivationFailed {
            get {
                return ResourceManager.GetString("ActivationFailed", resourceCulture);
            }
        }
        
        internal static string ArchiveNotSpecified {
            get {
                return ResourceManager.GetString("ArchiveNotSpecified", resourceCulture);
            }
        }
        
        internal static string Backup {
            get {
                return ResourceManager.GetString("Backup", resourceCulture);
            }
        }
        
        internal static string BackupComplete {
            get {
                return ResourceManager.GetString("BackupComplete", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        internal static string Completed {
            get {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }
        
        internal static string ConfirmCancel {
            get {
                return ResourceManager.GetString("ConfirmCancel", resourceCulture);
            }
        }
        
        internal static string ConfirmFileOverwrite {
            get {
                return ResourceManager.GetString("ConfirmFileOverwrite", resourceCulture);
            }
        }
        
        internal static string CoreLower {
            get {
                return ResourceManager.GetString("CoreLower", resourceCulture);
            }
        }
        
        internal static string DistributionServerRestoreResultFormat_4 {
            get {
                return ResourceManager.GetString("DistributionServerRestoreResultFormat_4", resourceCulture);
            }
        }
        
        internal static string DistributionsRestoredPrefix {
            get {
                return ResourceManager.GetString("DistributionsRestoredPrefix", resourceCulture);
            }
        }
        
        internal static string FileExistsWarning_1 {
            get {
                return ResourceManager.GetString("FileExistsWarning_1", resourceCulture);
            }
        }
        
        internal static string FilterAllFiles {
            get {
                return ResourceManager.GetString("FilterAllFiles", resourceCulture);
            }
        }
        
        internal static string FilterTextAndAllFiles {
            get {
                return ResourceManager.GetString("FilterTextAndAllFiles", resourceCulture);
            }
        }
        
        internal static string FilterTextFiles {
            get {
                return ResourceManager.GetString("FilterTextFiles", resourceCulture);
            }
        }
        
        internal static string Http {
            get {
                return ResourceManager.GetString("Http", resourceCulture);
            }
        }
        
        internal static string Https {
            get {
                return ResourceManager.GetString("Https", resourceCulture);
            }
        }
        
        internal static string InProgress {
            get {
                return ResourceManager.GetString("InProgress", resourceCulture);
            }
        }
        
        internal static string NoAccessGranted {
            get {
                return ResourceManager.GetString("NoAccessGranted", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string OperationStepStateFormat_2 {
            get {
                return ResourceManager.GetString("OperationStepStateFormat_2", resourceCulture);
            }
        }
        
        internal static string OperationStepStateMessageFormat_2 {
            get {
                return ResourceManager.GetString("OperationStepStateMessageFormat_2", resourceCulture);
            }
        }
        
        internal static string OperationStepStatePercentFormat_2 {
            get {
                return ResourceManager.GetString("OperationStepStatePercentFormat_2", resourceCulture);
            }
        }
        
        internal static string PassphraseMayNotBeEmpty {
            get {
                return ResourceManager.GetString("PassphraseMayNotBeEmpty", resourceCulture);
            }
        }
        
        internal static string PassphrasesDoNotMatch {
            get {
                return ResourceManager.GetString("PassphrasesDoNotMatch", resourceCulture);
            }
        }
        
        internal static string PickerAllFiles {
            get {
                return ResourceManager.GetString("PickerAllFiles", resourceCulture);
            }
        }
        
        internal static string PromptCancel {
            get {
                return ResourceManager.GetString("PromptCancel", resourceCulture);
            }
        }
        
        internal static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        internal static string RestoreComplete {
            get {
                return ResourceManager.GetString("RestoreComplete", resourceCulture);
            }
        }
        
        internal static string RestoreCryptoErrorSuggestion {
            get {
                return ResourceManager.GetString("RestoreCryptoErrorSuggestion", resourceCulture);
            }
        }
        
        internal static string RestoredLinkedFilesPath_1 {
            get {
                return ResourceManager.GetString("RestoredLinkedFilesPath_1", resourceCulture);
            }
        }
        
        internal static string RestoreMismatch_3 {
            get {
                return ResourceManager.GetString("RestoreMismatch_3", resourceCulture);
            }
        }
        
        internal static string RestoreResult {
            get {
                return ResourceManager.GetString("RestoreResult", resourceCulture);
            }
        }
        
        internal static string RestoreResultIntroduction {
            get {
                return ResourceManager.GetString("RestoreResultIntroduction", resourceCulture);
            }
        }
        
        internal static string SelectBackupContainerFile {
            get {
                return ResourceManager.GetString("SelectBackupContainerFile", resourceCulture);
            }
        }
        
        internal static string Settings_2 {
            get {
                return ResourceManager.GetString("Settings_2", resourceCulture);
            }
        }
        
        internal static string StarDotStar {
            get {
                return ResourceManager.GetString("StarDotStar", resourceCulture);
            }
        }
        
        internal static string StopAction {
            get {
                return ResourceManager.GetString("StopAction", resourceCulture);
            }
        }
        
        internal static string Unc {
            get {
                return ResourceManager.GetString("Unc", resourceCulture);
            }
        }
        
        internal static string UserLower {
            get {
                return ResourceManager.GetString("UserLower", resourceCulture);
            }
        }
    }
}
