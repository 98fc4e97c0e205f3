using System;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Services.Api.Protect.Models;

namespace MELRERO.Services.Api.Protect
{
    using DistributionServer = MELRERO.Services.Api.Protect.Models.DistributionServer;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Provides a REST interface to perform CRUD operations against <see cref="DistributionServer"/> instances.
    /// </summary>
    [RoutePrefix("v1.0/distributionservers")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class DistributionServersController : ApiController
    {
        /// <summary>
        /// The id route name.
        /// </summary>
        internal const string IdRouteName = "v1.0_DistributionServers_Id";

        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>
        /// Asynchronously finds a <see cref="DistributionServer"/> by its unique identifier.
        /// </summary>
        /// <param name="id">The model unique identifier.</param>
        /// <param name="cancellationToken">If cancel is called the operation is cancelled.</param>
        /// <returns>A populated <see cref="DistributionServer"/> representing the record requested, else a not found result.</returns>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(int id, CancellationToken cancellationToken)
        {
            try
            {
                // ConfigureAwait(true) resumes on the request context, which Ok and NotFound use
                // to build the response.
                var model = await FindModelAsync(_connectionString, cancellationToken).ConfigureAwait(true);
                // Servers are matched on UniqueId, not on any other key; when nothing matches,
                // null gives a not found result.
                var ds = model.Servers.FirstOrDefault(server => server.UniqueId == id);

                return ds != null ? Ok(DistributionServer.ToModel(ds, this)) : (IHttpActionResult) NotFound();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Asynchronously finds all <see cref="DistributionServer"/> records matching the defined criteria.
        /// </summary>
        /// <param name="cancellationToken">If cancel is called the operation is cancelled.</param>
        /// <returns>A populated <see cref="Results{T}"/> instance.</returns>
        [HttpGet]
        [Route]
        public async Task<IHttpActionResult> FindAsync(CancellationToken cancellationToken)
        {
            try
            {
                var model = await FindModelAsync(_connectionString, cancellationToken).ConfigureAwait(true);

                // Every server in the model is returned; no filtering or paging is applied here.
                return Ok(DistributionServer.ToResult(model.Servers, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Internal static so other controllers in this assembly can load the same model with their
        /// own connection string.
        /// </summary>
        internal static async Task<DistributionServerModel> FindModelAsync(string connectionString, CancellationToken cancellationToken)
        {
            // The credential context is created before the connection opens so that GetForService
            // can be passed to the repository query.
            var userCredentialContext = UserCertificateManagerAdapter.Create();

            // Disposing the connection when the block ends, including when an error or
            // cancellation is thrown, returns it to the pool.
            using (var conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                // Cancellation can interrupt the open as well as the query, and surfaces as an
                // exception that the callers log and rethrow.
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                IDistributionServerRepository repository = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>(conn);

                return await repository.FindModelAsync(userCredentialContext.GetForService(), cancellationToken)
                                       .ConfigureAwait(false);
            }
        }
    }
}
