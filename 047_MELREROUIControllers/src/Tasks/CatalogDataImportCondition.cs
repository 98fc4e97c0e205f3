namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Defines when to import a diferent version of the catalog data lockup XML.
    /// </summary>
    internal enum CatalogDataImportCondition
    {
        /// <summary>
        /// Default is zero and applies when no condition is given.
        /// </summary>
        Default,
        ForceUpdate,
        OnlyIfNewer
    }
}
