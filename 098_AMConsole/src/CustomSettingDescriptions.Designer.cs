namespace AMConsole
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CustomSettingDescriptions
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CustomSettingDescriptions()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AMConsole.CustomSettingDescriptions", typeof(CustomSettingDescriptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ADComputerGroupMembershipTimeoutSecs
        {
            get
            {
                return ResourceManager.GetString("ADComputerGroupMembershipTimeoutSecs", resourceCulture);
            }
        }

        internal static string ADQueriesEnabled
        {
            get
            {
                return ResourceManager.GetString("ADQueriesEnabled", resourceCulture);
            }
        }

        internal static string AlternateTOCheck
        {
            get
            {
                return ResourceManager.GetString("AlternateTOCheck", resourceCulture);
            }
        }

        internal static string AMFileSystemFilterFailSafe
        {
            get
            {
                return ResourceManager.GetString("AMFileSystemFilterFailSafe", resourceCulture);
            }
        }

        internal static string AppHookDelayLoad
        {
            get
            {
                return ResourceManager.GetString("AppHookDelayLoad", resourceCulture);
            }
        }

        internal static string AppHookEx
        {
            get
            {
                return ResourceManager.GetString("AppHookEx", resourceCulture);
            }
        }

        internal static string AppInitDllPosition
        {
            get
            {
                return ResourceManager.GetString("AppInitDllPosition", resourceCulture);
            }
        }

        internal static string AssumeActiveSetupDespiteCitrix
        {
            get
            {
                return ResourceManager.GetString("AssumeActiveSetupDespiteCitrix", resourceCulture);
            }
        }

        internal static string BrowserAppStorePort
        {
            get
            {
                return ResourceManager.GetString("BrowserAppStorePort", resourceCulture);
            }
        }

        internal static string BrowserCommsPort
        {
            get
            {
                return ResourceManager.GetString("BrowserCommsPort", resourceCulture);
            }
        }

        internal static string BrowserExtensionInstallHive
        {
            get
            {
                return ResourceManager.GetString("BrowserExtensionInstallHive", resourceCulture);
            }
        }

        internal static string BrowserHookEx
        {
            get
            {
                return ResourceManager.GetString("BrowserHookEx", resourceCulture);
            }
        }

        internal static string BrowserNavigateEx
        {
            get
            {
                return ResourceManager.GetString("BrowserNavigateEx", resourceCulture);
            }
        }

        internal static string ComputerOUThrottle
        {
            get
            {
                return ResourceManager.GetString("ComputerOUThrottle", resourceCulture);
            }
        }

        internal static string DFSLinkMatching
        {
            get
            {
                return ResourceManager.GetString("DFSLinkMatching", resourceCulture);
            }
        }

        internal static string DirectHookNames
        {
            get
            {
                return ResourceManager.GetString("DirectHookNames", resourceCulture);
            }
        }

        internal static string DisableAppV5AppCheck
        {
            get
            {
                return ResourceManager.GetString("DisableAppV5AppCheck", resourceCulture);
            }
        }

        internal static string DisableCustomRulesPreCheck
        {
            get
            {
                return ResourceManager.GetString("DisableCustomRulesPreCheck", resourceCulture);
            }
        }

        internal static string DisableDNSLookup
        {
            get
            {
                return ResourceManager.GetString("DisableDNSLookup", resourceCulture);
            }
        }

        internal static string DisableSESecondDesktop
        {
            get
            {
                return ResourceManager.GetString("DisableSESecondDesktop", resourceCulture);
            }
        }

        internal static string DoNotWalkTree
        {
            get
            {
                return ResourceManager.GetString("DoNotWalkTree", resourceCulture);
            }
        }

        internal static string DriverHookEx
        {
            get
            {
                return ResourceManager.GetString("DriverHookEx", resourceCulture);
            }
        }

        internal static string EnableCustomRulesDllChecking
        {
            get
            {
                return ResourceManager.GetString("EnableCustomRulesDllChecking", resourceCulture);
            }
        }

        internal static string EnableScriptPreCheck
        {
            get
            {
                return ResourceManager.GetString("EnableScriptPreCheck", resourceCulture);
            }
        }

        internal static string EnableSignatureOptimization
        {
            get
            {
                return ResourceManager.GetString("EnableSignatureOptimization", resourceCulture);
            }
        }

        internal static string ExplicitShellProgram
        {
            get
            {
                return ResourceManager.GetString("ExplicitShellProgram", resourceCulture);
            }
        }

        internal static string ExProcessNames
        {
            get
            {
                return ResourceManager.GetString("ExProcessNames", resourceCulture);
            }
        }

        internal static string ExtendedAuditInfo
        {
            get
            {
                return ResourceManager.GetString("ExtendedAuditInfo", resourceCulture);
            }
        }

        internal static string ForestRootDNQuery
        {
            get
            {
                return ResourceManager.GetString("ForestRootDNQuery", resourceCulture);
            }
        }

        internal static string ImageHijackDetectionInclude
        {
            get
            {
                return ResourceManager.GetString("ImageHijackDetectionInclude", resourceCulture);
            }
        }

        internal static string MultipleHostsSameIP
        {
            get
            {
                return ResourceManager.GetString("MultipleHostsSameIP", resourceCulture);
            }
        }

        internal static string NetEnableRevDNS
        {
            get
            {
                return ResourceManager.GetString("NetEnableRevDNS", resourceCulture);
            }
        }

        internal static string NetEnableRevDNSList
        {
            get
            {
                return ResourceManager.GetString("NetEnableRevDNSList", resourceCulture);
            }
        }

        internal static string OwnershipChange
        {
            get
            {
                return ResourceManager.GetString("OwnershipChange", resourceCulture);
            }
        }

        internal static string PCRRetainOnNewConfig
        {
            get
            {
                return ResourceManager.GetString("PCRRetainOnNewConfig", resourceCulture);
            }
        }

        internal static string RemoveDFSCheckOne
        {
            get
            {
                return ResourceManager.GetString("RemoveDFSCheckOne", resourceCulture);
            }
        }

        internal static string RevDNSList
        {
            get
            {
                return ResourceManager.GetString("RevDNSList", resourceCulture);
            }
        }

        internal static string SECancelButtonText
        {
            get
            {
                return ResourceManager.GetString("SECancelButtonText", resourceCulture);
            }
        }

        internal static string SelfElevatePropertiesEnabled
        {
            get
            {
                return ResourceManager.GetString("SelfElevatePropertiesEnabled", resourceCulture);
            }
        }

        internal static string SelfElevatePropertiesMenuText
        {
            get
            {
                return ResourceManager.GetString("SelfElevatePropertiesMenuText", resourceCulture);
            }
        }

        internal static string SEOkButtonText
        {
            get
            {
                return ResourceManager.GetString("SEOkButtonText", resourceCulture);
            }
        }

        internal static string ShowMessageForBlockedDLLs
        {
            get
            {
                return ResourceManager.GetString("ShowMessageForBlockedDLLs", resourceCulture);
            }
        }

        internal static string TVChecking
        {
            get
            {
                return ResourceManager.GetString("TVChecking", resourceCulture);
            }
        }

        internal static string UrlRedirectionSecPolicy
        {
            get
            {
                return ResourceManager.GetString("UrlRedirectionSecPolicy", resourceCulture);
            }
        }

        internal static string UrmForceMediumIntegrityLevel
        {
            get
            {
                return ResourceManager.GetString("UrmForceMediumIntegrityLevel", resourceCulture);
            }
        }

        internal static string UrmHookEx
        {
            get
            {
                return ResourceManager.GetString("UrmHookEx", resourceCulture);
            }
        }

        internal static string UrmPauseConsoleExit
        {
            get
            {
                return ResourceManager.GetString("UrmPauseConsoleExit", resourceCulture);
            }
        }

        internal static string UrmSecPolicy
        {
            get
            {
                return ResourceManager.GetString("UrmSecPolicy", resourceCulture);
            }
        }

        internal static string UseLegacyDrivers
        {
            get
            {
                return ResourceManager.GetString("UseLegacyDrivers", resourceCulture);
            }
        }
    }
}
