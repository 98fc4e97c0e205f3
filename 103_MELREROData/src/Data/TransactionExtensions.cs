/*
 * Wraps the BeginCommit/EndCommit pair of a CommittableTransaction in a Task, so a caller can
 * await the commit.
 */
using System;
using System.Threading.Tasks;
using System.Transactions;

namespace MELRERO.Data
{
    /// <summary>
    /// Awaitable commit of a <see cref="CommittableTransaction"/>.
    /// </summary>
    public static class TransactionExtensions
    {
        public static Task CommitAsync(this CommittableTransaction transaction)
        {
            if (transaction == null)
            {
                throw new ArgumentNullException(nameof(transaction));
            }

            // EndCommit rethrows a failed commit, which faults the returned task.
            return Task.Factory.FromAsync(transaction.BeginCommit, transaction.EndCommit, null);
        }
    }
}
