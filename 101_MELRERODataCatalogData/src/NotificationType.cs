namespace MELRERO.Data.CatalogData
{
    /// <summary>
    /// Kinds of progress messages sent during a catalog operation.
    /// </summary>
    public enum NotificationType
    {
        Error,
        Information,
        InformationBatch,
        Done,
        Status,
    }
}
