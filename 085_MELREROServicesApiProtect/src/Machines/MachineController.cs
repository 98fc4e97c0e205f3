using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.Machines;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Linq;
using System.Net.Http;

using System.Threading.Tasks;
using System.Web.Http;
using System.Security.Principal;
using System.Transactions;
using System.Threading;
using MELRERO.Data.Configuration;

namespace MELRERO.Services.Api.Protect.Machines
{ 
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Every action requires the caller to be in the Windows built-in Administrators role, and
    /// results are further scoped by the caller's credential user.
    /// </summary>
    [RoutePrefix("v1.0/machines")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "type not excessively coupled (refactoring would not help).")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Internal class instantiated by MVC/WebAPI method invocation.")]
    [SuppressMessage("Microsoft.Design", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Required for Web API operation with support for unit testing.")]
    public sealed class MachineController : ApiController
    {
        /// <summary>The route name for an identifier.</summary>
        internal const string IdRouteName = RouteName + "_Id";

        /// <summary>The route name.</summary>
        internal const string RouteName = "v1.0_Machines";

        /// <summary>Stores the database connection string.</summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>Asynchronously finds machines using the specified query input.</summary>
        /// <param name="query">The query.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An awaitable task yielding the operation result.</returns>
        [HttpGet]
        [Route(Name = RouteName)]
        public async Task<IHttpActionResult> FindAsync([FromUri] QueryInputIPNameDomain query, CancellationToken cancellationToken)
        {
            // Binding errors are returned before any database or certificate work is done.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                // ConfigureAwait(true) keeps the request context, which the helpers that use the
                // controller need afterwards.
                MELRERO.Data.Services.Credentials.CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);

                // A request with no query string binds a null query, so defaults are used in its
                // place.
                QueryInputIPNameDomain? actualQuery = query ?? new QueryInputIPNameDomain();

                IReadOnlyList<MachineSummary> results = await FindInternalAsync(credentialUser, actualQuery, cancellationToken).ConfigureAwait(true);
                return Ok(ManagedMachine.ToResults(results, actualQuery, this));
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown unchanged, so Web API still produces the
                // error response.
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>Asynchronously find a machines using the specified identifier.</summary>
        /// <param name="id">The identifier of the machine.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An awaitable yielding the operation result.</returns>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(int id, CancellationToken cancellationToken)
        {
            try
            {
                MELRERO.Data.Services.Credentials.CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);

                MachineSummary result = await FindInternalAsync(credentialUser, id, cancellationToken).ConfigureAwait(true);
                // A machine the caller cannot see looks the same as one that does not exist; both
                // give 404.
                if (result is null)
                {
                    return NotFound();
                }

                ManagedMachine model = ManagedMachine.ToModel(result, this);
                return Ok(model);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>Asynchronously remove an agentless machine using the specified identifier.</summary>
        /// <param name="id">The identifier of the machine.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An awaitable yielding the operation result.</returns>
        [HttpDelete]
        [Route("{id}")]
        public async Task<IHttpActionResult> RemoveAsync(int id, CancellationToken cancellationToken)
        {
            try
            {
                MELRERO.Data.Services.Credentials.CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);

                // The lookup is scoped to the caller, so the delete only goes ahead for machines
                // the caller can see, and anything else gives 404.
                MachineSummary? result = await FindInternalAsync(credentialUser, id, cancellationToken).ConfigureAwait(true);
                if (result is null)
                {
                    return NotFound();
                }

                // The removal itself is not scoped to the caller; it relies on the visibility
                // check above.
                await RemoveInternalAsync(id, cancellationToken).ConfigureAwait(true);
                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (NoRowsAffectedException)
            {
                return NotFound();
            }
            catch (StatementConflictException)
            {
                return Conflict();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>Asynchronously finds a machine using the specified identifier.</summary>
        /// <param name="credentialUser">The user for the access being performed. This user is not necessarily the owner of the objects being accessed.</param>
        /// <param name="id">The identifier of the machine to find.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An awaitable task yielding the operation result.</returns>
        private async Task<MELRERO.Data.Protect.Machines.MachineSummary?> FindInternalAsync(MELRERO.Data.Services.Credentials.CredentialUser credentialUser, int id, CancellationToken cancellationToken)
        {
            using IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString);
            // The connection is opened without a transaction, so this is a plain read.
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

            IMachineSummaryRepository repository = RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>(conn);
            return await repository.FindAsync(id, credentialUser, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>Asynchronously finds the machines using the specified query input.</summary>
        /// <param name="credentialUser">The user for the access being performed. This user is not necessarily the owner of the objects being accessed.</param>
        /// <param name="queryInput">The query input.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An awaitable task yielding the operation result.</returns>
        private async Task<IReadOnlyList<MELRERO.Data.Protect.Machines.MachineSummary>> FindInternalAsync(MELRERO.Data.Services.Credentials.CredentialUser credentialUser, QueryInputIPNameDomain queryInput, CancellationToken cancellationToken)
        {
            IReadOnlyCollection<MELRERO.Data.Protect.Machines.MachineSummary> results;
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                IMachineSummaryRepository repository = RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>(conn);
                // Name and domain are trimmed so that surrounding whitespace does not affect
                // matching; a null stays null.
                results = await repository.FindAsync(queryInput.Count, queryInput.Start, queryInput.Name?.Trim(), queryInput.Domain?.Trim(), queryInput.IPAddressInternal, credentialUser, cancellationToken).ConfigureAwait(false);
            }

            // The results are copied before returning, so the caller gets a list that does not
            // depend on the repository collection.
            return results.ToArray();
        }

        /// <summary>Asynchronously remove an agentless machine using the specified identifier.</summary>
        /// <param name="id">The identifier of the machine.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An awaitable yielding the operation result.</returns>
        private async Task RemoveInternalAsync(int id, CancellationToken cancellationToken)
        {
            using CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction();
            
            using IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString);
            // The connection is enlisted in the transaction, so the removal only takes effect once
            // it is committed.
            await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

            IMachineSummaryRepository repository = RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>(conn);
            await repository.RemoveUninstallAgentAsync(id, cancellationToken).ConfigureAwait(false);

            // If an exception occurs before the commit, disposing the transaction undoes the
            // removal.
            await MELRERO.Data.TransactionExtensions.CommitAsync(tx).ConfigureAwait(false);
        }
    }
}
