using System.Threading;
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Results;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Services.Api.Protect.Models;

namespace MELRERO.Services.Api.Protect
{
    using IPRange = MELRERO.Services.Api.Protect.Models.IPRange;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Provides a REST interface to retrieve IP range information.
    /// </summary>
    [RoutePrefix("v1.0/ipranges")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class IPRangesController : ApiController
    {
        /// <summary>
        /// The id route name
        /// </summary>
        internal const string IdRouteName = "v1.0_DistributionIPRanges_Id";

        /// <summary>
        /// Read once per controller instance; Web API creates a new controller for each request, so
        /// configuration changes are picked up on the next request.
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        /// Initializes a new instance of the <see cref="IPRangesController"/> class.
        /// </summary>
        public IPRangesController()
        {
            _connectionString = DatabaseConfiguration.ConnectionString;
        }

        /// <summary>
        /// Asynchronously finds an <see cref="IPRange" /> by its unique identifier
        /// </summary>
        /// <param name="id">The model unique identifier</param>
        /// <param name="cancellationToken">Notifies the underlying asynchronous operation to cancel</param>
        /// <returns>The matching <see cref="IPRange"/>, else a not found result</returns>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(int id, CancellationToken cancellationToken)
        {
            try
            {
                // The whole distribution server model is loaded and the range is picked in memory,
                // so the cost of a lookup does not depend on the id.
                DistributionServerModel model = await FindModelAsync(cancellationToken);
                // FirstOrDefault returns null when no range has this id; if ids repeat, the first
                // match wins.
                var range = model.IPRanges.FirstOrDefault(ipr => ipr.Id == id);

                // The cast gives both branches of the conditional one type, since
                // OkNegotiatedContentResult and NotFoundResult share only the interface.
                return range != null ? Ok(IPRange.ToModel(this, range)) : (IHttpActionResult) NotFound();
            }
            catch (Exception ex)
            {
                // Logging happens here because the rethrow leaves the response to Web API's
                // exception handling.
                Trace.Out().Error(ex);
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Asynchronously finds all <see cref="IPRange" />s
        /// </summary>
        /// <returns>A collection of <see cref="IPRange"/>s</returns>
        [HttpGet]
        [Route]
        public async Task<IHttpActionResult> FindAsync(CancellationToken cancellationToken)
        {
            try
            {
                var model = await FindModelAsync(cancellationToken);

                // An empty IPRanges collection still yields a success response with no items.
                return Ok(IPRange.ToResult(this, model.IPRanges));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// This duplicates DistributionServersController.FindModelAsync, which is internal static
        /// and takes the connection string.
        /// </summary>
        private async Task<DistributionServerModel> FindModelAsync(CancellationToken cancellationToken)
        {
            var userCredentialContext = UserCertificateManagerAdapter.Create();

            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                // ConfigureAwait(false) is safe here because nothing after the awaits reads
                // request state; the result goes back to the action, which resumes on the request
                // context.
                await conn.OpenAsync(cancellationToken)
                          .ConfigureAwait(false);

                IDistributionServerRepository repository = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>(conn);

                return await repository.FindModelAsync(userCredentialContext.GetForService(), cancellationToken)
                                       .ConfigureAwait(false);
            }
        }
    }
}
