namespace AM.Utilities
{
    /// <summary>
    /// Which parts of the application-control editor this product shows. The editor is hosted as a
    /// panel inside the console's dialog, which has its own title bar and status line, so the
    /// editor's own are off; its ribbon holds the editor's commands and stays on. Features the
    /// hosted editor does not offer are off too: a configuration imported from elsewhere has their
    /// settings cleared (UWMPackageImporter), and their views stay hidden.
    /// </summary>
    public static class FeatureVisibility
    {
        // The editor's own frame: the host supplies the title and status bars.
        public static bool ApplicationTitleBarEnabled => false;
        public static bool RibbonBarEnabled => true;
        public static bool RibbonStatusBarEnabled => false;
        public static bool ConfigNavBarHeaderEnabled => false;

        // Shown: the policy areas, rule types and options the hosted editor offers.
        public static bool ApplicationAccessEnabled => true;
        public static bool URMEnabled => true;
        public static bool BrowserControlEnabled => true;
        public static bool EventsEnabled => true;
        public static bool MessageSettingsEnabled => true;
        public static bool ConfigNavBarGroupEnabled => true;
        public static bool ExecutableControlRulesNodeEnabled => true;
        public static bool UserPrivilegesRulesNodeEnabled => true;
        public static bool UserPrivilegePoliciesNodeEnabled => true;
        public static bool BrowserControlRulesNodeEnabled => true;
        public static bool TrustedVendorsRulesNodeEnabled => true;
        public static bool RuleCollectionsEnabled => true;
        public static bool DeviceRulesEnabled => true;
        public static bool GroupRulesEnabled => true;
        public static bool ProcessRulesEnabled => true;
        public static bool ScriptedRulesEnabled => true;
        public static bool UserRulesEnabled => true;
        public static bool URMComponentsEnabled => true;
        public static bool SystemControlEnabled => true;
        public static bool SelfElevationEnabled => true;
        public static bool TrustedOwnershipEnabled => true;
        public static bool SecurityLevelEnabled => true;
        public static bool SecurityLevelColumnEnabled => true;
        public static bool BrowserControlUrlRedirectionEnabled => true;
        public static bool ItemMetadataEnabled => true;
        public static bool SignatureWizardEnabled => true;

        // Not offered in this product.
        public static bool WorkflowConfigurationRequired => false;
        public static bool CustomRulesEnabled => false;
        public static bool PolicyChangeRequestEnabled => false;
        public static bool ChangeTrackingEnabled => false;
        public static bool PrivilegeDiscoveryModeEnabled => false;
        public static bool ArchivingEnabled => false;
        public static bool ANACEnabled => false;
        public static bool NetworkItemsEnabled => false;
        public static bool WindowsStoreAppItemsEnabled => false;
        public static bool BrowserControlWebInstallationEnabled => false;
        public static bool ExtensionFilteringEnabled => false;
    }
}
