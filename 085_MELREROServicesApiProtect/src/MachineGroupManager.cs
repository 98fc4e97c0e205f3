/*
 * Static data-access helpers that open a repository connection from a connection string, run one
 * repository query and dispose the connection before returning. Credential lookup has two
 * overloads: the string overload opens its own connection and passes it to the connection
 * overload, which lets a caller that already holds an open connection reuse it. The group-details
 * and virtual-infrastructure lookups each create, open and query their own connection, and no
 * state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.AgentPolicy;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect
{
    using UserCredential = MELRERO.Data.Services.Credentials.UserCredential;
    internal static class MachineGroupManager
    {
        /// <summary>
        /// The connection stays open for the whole awaited inner query and is disposed only after
        /// that query returns or throws.
        /// </summary>
        internal static async Task<IReadOnlyDictionary<Guid, UserCredential>> FindCredentialsAsync(
            string connectionString, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn =
                RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(
                    continueOnCapturedContext: false);
                return await FindCredentialsAsync(
                    conn, credentialUser, cancellationToken).ConfigureAwait(
                        continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Expects a connection that is already open; this overload neither opens nor disposes it.
        /// </summary>
        internal static async Task<IReadOnlyDictionary<Guid, UserCredential>> FindCredentialsAsync(
            IRepositoryConnection connection, CredentialUser credentialUser,
            CancellationToken cancellationToken)
        {
            var userCreds = await RepositoryFactory.Current
                .CreateInstance<IUserCredentialRepository>(connection)
                .FindAsync(credentialUser, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: true);
            // Results are keyed by Uid. An empty result gives an empty dictionary, and
            // ToDictionary throws ArgumentException if two returned credentials share a Uid.
            return userCreds.ToDictionary(uid => uid.Uid);
        }

        internal static async Task<ManagedGroupDetails> FindManagedGroupDetailsAsync(
            string connectionString, int id, CredentialUser credentialUser,
            System.Security.Principal.WindowsIdentity windowsIdentity,
            CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn =
                RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(
                    continueOnCapturedContext: false);
                // The caller's Windows SID is read from windowsIdentity.User, so windowsIdentity
                // must not be null, and it is passed along with the credential user.
                return await RepositoryFactory.Current
                    .CreateInstance<IMachineGroupRepository>(conn)
                    .FindDetailsByIdAsync(id, credentialUser, windowsIdentity.User, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal static async Task<VirtualInfrastructure> FindVirtualInfrastructureAsync(
            string connectionString, CredentialUser credentialUser,
            System.Security.Principal.SecurityIdentifier owner,
            CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn =
                RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(
                    continueOnCapturedContext: false);
                // Passes null for the three leading arguments, so only the credential user and
                // owner SID come from the caller.
                return await RepositoryFactory.Current
                    .CreateInstance<IVirtualInfrastructureRepository>(conn)
                    .FindAsync(null, null, null, credentialUser, owner, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
        }
    }
}
