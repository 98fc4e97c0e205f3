namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// The patch level stored with a scan item (patchLevel column). A missing service pack is stored as a
    /// warning item at the service pack level, so Missing names that level.
    /// </summary>
    internal enum ItemPatchLevel : short
    {
        Hotfix = 0,
        ServicePack = 1,
        Missing = ServicePack
    }
}
