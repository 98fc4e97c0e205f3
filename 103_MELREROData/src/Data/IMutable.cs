namespace MELRERO.Data
{
    /// <summary>
    /// An entity that knows whether it was changed since it was read or saved.
    /// </summary>
    public interface IMutable
    {
        bool IsDirty { get; }
    }
}
