using System;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

namespace MELRERO.Data
{
    /// <summary>
    /// A connection that several repositories made by <see cref="RepositoryFactory"/> share.
    /// </summary>
    public interface IRepositoryConnection : IDisposable
    {
        /// <summary>
        /// Opens the connection and enlists it in <paramref name="transaction"/> when one is given.
        /// </summary>
        void Open(Transaction transaction);

        Task OpenAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Opens the connection and enlists it in <paramref name="transaction"/> when one is given.
        /// </summary>
        Task OpenAsync(Transaction transaction, CancellationToken cancellationToken);
    }
}
