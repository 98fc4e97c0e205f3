namespace MELRERO.Services.Import.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ST.Services.Import.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AssetInventory {
            get {
                return ResourceManager.GetString("AssetInventory", resourceCulture);
            }
        }
        
        internal static string BatchFull {
            get {
                return ResourceManager.GetString("BatchFull", resourceCulture);
            }
        }
        
        internal static string DispatchErrorAccessDenied {
            get {
                return ResourceManager.GetString("DispatchErrorAccessDenied", resourceCulture);
            }
        }
        
        internal static string DispatchErrorEngineFailed {
            get {
                return ResourceManager.GetString("DispatchErrorEngineFailed", resourceCulture);
            }
        }
        
        internal static string DispatchErrorEngineUnavailable {
            get {
                return ResourceManager.GetString("DispatchErrorEngineUnavailable", resourceCulture);
            }
        }
        
        internal static string DispatchErrorInvalidEngine {
            get {
                return ResourceManager.GetString("DispatchErrorInvalidEngine", resourceCulture);
            }
        }
        
        internal static string DispatchErrorInvalidTask {
            get {
                return ResourceManager.GetString("DispatchErrorInvalidTask", resourceCulture);
            }
        }
        
        internal static string DispatchErrorNoPolicy {
            get {
                return ResourceManager.GetString("DispatchErrorNoPolicy", resourceCulture);
            }
        }
        
        internal static string DispatchErrorUnexpected_1 {
            get {
                return ResourceManager.GetString("DispatchErrorUnexpected_1", resourceCulture);
            }
        }
        
        internal static string DispatchErrorUnsupported {
            get {
                return ResourceManager.GetString("DispatchErrorUnsupported", resourceCulture);
            }
        }
        
        internal static string DuplicateResultFile_3 {
            get {
                return ResourceManager.GetString("DuplicateResultFile_3", resourceCulture);
            }
        }
        
        internal static string GeneralAgentOperation {
            get {
                return ResourceManager.GetString("GeneralAgentOperation", resourceCulture);
            }
        }
        
        internal static string InstallStateIsOutOfRange {
            get {
                return ResourceManager.GetString("InstallStateIsOutOfRange", resourceCulture);
            }
        }
        
        internal static string InvalidInstallStatus {
            get {
                return ResourceManager.GetString("InvalidInstallStatus", resourceCulture);
            }
        }
        
        internal static string InvalidMachineTypeMask_1 {
            get {
                return ResourceManager.GetString("InvalidMachineTypeMask_1", resourceCulture);
            }
        }
        
        internal static string InvalidResultFile_3 {
            get {
                return ResourceManager.GetString("InvalidResultFile_3", resourceCulture);
            }
        }
        
        internal static string Linux {
            get {
                return ResourceManager.GetString("Linux", resourceCulture);
            }
        }
        
        internal static string MachineMissingNameAndIPAddress {
            get {
                return ResourceManager.GetString("MachineMissingNameAndIPAddress", resourceCulture);
            }
        }
        
        internal static string MissingInstalledProductsElement {
            get {
                return ResourceManager.GetString("MissingInstalledProductsElement", resourceCulture);
            }
        }
        
        internal static string MissingProductNode {
            get {
                return ResourceManager.GetString("MissingProductNode", resourceCulture);
            }
        }
        
        internal static string MissingRequiredElement_1 {
            get {
                return ResourceManager.GetString("MissingRequiredElement_1", resourceCulture);
            }
        }
        
        internal static string Patch {
            get {
                return ResourceManager.GetString("Patch", resourceCulture);
            }
        }
        
        internal static string PowerManagement {
            get {
                return ResourceManager.GetString("PowerManagement", resourceCulture);
            }
        }
        
        internal static string ResultImportError {
            get {
                return ResourceManager.GetString("ResultImportError", resourceCulture);
            }
        }
        
        internal static string ResultMissingStartedTime_1 {
            get {
                return ResourceManager.GetString("ResultMissingStartedTime_1", resourceCulture);
            }
        }
        
        internal static string UnableToDetermineOSLcid {
            get {
                return ResourceManager.GetString("UnableToDetermineOSLcid", resourceCulture);
            }
        }
        
        internal static string UnableToParseACEventsXml {
            get {
                return ResourceManager.GetString("UnableToParseACEventsXml", resourceCulture);
            }
        }
        
        internal static string Windows {
            get {
                return ResourceManager.GetString("Windows", resourceCulture);
            }
        }
        
        internal static string WmiConnectionError {
            get {
                return ResourceManager.GetString("WmiConnectionError", resourceCulture);
            }
        }
    }
}
