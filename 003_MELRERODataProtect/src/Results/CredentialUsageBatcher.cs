/*
 * Turns pairs of a stored id and a credential access into user credential usage rows and writes
 * them in one repository call. Callers gather batchers and pass them with a usage type to
 * MergeCredentialsAsync, which builds each row through PrepareForInsert.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Results
{
    internal sealed class CredentialUsageBatcher
    {
        private readonly CredentialAccess _credentialAccess;
        private readonly int _id;

        internal CredentialUsageBatcher(int id, CredentialAccess credentialAccess)
        {
            _id = id;
            _credentialAccess = credentialAccess;
        }

        /// <summary>
        /// An id of -1 marks an entry with no saved row, and such entries are skipped when merging.
        /// </summary>
        internal bool IsPersisted => _id != -1;

        internal static Task MergeCredentialsAsync(
            Connection connection,
            UserCredentialUsageType userCredentialUsageType,
            IReadOnlyList<CredentialUsageBatcher> credentialUsages,
            CancellationToken cancellationToken)
        {
            // An empty list returns a finished task without creating a repository.
            if (!credentialUsages.Any())
            {
                return Task.CompletedTask;
            }

            var usages = credentialUsages.Where(virtualMachine => virtualMachine.IsPersisted)
                                         .Select(usage => usage.PrepareForInsert(userCredentialUsageType))
                                         .Distinct()
                                         .ToArray();
            var repository = new DbUserCredentialUsageRepository(connection);
            return repository.AddAsync(usages, cancellationToken);
        }

        internal UserCredentialUsage PrepareForInsert(UserCredentialUsageType usageType)
        {
            return UserCredentialUsage.Create(_credentialAccess.CredentialId,
                                              _credentialAccess.SubjectSecurityIdentifier,
                                              usageType, _id);
        }
    }
}
