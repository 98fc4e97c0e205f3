namespace MELRERO.Data
{
    /// <summary>
    /// Marks a repository interface, so that <see cref="RepositoryFactory"/> can make its
    /// implementation.
    /// </summary>
    public interface IRepository
    {
    }
}
