namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// All comes first, so it is the default value of an unset field.
    /// </summary>
    public enum CustomActionFileType
    {
        All,
        Patch,
        ServicePack,
        None,
        Patches = Patch,
        // The names the console's Map uses for the action's text: an action on every patch, on the
        // selected patch, on a service pack.
        CustomFileAction = None,
        CustomScriptAction = Patch,
        CustomServicePackAction = ServicePack,
    }
}
