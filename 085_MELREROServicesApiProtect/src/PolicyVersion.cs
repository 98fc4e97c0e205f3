namespace MELRERO.Services.Api.Protect
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Data;
    using MELRERO.Data.Protect.Policies;

    /// <summary>
    /// Provides helper methods for working with <see cref="Policy"/> in the context of the API.
    /// </summary>
    internal static class PolicyVersion
    {
        /// <summary>
        /// Updates the version of the specified policies so agents will know to refresh them.
        /// </summary>
        /// <param name="candidatePolicyUids">A list of values indicating the GUID of the candidate policies to update.</param>
        /// <param name="connection">An instance of <see cref="IRepositoryConnection"/> specifying the connection to the repository to be used.</param>
        /// <returns>A <see cref="Task"/> representing the result of the asynchronous operation.</returns>
        internal static async Task UpdatePolicyAsync(
            IReadOnlyList<Guid> candidatePolicyUids,
            IRepositoryConnection connection
        )
        {
            // An empty list returns before the repository is opened, so nothing is loaded or
            // saved.
            if (candidatePolicyUids.Count <= 0)
            {
                return;
            }

            var repo = Data.RepositoryFactory.Current.CreateInstance<IPolicyRepository>(connection);
            var model = await repo.FindModelAsync(CancellationToken.None).ConfigureAwait(false);

            foreach (var id in candidatePolicyUids)
            {
                // Identifiers with no matching policy are skipped rather than failing the whole
                // update.
                var policy = await model.GetPolicyByIdAsync(id).ConfigureAwait(false);
                policy?.AssignNewVersion();
            }

            // One save covers every policy in the list, so all new versions are written together
            // after the loop.
            await model.SaveAsync(CancellationToken.None).ConfigureAwait(false);
        }
    }
}
