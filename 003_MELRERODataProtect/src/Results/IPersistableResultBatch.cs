using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Results
{
    /// <summary>
    /// Provides persistence of result data to disk storage.
    /// </summary>
    public interface IPersistableResultBatch
    {
        /// <summary>
        /// Save all results to the disk storage.
        /// </summary>
        /// <param name="connectionString">The connection string the results are persisted in.</param>
        /// <param name="timeout">The amount of time a command executing against the database can take before causing a timeout exception.</param>
        /// <param name="cancellationToken">An object to enable cancellation of asynchronous operations.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        Task SaveAsync(string connectionString,
            TimeSpan timeout,
            CancellationToken cancellationToken);

        /// <summary>
        /// Drops the given results from the batch, so SaveAsync should not persist them.
        /// </summary>
        void RemoveResults(IEnumerable<Guid> resultIds);
    } //End interface IPersistableResultBatch
} //End namespace Results
