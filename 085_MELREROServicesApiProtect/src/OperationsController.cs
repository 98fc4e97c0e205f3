/*
 * Exposes administrator-only endpoints under v1.0/operations that look up and cancel tracked
 * operations. Each action gets the OperationsMonitor service, finds the operation by id and
 * returns 404 when it is absent. Two DELETE actions share one template. The named one reads an
 * optional runAsCredentialId from the query and first requires a credential user for the caller.
 * The other cancels with no run-as credential. Access-denied errors during cancellation become 400
 * with a message, and any other exception is traced and rethrown.
 */
using System;
using System.Net;
using System.Security.Principal;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Security;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect
{
    [RoutePrefix("v1.0/operations")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class OperationsController : ApiController
    {
        /// <summary>
        /// IdCredentialIdRouteName names the cancel route that accepts runAsCredentialId, and
        /// IdRouteName names the status lookup route.
        /// </summary>
        internal const string IdCredentialIdRouteName = "v1.0_Operations_Id_CredentialId";
        internal const string IdRouteName = "v1.0_Operations_Id";

        [HttpDelete]
        [Route("{id}", Name = IdCredentialIdRouteName)]
        public async Task<IHttpActionResult> CancelAsync(
            Guid id, [FromUri] Guid? runAsCredentialId,
            CancellationToken cancellationToken)
        {
            try
            {
                var userAdapter = UserCertificateManagerAdapter.Create();
                // If no credential user resolves for the caller, the request is rejected as 400
                // before any operation lookup.
                var user = await this.GetCredentialUserForCallerAsync(userAdapter, cancellationToken).ConfigureAwait(true);
                if (user == null)
                {
                    return BadRequest();
                }

                var monitor = ApiServiceComponent.GetService<OperationsMonitor>();
                // ConfigureAwait(true) resumes on the captured request context, so controller
                // members stay usable after the await.
                var operation = await monitor.FindAsync(id, cancellationToken).ConfigureAwait(true);
                if (operation == null)
                {
                    return NotFound();
                }

                // runAsCredentialId is passed through as given and may be null.
                await operation.CancelAsync(this, runAsCredentialId, cancellationToken).ConfigureAwait(true);
                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (SecurityAccessDeniedException)
            {
                // Access denied maps to 400 with a message that a run-as credential, a session
                // credential or integrated authentication is required.
                return BadRequest(Resources.RequiresRunAsCredentialSessionCredentialOrIntegratedAuthentication);
            }
            catch (Exception ex)
            {
                // Other failures are logged, then rethrown with throw, which keeps the original
                // stack trace.
                Protect.Trace.Out().Error(ex);
                throw;
            }
        }

        [HttpDelete]
        [Route("{id}")]
        public async Task<IHttpActionResult> CancelJobAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                var monitor = ApiServiceComponent.GetService<OperationsMonitor>();
                var operation = await monitor.FindAsync(id, cancellationToken).ConfigureAwait(true);
                if (operation == null)
                {
                    return NotFound();
                }

                // A null run-as credential means the operation is cancelled without one.
                await operation.CancelAsync(this, null, cancellationToken).ConfigureAwait(true);
                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (SecurityAccessDeniedException)
            {
                return BadRequest(Resources.RequiresRunAsCredentialSessionCredentialOrIntegratedAuthentication);
            }
            catch (Exception ex)
            {
                Protect.Trace.Out().Error(ex);
                throw;
            }
        }

        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindJobAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                var monitor = ApiServiceComponent.GetService<OperationsMonitor>();
                var operation = await monitor.FindAsync(id, cancellationToken).ConfigureAwait(true);
                if (operation == null)
                {
                    // Returns a bare 404 status with no body.
                    return StatusCode(HttpStatusCode.NotFound);
                }

                // A found operation can still yield a null status, which is also reported as 404.
                var status = await operation.ToOperationStatusAsync(this, cancellationToken).ConfigureAwait(true);
                if (status == null)
                {
                    return StatusCode(HttpStatusCode.NotFound);
                }

                return Ok(status);
            }
            catch (Exception ex)
            {
                // No access-denied mapping here, so every failure is logged and rethrown.
                Protect.Trace.Out().Error(ex);
                throw;
            }
        }
    }
}
