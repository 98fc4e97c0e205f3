using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect
{
    /// <summary>
    /// All repository maintained summary objects should inherit from this interface
    /// so they can conform to the repository pattern.
    /// </summary>
    public interface ISummary : IUserCreated, INamedEntity
    {
        /// <summary>
        /// Lets a repository route a summary by kind without type checks; Unknown marks one that
        /// was never classified.
        /// </summary>
        SummaryType SummaryType { get; }
    }

    [SuppressMessage("ReSharper", "CommentTypo")]
    public interface IUserCreated
    {
        /// <summary>
        /// Creator supports per-user filtering of repository objects.
        /// </summary>
        string Creator { get; }
    }

    public interface INamedEntity
    {
        /// <summary>
        /// Name is the user-facing key shown in lists and lookups.
        /// </summary>
        string Name { get; }
    }
}
