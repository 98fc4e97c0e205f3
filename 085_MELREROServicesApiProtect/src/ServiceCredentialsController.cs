using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Security;
using MELRERO.Services.Api.Protect.Models;

namespace MELRERO.Services.Api.Protect
{
    /// <summary>
    /// Provides access to the service credentials.
    /// </summary>
    [RoutePrefix("v1.0/servicecredentials")]
    [WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public class ServiceCredentialsController : ApiController
    {
        /// <summary>
        /// Gets the service credential with the specified identifier.
        /// </summary>
        /// <param name="id">
        /// Identifier of the service credential to find.
        /// </param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <response code="200">
        /// The OK (200) status code indicates that the service credential with the
        /// specified identifier is successfully found.
        /// </response>
        /// <response code="401">
        /// The Unauthorized (401) status code indicates that the request has not been
        /// applied because it lacks valid authentication credentials for the requested
        /// resource.
        /// </response>
        /// <response code="404">
        /// The Not Found (404) status code indicates that the service credential with the
        /// specified identifier is not found.
        /// </response>
        /// <remarks>This endpoint supports GET method.</remarks>
        [HttpGet]
        [Route("{id}", Name = IdServiceCredentialRouteName)]
        public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // An empty GUID is rejected as a bad request, not treated as an unknown
                // identifier.
                if (id == Guid.Empty)
                {
                    return BadRequest(); // 400
                }

                var envCred = await _credentialFacade.FindAsync(id, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: true);
                // Only credentials whose allowed subject key identifiers include the service
                // certificate are visible; others return 404 as if missing.
                var serviceUser = _credentialFacade.UserCertificateManagerAdapter.GetForService();
                // Subject key identifiers are compared with ordinal, case-sensitive matching.
                if (envCred == null ||
                    !envCred.AllowedUserSubjectKeyIdentifiers.Any(x =>
                        serviceUser.SubjectKeyIdentifier.Equals(x, StringComparison.Ordinal)))
                {
                    return NotFound(); // 404
                }
                else
                {
                    return Ok(ServiceCredential.ToModel(envCred, this)); // 200
                }
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                Trace.Out().Error(ex);
                return BadRequest(ex.Message); // 400
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the list of all service credentials.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <response code="200">
        /// The OK (200) status code indicates that service credentials are successfully
        /// returned.
        /// </response>
        /// <response code="401">
        /// The Unauthorized (401) status code indicates that the request has not been
        /// applied because it lacks valid authentication credentials for the requested
        /// resource.
        /// </response>
        /// <remarks>This endpoint supports GET method.</remarks>
        [HttpGet]
        [Route(Name = ServiceCredentialsRouteName)]
        public async Task<IHttpActionResult> FindAllAsync(CancellationToken cancellationToken)
        {
            try
            {
                // Lists only credentials that can be opened with the service certificate.
                var creds = await _credentialFacade.FindAsync(
                    _credentialFacade.UserCertificateManagerAdapter.GetForService(),
                    cancellationToken).ConfigureAwait(continueOnCapturedContext: true);
                return Ok(ServiceCredential.ToResults(creds, this)); // 200
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                Trace.Out().Error(ex);
                return BadRequest(ex.Message); // 400
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        internal const string IdServiceCredentialRouteName = "v1.0_ServiceCredential_Id";
        internal const string ServiceCredentialsRouteName = "v1.0_ServiceCredentials";

        /// <summary>
        /// The facade is created with each controller instance, so once per request.
        /// </summary>
        private readonly ICredentialFacade _credentialFacade = CredentialFacade.Create();
    }
}
