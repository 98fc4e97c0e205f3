namespace MELRERO.UI.Controllers
{
    public enum NamedItem
    {
        /// <summary>
        /// None is 0, the default value for fields of this type.
        /// </summary>
        None,
        MachineGroups,
        Favorites,
        Results,
        PatchScanTemplates,
        PatchGroups,
        DeploymentTemplates,
        Policies,
        AssetScanTemplates,
        PowerStateTemplates,
        ProductLevelGroups,
        CalmeRiosTemplates,
        PatchTemplatesAndGroups,
        DistributionServers,
        VirtualInventory,
        VCenter,
        Esx,
        Templates,
        PoliciesAndProductLevelGroups,
        Home,
        Charts,
        Machines,
        ScriptResults,
        EventHistory,
        AppControlConfigurations,
        Cves,
        NixPatchConfigurationsAndGroups,
        NixPatchScanConfigurations,
        NixPatchDeploymentConfigurations,
        NixPatchGroups,
        /// <summary>
        /// Values are implicit by position, so new members must be appended here to keep the
        /// existing numbers.
        /// </summary>
        MachineViewWindowsPatch
    }
}
