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
        Patches = Patch
    }
}
