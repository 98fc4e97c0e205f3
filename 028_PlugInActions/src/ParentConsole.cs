namespace PlugInActions
{
    /// <summary>
    /// Members take implicit values in order, so Classic (0) is the default. The consoles after
    /// ApplicationManager are those the plug-in pages test for.
    /// </summary>
    public enum ParentConsole
    {
        /// <summary>
        /// The plug in is being opened in the asp classic IE console
        /// </summary>
        Classic,
        /// <summary>
        /// The plug in is being opened in the personalization console
        /// </summary>
        Personalization,
        /// <summary>
        /// The plug in is being opened in the application manager 
        /// </summary>
        ApplicationManager,
        AbsoluteManagement,
        ActionManager,
        Admin,
        Agents,
        CacheAssignment,
        ClassicDashboard,
        Client,
        ClientConsole,
        ConsoleClassic,
        ConsoleNew,
        EM,
        EmConfiguration,
        EmMobileDrive,
        Endpoint,
        EndpointManagement,
        FileSystem,
        Filter,
        FilterSourceGroup,
        Generic,
        LOCATION,
        ManageApps,
        ManageGroups,
        ManageHipMs,
        NotSet,
        Notification,
        Offline,
        Policy,
        PolicyConsole,
        PolicyModel,
        REGISTRY_BROWSER,
        Restrictions,
        ServerConsole,
        User
    }
}
